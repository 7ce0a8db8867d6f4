/*
 * Turns server replies for note-message binding and note-message download into calls on the shared
 * HJBusinessControl instance. Each handler reads the status in commandArgs[0], where "0" means
 * success, and forwards either the reply fields or a localized error text.
 */
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJBusiness.HJBusinessFunLab
{
	public class NoteMessage
	{
		public void NodeMessageBind(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			// Any status other than "0" is a failure. The command code picks the kind that is
			// passed on: "9700" gives "0", "9701" gives "1", and any other code gives "2". On
			// success the same mapping is used with an empty message.
			if( msgPack.commandArgs[0] != "0")
			{
				string strMsg = ResourceHelper.Instance.GetString("SBusinessNoteMessageBindError");
				if( msgPack.commandCode=="9700")
					HJBusinessControl.HjBusinessControlInstance.OnNodeMessageBind("0",strMsg);
				else if(msgPack.commandCode =="9701")
					HJBusinessControl.HjBusinessControlInstance.OnNodeMessageBind("1",strMsg);
				else
					HJBusinessControl.HjBusinessControlInstance.OnNodeMessageBind("2",strMsg);
			}
			else
			{
				if( msgPack.commandCode=="9700")
					HJBusinessControl.HjBusinessControlInstance.OnNodeMessageBind("0","");
				else if(msgPack.commandCode =="9701")
					HJBusinessControl.HjBusinessControlInstance.OnNodeMessageBind("1","");
				else
					HJBusinessControl.HjBusinessControlInstance.OnNodeMessageBind("2","");

			}
		}

		public void DownloadNodeMessageBind(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			// On failure the seven field slots are filled with empty strings.
			if( msgPack.commandArgs[0]!="0")
			{
				string strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessDownloadNoteMessageError");
				HJBusinessControl.HjBusinessControlInstance.OnDownloadNodeMessageBind(strMsg,"","","","","","","");
			}
			else
			{
				// On success commandArgs[2] through [8] are forwarded in order, and commandArgs[1]
				// is not passed on.
				HJBusinessControl.HjBusinessControlInstance.OnDownloadNodeMessageBind("",
					msgPack.commandArgs[2],
					msgPack.commandArgs[3],
					msgPack.commandArgs[4],
					msgPack.commandArgs[5],
					msgPack.commandArgs[6],
					msgPack.commandArgs[7],
					msgPack.commandArgs[8]);
			}
		}

	}
}
