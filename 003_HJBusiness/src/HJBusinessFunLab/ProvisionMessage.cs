/*
 * Handles server replies and broadcasts for provision messages: the add, modify and delete results
 * for this client, and the matching broadcasts. Each success path stores the new version in the
 * DataVersion row with ID "9007" through ChangeMessageVersion before it notifies
 * HJBusinessControl, so the version is saved before listeners react. Broadcast adds and modifies
 * rebuild a detached ProvisionMessageRow from commandArgs and URL-decode the subject and content.
 * They also split a trailing size off type "2" messages and let FunctionUtility fill the
 * formatting fields.
 */
using System;
using System.Data;
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJBusiness.HJBusinessFunLab
{
	public class ProvisionMessage
	{
		public void OnProvisionMessageAdd(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			string strMsg="";
			MsgPack msgPack = receivePack.msgPack;
			string status = msgPack.commandArgs[0];
			// Status "5107" selects the "NoUpdate" text, and any other non-zero status selects the
			// add error. On failure only commandArgs[1] is forwarded, with the other fields empty.
			if( status != "0" )
				strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString(status=="5107"?"NoUpdate":"SBusinessProvisionMsgAddError");
			if( strMsg != "")
				HJBusinessControl.HjBusinessControlInstance.OnProvisionMessageAddCompleted(strMsg,msgPack.commandArgs[1],"","");
			else
			{
				// On success commandArgs[3] is the new version; it is stored and then forwarded
				// along with [1] and [2].
				ChangeMessageVersion(msgPack.commandArgs[3]);
				HJBusinessControl.HjBusinessControlInstance.OnProvisionMessageAddCompleted(strMsg,msgPack.commandArgs[1],msgPack.commandArgs[2],msgPack.commandArgs[3]);
			}
		}
		public void OnProvisionMessageModify(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			string strMsg="";
			MsgPack msgPack = receivePack.msgPack;
			string status = msgPack.commandArgs[0];
			if( status != "0" )
				strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString(status=="5107"?"NoUpdate":"SBusinessProvisionMsgModifyError");
			if( strMsg != "")
				HJBusinessControl.HjBusinessControlInstance.OnProvisionMessageModifyCompleted(strMsg,msgPack.commandArgs[1],"","");
			else
			{
				ChangeMessageVersion(msgPack.commandArgs[3]);
				HJBusinessControl.HjBusinessControlInstance.OnProvisionMessageModifyCompleted(strMsg,msgPack.commandArgs[1],msgPack.commandArgs[2],msgPack.commandArgs[3]);
			}
		}
		public void OnProvisionMessageDelete(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			string strMsg="";
			MsgPack msgPack = receivePack.msgPack;
			string status = msgPack.commandArgs[0];
			if( status != "0" )
				strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString(status=="5107"?"NoUpdate":"SBusinessProvisionMsgDeleteError");

			if( strMsg != "")
				HJBusinessControl.HjBusinessControlInstance.OnProvisionMessageDeleteCompleted(strMsg,msgPack.commandArgs[1],"");
			else
			{
				// For delete, the version is in commandArgs[2], one slot earlier than for add and
				// modify.
				ChangeMessageVersion(msgPack.commandArgs[2]);
				HJBusinessControl.HjBusinessControlInstance.OnProvisionMessageDeleteCompleted(strMsg,msgPack.commandArgs[1],msgPack.commandArgs[2]);
			}

		}
		public void OnBroadCastProvisionMessageAdd(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			// The row takes the local table's schema but is not added to the table, so listeners
			// receive a detached row.
			DataSetProvisionMessage.ProvisionMessageRow row = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.NewProvisionMessageRow();
			row.ID = msgPack.commandArgs[0];
			row.CompanyID = msgPack.commandArgs[1];
			row.OpID = msgPack.commandArgs[2];
			row.DeptID = msgPack.commandArgs[3];
			row.Status = msgPack.commandArgs[4];
			row.Subject = System.Web.HttpUtility.UrlDecode(msgPack.commandArgs[5]);
			row.MsgContent = System.Web.HttpUtility.UrlDecode(msgPack.commandArgs[6]);
			row.ModifyDate = msgPack.commandArgs[7];
			row.MsgType = msgPack.commandArgs[8];
			// For MsgType "2", text after the last '@' moves to FileSize only if it is non-empty
			// and contains "KB". For example, "report.doc@12KB" becomes content "report.doc" with
			// FileSize "12KB", while "a@b" and "a@" stay unchanged.
			if( row.MsgType == "2")
			{
				int pos;
				pos = row.MsgContent.LastIndexOf('@');
				if( pos != -1 && pos != row.MsgContent.Length-1 && row.MsgContent.Substring( pos+1 ).IndexOf("KB") != -1)
				{
					row.FileSize = row.MsgContent.Substring( pos+1 );
					row.MsgContent = row.MsgContent.Substring(0,pos);
				}
			}
			FunctionUtility.Instance.FillProvisionFormattingFields(row);
			// commandArgs[9] carries the version, after the nine row fields.
			ChangeMessageVersion(msgPack.commandArgs[9]);
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastProvisionMessageAdded(row);
		}
		public void OnBroadCastProvisionMessageModified(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			DataSetProvisionMessage.ProvisionMessageRow row = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.NewProvisionMessageRow();
			row.ID = msgPack.commandArgs[0];
			row.CompanyID = msgPack.commandArgs[1];
			row.OpID = msgPack.commandArgs[2];
			row.DeptID = msgPack.commandArgs[3];
			row.Status = msgPack.commandArgs[4];
			row.Subject = System.Web.HttpUtility.UrlDecode(msgPack.commandArgs[5]);
			row.MsgContent = System.Web.HttpUtility.UrlDecode(msgPack.commandArgs[6]);
			row.ModifyDate = msgPack.commandArgs[7];
			row.MsgType = msgPack.commandArgs[8];
			// This uses the same '@' size split as the add broadcast.
			if( row.MsgType == "2")
			{
				int pos;
				pos = row.MsgContent.LastIndexOf('@');
				if( pos != -1 && pos != row.MsgContent.Length-1 && row.MsgContent.Substring( pos+1 ).IndexOf("KB") != -1)
				{
					row.FileSize = row.MsgContent.Substring( pos+1 );
					row.MsgContent = row.MsgContent.Substring(0,pos);
				}
			}
			FunctionUtility.Instance.FillProvisionFormattingFields(row);
			ChangeMessageVersion(msgPack.commandArgs[9]);
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastProvisionMessageModified(row);
		}
		public void OnBroadCastProvisionMessageDeleted(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			// Delete broadcasts carry only the message ID in [0] and the version in [1].
			ChangeMessageVersion(msgPack.commandArgs[1]);
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastProvisionMessageDeleted(msgPack.commandArgs[0]);
		}
		private void ChangeMessageVersion(string newVersion)
		{
			// The lock on AsyncDataVersion serialises this write with other code that locks the
			// same object. Both LocalVersion and ServerVersion get the new value, then
			// SaveProvisionMessage persists it while the lock is still held.
			lock(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
			{
				DataSetDataVersion ds = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDataVersion;
				ds.DataVersion.FindByID("9007").LocalVersion = ds.DataVersion.FindByID("9007").ServerVersion = newVersion;
				HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.SaveProvisionMessage();
			}
		}
		/// <summary>
		/// Removes shortcut rows whose ReferenceObject is '0' when their ReferenceKey matches no
		/// provision message ID, then saves the shortcut table whether or not anything was removed.
		/// </summary>
		private void CheckShortCutRow()
		{
			string filter = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.ReferenceObjectColumn.ColumnName + " = '0'";
			DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.Select(filter);
			foreach( DataRow r in rows)
			{
				DataSetShortcut.ShortcutRow shortcutrow = (DataSetShortcut.ShortcutRow)r;
				if( DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.FindByID(shortcutrow.ReferenceKey) == null)
					DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.RemoveShortcutRow(shortcutrow);
			}
			DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
		}
	}
}
