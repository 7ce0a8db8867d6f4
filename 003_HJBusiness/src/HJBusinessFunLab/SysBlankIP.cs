/*
 * Processes server replies and broadcasts about blocking and unblocking visitors. BlankVisiter
 * checks the local BlankIP table before it forwards a block result. The other handlers build
 * detached BlankIPRow objects from commandArgs, or a DataSetBlankIP from the downloaded records,
 * and pass them or a localized error to HJBusinessControl. The download path and the
 * unblock-completed path turn the server date "1900-01-01 00:00:00" into an empty string.
 */
using System;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJBusiness.HJBusinessFunLab
{
	public class SysBlankIP
	{
		public void BlankVisiter(HJBusinessMsgProcess.BMsgPack bmp)
		{
			string strMsgKey = bmp.Key;
			MsgPack recevieMsg = bmp.msgPack;
			// Only status "0" triggers any action. A non-zero status is ignored without a log
			// entry; only a null argument array is logged.
			if( recevieMsg.commandArgs != null)
			{
				if( recevieMsg.commandArgs[0] == "0" )
				{
					//是否已经被封锁
					string[] paras;
					paras = (string[])HJSession.Instance.GetSession("FSFK_" + recevieMsg.commandArgs[2]);

					string unblankColumnName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.UnBlankOperatorIDColumn.ColumnName;
					string snidColumnName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.SNIDColumn.ColumnName;
					// A visitor counts as already blocked when a BlankIP row has its SNID and an
					// empty UnBlankOperatorID. In that case only a popup is shown, and nothing is
					// forwarded.
					System.Data.DataRow[] blankRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.Select(unblankColumnName+"= '' and "+snidColumnName + "= '" + recevieMsg.commandArgs[2]+"'");
					if( blankRows.Length > 0 )
						HJBusinessControl.HjBusinessControlInstance.OnPopWin(new PopMessage("访客["+recevieMsg.commandArgs[2]+"]已经被封锁！",null,false));
					else
					{
						// Arguments are forwarded out of index order ([0], [2], [1], [6], [3],
						// [4], [5], [7], [8], [9]) to fit OnBlankVisiter's parameter order. Keep
						// the two in step when either side changes.
						HJBusinessControl.HjBusinessControlInstance.OnBlankVisiter(recevieMsg.commandArgs[0],recevieMsg.commandArgs[2],
							recevieMsg.commandArgs[1],recevieMsg.commandArgs[6],
							recevieMsg.commandArgs[3],recevieMsg.commandArgs[4],
							recevieMsg.commandArgs[5],recevieMsg.commandArgs[7],
							recevieMsg.commandArgs[8],recevieMsg.commandArgs[9]);
						HJBusinessControl.HjBusinessControlInstance.OnPopWin(new PopMessage("访客["+recevieMsg.commandArgs[2]+"]封锁操作成功！",null,false));
					}
				}
			}
			else
				ExceptionHelper.Instance.WriteConsoleLog("系统管理封锁访客返回消息不正确！");
		}
		
		public void OnDownloadBlankIP(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			RecordItem[] datas = msgPack.datas;
			if( msgPack.commandArgs[0]!="0")
			{
				string strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessDownloadBlankIPError");
				HJBusinessControl.HjBusinessControlInstance.OnDownloadBlankIPCompleted(strMsg,null);
			}
			else
			{
				DataSetBlankIP noted = new DataSetBlankIP();
				if( datas != null)
				{
					// Each RecordItem holds ds.length strings. Each string is a ';'-separated
					// record that needs at least eleven fields, with ID first and Address at index
					// 10.
					foreach( RecordItem ds in datas)
					{
						for(int l=0;l<ds.length;l++)
						{
							string[] Values = ds[l].Split(';');
							DataSetBlankIP.BlankIPRow row = noted.BlankIP.NewBlankIPRow();
							row.ID = Values[0];
							row.SNID = Values[1];
							// The placeholder date becomes "", and any other value is kept as is.
							// The same rule applies to BlankTime and UnBlankTime.
							row.EndTime = Values[2]=="1900-01-01 00:00:00" ? "":Values[2];
							row.BlankOperatorID = Values[3];
							row.UnBlankOperatorID = Values[4];
							row.BlankReason = Values[5];
							row.BlankTime = Values[6]=="1900-01-01 00:00:00"?"":Values[6];
							row.UnBlankTime = Values[7]=="1900-01-01 00:00:00"?"":Values[7];
							row.IpAddress = Values[8];
							row.VisitorName = Values[9];
							row.Address = Values[10];

							noted.BlankIP.AddBlankIPRow(row);
						}
					}
				}
				// The version comes from commandArgs[1]. A null datas still reports success with
				// an empty data set.
				ChangeBlankIPVersion(msgPack.commandArgs[1]);
				HJBusinessControl.HjBusinessControlInstance.OnDownloadBlankIPCompleted("",noted);
			}
		}
		public void OnBroadCastBlankIPUnBlankCompleted(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			
			// Only ID, unblock operator and unblock time are set; the other columns keep the
			// table's defaults.
			DataSetBlankIP.BlankIPRow row = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.NewBlankIPRow();
			row.ID = msgPack.commandArgs[0];
			row.UnBlankOperatorID = msgPack.commandArgs[1];
			row.UnBlankTime = msgPack.commandArgs[2];
			ChangeBlankIPVersion(msgPack.commandArgs[3]);
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastBlankIPUnBlankCompleted(row);
		}
		public void OnBlankIPUnBlankCompleted(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			string strMsg="";
			MsgPack msgPack = receivePack.msgPack;
			if( msgPack.commandArgs[0]!="0")
			{
				strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessUnBlankError");
				HJBusinessControl.HjBusinessControlInstance.OnBlankIPUnBlankCompleted(strMsg,"","");
			}
			else
			{
				// The placeholder date in commandArgs[2] is blanked in place in the received
				// packet, then forwarded with the ID from [1].
				msgPack.commandArgs[2]=msgPack.commandArgs[2]=="1900-01-01 00:00:00"?"":msgPack.commandArgs[2];
				ChangeBlankIPVersion(msgPack.commandArgs[3]);
				HJBusinessControl.HjBusinessControlInstance.OnBlankIPUnBlankCompleted("",msgPack.commandArgs[1],msgPack.commandArgs[2]);
			}
		}
		public void OnBlankIPCompleted(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			if( msgPack.commandArgs[0]!="0")
			{
				string strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessBlankIPError");
				HJBusinessControl.HjBusinessControlInstance.OnBlankIPCompleted(strMsg,null);
			}
			else
			{
                // For this client's own block result, the current user becomes the blocking
                // operator and commandArgs[6] is not read.
                DataSetBlankIP.BlankIPRow row = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.NewBlankIPRow();
				row.ID = msgPack.commandArgs[1];
				row.SNID = msgPack.commandArgs[2];
				row.BlankTime = msgPack.commandArgs[3];
				row.EndTime = msgPack.commandArgs[4];
				row.BlankReason = msgPack.commandArgs[5];
				row.IpAddress = msgPack.commandArgs[7];
				row.VisitorName = msgPack.commandArgs[8];
				row.Address = msgPack.commandArgs[9];
				row.BlankOperatorID = HJCommon.HJSession.Instance.Credential.UserId;
				
				HJBusinessControl.HjBusinessControlInstance.OnBlankIPCompleted("",row);
			}
		}
		public void OnBroadCastBlankIPCompleted(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
            DataSetBlankIP.BlankIPRow row = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalBlankIP.BlankIP.NewBlankIPRow();
			row.ID = msgPack.commandArgs[0];
			row.BlankOperatorID = msgPack.commandArgs[1];
			row.SNID = msgPack.commandArgs[2];
			row.BlankTime = msgPack.commandArgs[3];
			row.EndTime = msgPack.commandArgs[4];
			row.BlankReason = msgPack.commandArgs[5];
			// In a block broadcast, the version sits in commandArgs[6], between the reason field
			// and the IP field.
			ChangeBlankIPVersion(msgPack.commandArgs[6]);
			row.IpAddress = msgPack.commandArgs[7];
			row.VisitorName = msgPack.commandArgs[8];
			row.Address = msgPack.commandArgs[9];
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastBlankIPCompleted(row);
		}
		private void ChangeBlankIPVersion(string newVersion)
		{
		}
	}
}
