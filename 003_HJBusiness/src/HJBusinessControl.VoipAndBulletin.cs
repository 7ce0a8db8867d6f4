/*
 * Connects server traffic with subscribers for VoIP operator changes, bulletins, the web service
 * code and the web tips time. Outgoing requests each build a MsgPack from a command code and an
 * argument array, serialize it with CommunicationHelper.IXmlParse and send it to the IV_IS server.
 * Replies come back through the On...Completed methods, which unpack their fields and pass them
 * through InvokeEvents to the handlers attached via the public event accessors. Those accessors
 * add to and remove from backing delegates declared elsewhere in this partial class.
 */
using System;
using System.Threading;
using HJCommon.HJBusiness;
using static HJBusiness.HJBusinessMsgProcess;
using HJCommon.HJEnum;
using HJCommon.Communication;
using HJCommon.Helper;
using HJCommon;
using static HJCommon.HJSession;

namespace HJBusiness
{
	public partial class HJBusinessControl : IHJBusinessControl
	{
		public void OnBroadCastVoipOperatorAdd(string id, string opid, string Number800)
		{
			// When no handler is attached, InvokeEvents is not called. Otherwise the three VoIP
			// operator methods pass their arguments through unchanged.
			if (BroadCastVoipOperatorAdd != null)
			{
				InvokeEvents(BroadCastVoipOperatorAdd, new object[] { id, opid, Number800 });
			}
		}

		public void OnBroadCastVoipOperatorModify(string id, string opid, string Number800)
		{
			if (BroadCastVoipOperatorModify != null)
			{
				InvokeEvents(BroadCastVoipOperatorModify, new object[] { id, opid, Number800 });
			}
		}

		public void OnBroadCastVoipOperatorDelete(string id)
		{
			if (BroadCastVoipOperatorDelete != null)
			{
				InvokeEvents(BroadCastVoipOperatorDelete, new object[] { id });
			}
		}

		public event OnReceiveBulletinEventHandler ReceiveBulletin
		{
			add
			{
				OnReceiveBulletinEvent += value;
			}
			remove
			{
				OnReceiveBulletinEvent -= value;
			}
		}

		public void OnReceiveBulletinCompleted(string[] fields)
		{
			if (OnReceiveBulletinEvent != null)
			{
				// fields[0] is skipped and elements 1 through 6 become the six event arguments.
				// The array therefore needs at least seven entries, or an IndexOutOfRangeException
				// is thrown.
				InvokeEvents(OnReceiveBulletinEvent, new object[] { fields[1], fields[2], fields[3], fields[4], fields[5], fields[6] });
			}
		}

		public event OnUpdataBulletinEventHandler UpdataBulletin
		{
			add
			{
				OnUpdataBulletinEvent += value;
			}
			remove
			{
				OnUpdataBulletinEvent -= value;
			}
		}

		public void OnUpdataBulletinCompleted(string[] fields)
		{
			if (OnUpdataBulletinEvent != null)
			{
				// Uses the same field layout as the bulletin receive path: fields[1] to fields[6],
				// so at least seven entries.
				InvokeEvents(OnUpdataBulletinEvent, new object[] { fields[1], fields[2], fields[3], fields[4], fields[5], fields[6] });
			}
		}

		public void RequestBulletin()
		{
			MsgPack msgPack = new MsgPack();
			msgPack.commandCode = "9508";
			// A single argument slot is allocated and left null.
			msgPack.commandArgs = new string[1];
			string msg = msgPack.toStringPack(CommunicationHelper.IXmlParse);
			CommunicationHelper.IXmlParse.SendMsg(ServerEnum.IV_IS.ToString(), msg);
		}

		#region IHJBusinessControl 成员


		public void OnRequestWebServiceCodeCompleted(string errMsg, string code)
		{
			// The code is stored in the session before the provision download starts. errMsg is
			// not consulted, so a failed request still overwrites WebServerCode and starts the
			// download.
			HJSession.Instance.WebServerCode = code;
			BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadProvisionMessage();
		}

		public void RequestWebServiceCode()
		{
			
			MsgPack msgPack = new MsgPack();
			msgPack.commandCode = "9911";
			msgPack.commandArgs = new string[0];
			string msg = msgPack.toStringPack(CommunicationHelper.IXmlParse);
			CommunicationHelper.IXmlParse.SendMsg(ServerEnum.IV_IS.ToString(), msg);
		}

		public void ModifyWebTipsTime(string time)
		{

			MsgPack msgPack = new MsgPack();
			msgPack.commandCode = "9255";
			msgPack.commandArgs = new string[1];
			msgPack.commandArgs[0] = time;
			string msg = msgPack.toStringPack(CommunicationHelper.IXmlParse);
			CommunicationHelper.IXmlParse.SendMsg(ServerEnum.IV_IS.ToString(), msg);
		
		}

		public void RequestWebTipsTime()
		{

			MsgPack msgPack = new MsgPack();
			msgPack.commandCode = "9256";
			msgPack.commandArgs = new string[0];
			string msg = msgPack.toStringPack(CommunicationHelper.IXmlParse);
			CommunicationHelper.IXmlParse.SendMsg(ServerEnum.IV_IS.ToString(), msg);
		
		}

		public event ModifyTipsTimeCompletedHandler ModifyTipTimeEvent
		{
			add
			{
				ModifyTipsTimeCompletedEvent += value;
			}
			remove
			{
				ModifyTipsTimeCompletedEvent -= value;
			}
		}

		public event RequestTipsTimeCompeltedHandler RequestTipTimeEvent
		{
			add
			{
				RequestTipsTimeCompletedEvent += value;
			}
			remove
			{
				RequestTipsTimeCompletedEvent -= value;
			}
		}

		public void OnModifyTipsTimeCompleted(string errMsg, string time)
		{
			if (ModifyTipsTimeCompletedEvent != null)
			{
				InvokeEvents(ModifyTipsTimeCompletedEvent, new object[] { errMsg, time });
			}
		}

		public void OnRequestTipsTimeCompleted(HJBusinessMsgProcess.BMsgPack msgPackB)
		{
			
			// commandArgs[0] is the result flag and commandArgs[1] the error text. The data
			// records are scanned only when the result is "0".
			string result = msgPackB.msgPack.commandArgs[0];
			string errorMessage = msgPackB.msgPack.commandArgs[1];
			string time = string.Empty;
			if (result == "0")
			{
				RecordItem[] records = msgPackB.msgPack.datas;
				if (records != null)
				{
					foreach (RecordItem record in records)
					{
						for (int j = 0; j < record.length; j++)
						{
							string field = record[j];
							// Each field has the form "name;value". The value of a field named
							// c_timeparameter, compared case-insensitively, becomes the time, and
							// a later match overwrites an earlier one. For example,
							// "C_TimeParameter;30" gives time "30".
							string[] fieldItem = field.Split(';');
							if (fieldItem[0].ToLower() == "c_timeparameter")
								time = fieldItem[1];
						}
					}
				}
			}
			// Handlers are raised on failure too, with time left empty, so subscribers have to
			// check the result themselves.
			if (RequestTipsTimeCompletedEvent != null)
			{
				InvokeEvents(RequestTipsTimeCompletedEvent, new object[] { result, errorMessage, time });
			}
		}

		#endregion

		private static Mutex mutex = new Mutex();

	}
}
