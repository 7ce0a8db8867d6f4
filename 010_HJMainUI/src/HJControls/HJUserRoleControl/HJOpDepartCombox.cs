/*
 * A department drop-down limited to what the signed-in user may see. System administrators get
 * every department except the default row. Other users get only the departments listed in their
 * credential, and a user with none gets no rows. An optional default entry is put first. The first
 * InitializeDepartment call subscribes to current-user role changes and hooks Disposed to
 * unsubscribe, so each later role change rebuilds the list and tries to keep the selected
 * department.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Infragistics.Win.UltraWinEditors;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;
namespace HJMainUI.HJControls.HJUserRoleControl
{
    public class HJOpDepartCombox : HJComBox
    {
        public bool HasDefaultRow = true;
        public string DefaultRowText = "";

        private bool isInitialized = false;
        /// <summary>
        /// These initializers read DataAccessHelper when the object is constructed, so the
        /// AccessCenter data must be available whenever an instance is created.
        /// </summary>
        private string defaultID = DataAccessHelper.Instance.AccessCenter.DefaultRowID;
        private string depIDCol = DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DepartmentIdColumn.ColumnName;

        public HJOpDepartCombox()
        {

        }

        void Instance_CurrentUserRoleChanged(FunctionUtility.EnumCurrUserRole newRole)
        {
            // Role changes before the first explicit initialization are ignored.
            if (!isInitialized)
                return;
            //初始化
            InitializeDepartment();
        }

        private void HJOpDepartCombox_Disposed(object sender, System.EventArgs e)
        {
            // A new delegate with the same target and method removes the earlier subscription.
            FunctionUtility.Instance.CurrentUserRoleChanged -= new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
        }

        public void InitializeDepartment()
        {
            if (!isInitialized)
            {
                if (DefaultRowText == "") DefaultRowText = " ";
                FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
                this.Disposed += new System.EventHandler(HJOpDepartCombox_Disposed);
            }

            this.SuspendLayout();
            isInitialized = true;
            string deptID = "";
            // The selection is saved before clearing so it can be restored after the rebuild.
            if (this.Items.Count > 0)
            {
                if(this.Value!=null) deptID = this.Value.ToString();
                this.Items.Clear();
            }
            StringBuilder userDepfltStr = new StringBuilder();
            // The filter is rebuilt from the session credential on every call, so a change of user
            // or role is reflected at the next rebuild.
            if (HJSession.Instance.Credential.IsSystemAdministrator)
            {
                // For example, with column name C and default id D the filter is "C <>'D'".
                userDepfltStr.Append(depIDCol + " <>'" + defaultID + "'");
            }
            else if (HJSession.Instance.Credential.Departments.Length > 0)
            {
                // For example, departments "3" and "7" produce "C in('3','7')" once the trailing
                // comma is dropped below.
                userDepfltStr.Append(depIDCol + " in(");
                foreach (string dep in HJSession.Instance.Credential.Departments)
                {
                    userDepfltStr.Append("'" + dep + "',");
                }
                // This branch runs only with at least one department, so there is always one
                // trailing comma to remove.
                userDepfltStr.Remove(userDepfltStr.Length - 1, 1);
                userDepfltStr.Append(")");
            }
            else
                userDepfltStr.Append("0>1");
            DataRow[] deptRows = null;
            deptRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Select(userDepfltStr.ToString());
            foreach (DataRow deptRow in deptRows)
            {
                DataSetDepartment.DepartmentRow departmentRow = deptRow as DataSetDepartment.DepartmentRow;
                this.Items.Add(departmentRow.DepartmentId, departmentRow.DepartmentName);
            }
            // Inserted after filling so the default entry sits at index 0.
            if (HasDefaultRow)
                this.Items.Insert(0, HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID, DefaultRowText);
            if (deptID != "")
            {
                this.Value = deptID;
                // If Value reads back null after the saved id is assigned, the first item is
                // selected instead. This covers a department that the new filter no longer
                // includes.
                if (this.Value == null)
                    this.SelectedIndex = 0;
            }
            else if (this.Items.Count > 0)
                if (HasDefaultRow)
                    this.Value = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID;
                else
                    this.SelectedIndex = 0;
            this.ResumeLayout();
        }
    }
}
