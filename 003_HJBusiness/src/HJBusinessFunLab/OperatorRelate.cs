/*
 * Applies operator state changes pushed by the server to the local operator table, and raises a
 * notice when another operator moves into state "C" or "D". OnResciveChangeClientState queues the
 * packet in BusinessGeneralFunLab.commBuff until the main form reports it is ready, then hands the
 * operator ID and state ID to ChangeClientState. ChangeClientState maps the state ID to its code
 * through GetStateLikeABCDbyId and updates the row. It may show a popup or play a sound based on
 * the user's sound settings, and then it notifies HJBusinessControl.
 */
using System.Data;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJBusiness.HJBusinessFunLab
{
	internal class OperatorRelate
	{
		#region OPERATOR! 
		public static void OnResciveChangeClientState(HJBusinessMsgProcess.BMsgPack bmp)
		{
			// Packets that arrive before the main form is initialised are buffered instead of
			// being processed.
			if( !HJSession.Instance.MainFormInitOK)
			{
				ExceptionHelper.Instance.WriteConsoleLog("主界面未初始化完成，缓冲命令...");
				BusinessGeneralFunLab.commBuff.In(bmp);
				return ;
			}
			
			string strKey = bmp.Key;
			MsgPack receivePack = bmp.msgPack;

			// A reply with fewer than two arguments is treated as a server error, and only
			// commandArgs[0] is logged.
			if (receivePack.commandArgs.Length > 1) 
			{
				ChangeClientState(receivePack.commandArgs[0], receivePack.commandArgs[1]);
			}
			else
				ExceptionHelper.Instance.WriteConsoleLog("改变用户状态消息时，服务器返回错误！["+receivePack.commandArgs[0]+"]");
		}

		public static void ChangeClientState(string OPID,string stateId)
		{
			// "Err" is returned when no OnlineStatus row matches; in that case the change is only
			// logged.
			string stateValue = GetStateLikeABCDbyId(stateId);
			if (stateValue!="Err")
			{
				DataRow[] rows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn.ColumnName + " = '" + OPID + "'");
				// If no operator row has this ID, nothing is updated and no event is raised.
				if (rows.Length>0)
				{
					DataSetOperator.OperatorRow row = rows[0] as DataSetOperator.OperatorRow;
					string OldTalkingStatus = row.TalkStatus;
					// Status keeps the raw state ID, while TalkStatus below holds the mapped code.
					row.Status = stateId; //保存公司级状态
					
					// Changes for the logged-in user skip the notice branch, but the row is still
					// updated below.
					if( OPID == HJCommon.HJSession.Instance.Credential.UserId)
					{
							
					}
					else if( (stateValue=="C" || stateValue=="D") && OldTalkingStatus != "C")			
					{
						DataSetPersonalSettings.PersonalSoundDataTable pstable = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound;
						// Sound-type '4' settings for the current user are looked up first; rows
						// with user ID '0' are the fallback when the user has none.
						DataRow[] datarows = pstable.Select( HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName+" = '4' and "+HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName + " = '"+ HJCommon.HJSession.Instance.Credential.UserId+"'");
						DataRow[] datarowsDefault = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.Select( HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.SoundTypeColumn.ColumnName+" = '4' and "+HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalSound.UserIdColumn.ColumnName + " = '0'");
														
						if( datarows.Length <= 0) 
							datarows = datarowsDefault;
						if( datarows.Length > 0)
						{
							DataSetPersonalSettings.PersonalSoundRow pssrow = datarows[0] as DataSetPersonalSettings.PersonalSoundRow;
							// If ShowType is "1", a popup is shown, with sound only when IsShow is
							// "1". Otherwise, if IsShow is "1", the sound plays without a popup.
							if( pssrow.ShowType == "1")
							{
								PopMessage pm = new PopMessage(row.Name+"\r\n刚刚登录！",null,true);
								if( pssrow.IsShow == "1")
									pm.SoundPath = pssrow.SoundPath;
								else
									pm.SoundPath = "";
								pm.STtime = int.Parse(pssrow.ShowMinute);
								HJBusinessControl.HjBusinessControlInstance.OnPopWin(pm);
							}
							else if( pssrow.IsShow == "1")
							{
								HJBusinessControl.HjBusinessControlInstance.PlaySoundFile(pssrow.SoundPath);
							}
						}
					}
					// TalkStatus is overwritten only after the comparison above, so that check
					// sees the previous value.
					row.TalkStatus = stateValue;//替换会话状态
					HJBusinessControl.HjBusinessControlInstance.OnClientStateChanged(OPID,stateValue);
				}
			}
			else
				ExceptionHelper.Instance.WriteConsoleLog("用户状态更改信息错误！"+stateId);
		}
		
		/// <summary>
		/// Returns the Code of the first OnlineStatus row whose ID matches, or "Err" when none
		/// does.
		/// </summary>
		public static string GetStateLikeABCDbyId(string id)
		{
			string strResult = "Err";
			DataRow[] rs = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.IDColumn.ColumnName + "= '" + id + "'");
			if (rs.Length>0)
			{
				DataSetOnlineStatus.OnlineStatusRow row = rs[0] as DataSetOnlineStatus.OnlineStatusRow;
				strResult = row.Code;
			}
			return strResult;
		}
		#endregion OPERATOR!

	}
}
