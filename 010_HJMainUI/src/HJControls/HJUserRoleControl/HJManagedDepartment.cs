/*
 * A department drop-down that, unlike HJDepartment, takes its row filter from FunctionUtility's
 * shared FrmProvisionMessageMainDepartmentBindingSourceFilter string. An optional default entry is
 * placed at the top. The first InitializeDepartment call subscribes to current-user role changes
 * and hooks Disposed to unsubscribe, so each later role change rebuilds the list. Each rebuild
 * restores the previously selected id when one was set.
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
    public class HJManagedDepartment : HJComBox
    {
        /// <summary>
        /// Both settings must be in place before the first InitializeDepartment call. An empty
        /// DefaultRowText becomes a single space on that call.
        /// </summary>
        public bool HasDefaultRow = true;
        public string DefaultRowText = "";

        private bool isInitialized = false;

        public HJManagedDepartment()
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

        private void HJManagedDepartment_Disposed(object sender, System.EventArgs e)
        {
            // A new delegate with the same target and method removes the earlier subscription.
            FunctionUtility.Instance.CurrentUserRoleChanged -= new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
        }

        public void InitializeDepartment()
        {
            if (!isInitialized)
            {
                if (DefaultRowText=="")DefaultRowText =" ";
                FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
                this.Disposed += new System.EventHandler(HJManagedDepartment_Disposed);
            }

            this.SuspendLayout();
            isInitialized = true;
            string deptID = "";
            // The selection is saved before clearing. A null Value falls through to the default
            // selection below.
            if (this.Items.Count > 0)
            {
                if(this.Value!=null) deptID = this.Value.ToString();
                this.Items.Clear();
            }
            DataRow[] deptRows = null;
                // The filter string is read anew on every rebuild, so the rows follow whatever
                // FunctionUtility holds at the time of each role change.
                deptRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.Select(FunctionUtility.Instance.FrmProvisionMessageMainDepartmentBindingSourceFilter);
            foreach (DataRow deptRow in deptRows)
            {
                DataSetDepartment.DepartmentRow departmentRow = deptRow as DataSetDepartment.DepartmentRow;
                this.Items.Add(departmentRow.DepartmentId, departmentRow.DepartmentName);
            }
            // Inserted after filling so the default entry is always at index 0.
            if (HasDefaultRow)
                this.Items.Insert(0, HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID, DefaultRowText);
            // The saved id wins; otherwise the default entry or the first item is selected. An
            // empty list leaves nothing selected.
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
