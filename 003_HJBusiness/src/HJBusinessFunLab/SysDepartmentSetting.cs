/*
 * Handles department add, modify and delete replies for this client, and the matching broadcasts.
 * Each success path first stores the reply's version in the DataVersion row with ID "9003" and
 * then notifies HJBusinessControl. Failures forward the localized common error. Add and modify
 * broadcasts build a detached DepartmentRow stamped with the session's company ID. The modify
 * paths also turn msgPack.datas into an OperDeptRow array, taking Admin and ID from each record.
 */
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJBusiness.HJBusinessFunLab
{
	public class SysDepartmentSetting
	{
		public SysDepartmentSetting()
		{
		}
		#region department! 
		public void OnSysDepartmentAdd(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			string strMsg="";
			MsgPack msgPack = receivePack.msgPack;
			// Any status other than "0" gives the common error with an empty ID. On success, [1]
			// is the department ID and [2] is the version.
			if( msgPack.commandArgs[0] != "0" )
				strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessCommonError");
			if( strMsg != "")
				HJBusinessControl.HjBusinessControlInstance.OnSysDepartmentAddCompleted(strMsg,"");
			else
			{
				ChangeDepartmentVersion(msgPack.commandArgs[2]);
				HJBusinessControl.HjBusinessControlInstance.OnSysDepartmentAddCompleted(strMsg,msgPack.commandArgs[1]);
			}
		}
		public void OnBroadCastDepartmentAdded(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			DataSetDepartment.DepartmentRow row = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.NewDepartmentRow();
			// The company ID comes from the session rather than the packet, and commandArgs[0] to
			// [4] fill the department fields.
			row.CompanyId = HJSession.Instance.Credential.CompanyId;
			row.DepartmentId = msgPack.commandArgs[0];
			row.DepartmentName = msgPack.commandArgs[1];
			row.DepartmentEmail = msgPack.commandArgs[2];
			row.ShowLanguageId = msgPack.commandArgs[3];
			row.IsDefault = msgPack.commandArgs[4];
			// commandArgs[5] holds the version, after the five department fields.
			ChangeDepartmentVersion(msgPack.commandArgs[5]);
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastDepartmentAdded(row);
		}
		public void OnSysDepartmentModify(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			string strMsg="";
			MsgPack msgPack = receivePack.msgPack;
			if( msgPack.commandArgs[0] != "0" )
				strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessCommonError");
			if( strMsg != "")
				HJBusinessControl.HjBusinessControlInstance.OnSysDepartmentModifyCompleted(strMsg,null);
			else
			{
				ChangeDepartmentVersion(msgPack.commandArgs[2]);
				// A null datas yields an empty array, not null. In each record, value 0 is Admin
				// and value 1 is the ID. The rows stay detached from the OperDept table.
				System.Collections.ArrayList arr_oper = new System.Collections.ArrayList();
				if( msgPack.datas != null)
					foreach( RecordItem record in msgPack.datas)
				{
					DataSetOperDept.OperDeptRow row = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();					
					row.Admin = record[0];
					row.ID = record[1];
					arr_oper.Add(row);
				}
				HJBusinessControl.HjBusinessControlInstance.OnSysDepartmentModifyCompleted(strMsg,(DataSetOperDept.OperDeptRow[])arr_oper.ToArray(typeof(DataSetOperDept.OperDeptRow)));
			}
		}
		public void OnBroadCastDepartmentModified(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			DataSetDepartment.DepartmentRow row = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.NewDepartmentRow();
			row.CompanyId = HJSession.Instance.Credential.CompanyId;
			row.DepartmentId = msgPack.commandArgs[0];
			row.DepartmentName = msgPack.commandArgs[1];
			row.DepartmentEmail = msgPack.commandArgs[2];
			row.ShowLanguageId = msgPack.commandArgs[3];
			row.IsDefault = msgPack.commandArgs[4];
			// This uses the same argument layout as the add broadcast, and the operator rows are
			// built the same way as in OnSysDepartmentModify.
			ChangeDepartmentVersion(msgPack.commandArgs[5]);
			System.Collections.ArrayList arr_oper = new System.Collections.ArrayList();
			if( msgPack.datas != null)
				foreach( RecordItem record in msgPack.datas)
			{
				DataSetOperDept.OperDeptRow row1 = DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept.NewOperDeptRow();
				row1.Admin = record[0];
				row1.ID = record[1];
				arr_oper.Add(row1);
			}
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastDepartmentModified(row,(DataSetOperDept.OperDeptRow[])arr_oper.ToArray(typeof(DataSetOperDept.OperDeptRow)));
		}
		public void OnSysDepartmentDeleted(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			string strMsg="";
			MsgPack msgPack = receivePack.msgPack;
			if( msgPack.commandArgs[0] != "0" )
				strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessCommonError");
			if( strMsg != "")
				HJBusinessControl.HjBusinessControlInstance.OnSysDepartmentDeletedCompleted(strMsg,"");
			else
			{
				// Delete replies use the same layout as add: the ID is in [1] and the version in
				// [2].
				ChangeDepartmentVersion(msgPack.commandArgs[2]);
				HJBusinessControl.HjBusinessControlInstance.OnSysDepartmentDeletedCompleted(strMsg,msgPack.commandArgs[1]);
			}
		}
		public void OnBroadCastDepartmentDeleted(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			// For a delete broadcast, [0] is the department ID and [1] is the version; both are
			// forwarded.
			ChangeDepartmentVersion(msgPack.commandArgs[1]);
			HJBusinessControl.HjBusinessControlInstance.OnBroadCastDepartmentDeleted(msgPack.commandArgs[0],msgPack.commandArgs[1]);
		}
		#endregion department! 
	

		private void ChangeDepartmentVersion(string newVersion)
		{
			// Unlike ChangeMessageVersion, nothing is saved here. Only the in-memory LocalVersion
			// and ServerVersion are set, both to the new value, under the same AsyncDataVersion
			// lock.
			lock(HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
			{
				DataSetDataVersion ds = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDataVersion;
				ds.DataVersion.FindByID("9003").LocalVersion = ds.DataVersion.FindByID("9003").ServerVersion = newVersion;
			}
		}
	}
}
