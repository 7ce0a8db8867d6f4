/*
 * A department drop-down filled from the local Department table, leaving out the row whose id
 * equals the shared default row id. An optional default entry is placed at the top. The first call
 * to InitializeDepartment caches the id column name and subscribes to the current-user role
 * change. It also hooks Disposed so the subscription is removed. After that, every role change
 * rebuilds the list while keeping the selected department when possible.
 */
using System.Windows.Forms;
using System.Data;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

using HJCommon.Helper;
using HJCommon.DataAccess;

namespace HJMainUI.HJControls.HJUserRoleControl
{
    public class HJDepartment : HJComBox
    {
        /// <summary>
        /// Set HasDefaultRow and DefaultRowText before the first InitializeDepartment call, because
        /// the first call turns an empty DefaultRowText into a single space.
        /// </summary>
        public bool HasDefaultRow = true;
        public string DefaultRowText = "";
        public string RemoveID = "";

        private bool isInitialized = false;
        private string colDeptIDName = "";

        public HJDepartment()
        {

        }

        void Instance_CurrentUserRoleChanged(FunctionUtility.EnumCurrUserRole newRole)
        {
            // Role changes that arrive before the first explicit initialization are ignored, so
            // the list is never filled before its owner has configured it.
            if (!isInitialized)
                return;
            //初始化
            InitializeDepartment();
        }

        private void HJDepartment_Disposed(object sender, System.EventArgs e)
        {
            // A new delegate instance removes the earlier subscription, because delegate equality
            // compares the target object and the method.
            FunctionUtility.Instance.CurrentUserRoleChanged -= new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
        }

        public void InitializeDepartment()
        {
            if (!isInitialized)
            {
                if (DefaultRowText=="")DefaultRowText =" ";
                colDeptIDName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.DepartmentIdColumn.ColumnName;
                
                FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
                this.Disposed += new System.EventHandler(HJDepartment_Disposed);
            }

            this.SuspendLayout();
            isInitialized = true;
            string deptID = "";
            // The current selection is saved before clearing so it can be restored after the
            // rebuild. A null Value leaves deptID empty, and the default selection rule then
            // applies.
            if (this.Items.Count > 0)
            {
                if(this.Value!=null) deptID = this.Value.ToString();
                this.Items.Clear();
            }
            DataRow[] deptRows = null;
            // The placeholder department is filtered out of the table rows, so it only ever
            // appears as the entry inserted below.
            deptRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Select(colDeptIDName + " <> '" + HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID+"'");
            foreach (DataRow deptRow in deptRows)
            {
                DataSetDepartment.DepartmentRow departmentRow = deptRow as DataSetDepartment.DepartmentRow;
                this.Items.Add(departmentRow.DepartmentId, departmentRow.DepartmentName);
            }
            // The default entry is inserted after filling, which puts it at index 0 whatever the
            // table order is.
            if (HasDefaultRow)
                this.Items.Insert(0, HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID, DefaultRowText);
            // The selection is chosen in this order: the saved id, then the default entry, then
            // the first item. With no items at all, nothing is selected.
            if (deptID != "")
                this.Value = deptID;
            else if (this.Items.Count > 0)
                if (HasDefaultRow)
                    this.Value = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID;
                else
                    this.SelectedIndex = 0;
            this.ResumeLayout();
        }
    }
}
