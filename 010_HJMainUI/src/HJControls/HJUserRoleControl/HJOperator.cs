/*
 * An operator drop-down for one department. Setting DepartmentID rebuilds the list for that
 * department and remembers it, and current-user role changes rebuild it for the remembered id. An
 * empty id or the default row id leaves only the optional default entry. Otherwise FunctionUtility
 * supplies the list of operator ids for the department, and the matching Operator rows are shown
 * by Username, skipping the default id and RemoveID. The first rebuild subscribes to role changes,
 * and the Dispose override unsubscribes.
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
    public class HJOperator : HJComBox
    {
        /// <summary>
        /// Kept only so that role-change rebuilds reuse the last department. The property has no
        /// getter.
        /// </summary>
        private string departmentId;
        public string DepartmentID
        {
            set {
                // The list is rebuilt from the new value before it is stored. InitializeOperator
                // uses its argument, so the old stored value does not affect this rebuild.
                InitializeOperator(value);
                departmentId = value;
            }
        }

        public bool HasDefaultRow = true;
        public string DefaultRowText = "";

        /// <summary>
        /// Any operator whose ID equals this value is left out of the list.
        /// </summary>
        public string RemoveID = "";

        private bool isInitialized = false;
        private string colIdName = "";

        public HJOperator()
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing only after initialization matches the only place where the handler is
            // added.
            if (disposing && isInitialized)
                FunctionUtility.Instance.CurrentUserRoleChanged -= new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
            base.Dispose(disposing);
        }

        void Instance_CurrentUserRoleChanged(FunctionUtility.EnumCurrUserRole newRole)
        {
            // Role changes before the first explicit initialization are ignored.
            if (!isInitialized)
                return;
            //初始化
            InitializeOperator(departmentId);
        }

        public void InitializeOperator(string deptID)
        {
            if (!isInitialized)
            {
                if (DefaultRowText == "") DefaultRowText = " ";
                colIdName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.IDColumn.ColumnName;
                FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
            }
            isInitialized = true;

            // For no department or the placeholder department, the list is reset to just the
            // default entry, and any earlier selection is not kept.
            if (FunctionUtility.Instance.IsNullOrEmpty((object)deptID) || deptID == DataAccessHelper.Instance.AccessCenter.DefaultRowID)
            {
                this.Items.Clear();
                if (HasDefaultRow) this.Items.Insert(0, HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID, DefaultRowText);
            }
            else
            {
                string optUserID = "";
                // The selection is saved before clearing so it can be restored if that operator is
                // still listed.
                if (this.Items.Count > 0)
                {
                    if (this.Value != null) optUserID = this.Value.ToString();
                    this.Items.Clear();
                }
                // The id list for this single department is placed inside IN (...) on the ID
                // column. An empty result skips the Select, leaving only the optional default
                // entry.
                string fltStr = FunctionUtility.Instance.GeneralOpersFilterByDepartments(new string[] { deptID });
                if (fltStr != "")
                {
                    DataRow[] opRows = null;
                    opRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(colIdName + " IN (" + fltStr + ") ");
                    foreach (DataRow opRow in opRows)
                    {
                        DataSetOperator.OperatorRow operatorRow = opRow as DataSetOperator.OperatorRow;
                        // Both the placeholder operator and RemoveID are filtered out here in
                        // code, not in the Select expression.
                        if (operatorRow.ID != HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID && operatorRow.ID != this.RemoveID)
                            this.Items.Add(operatorRow.ID, operatorRow.Username);
                    }
                }
                if (HasDefaultRow)
                    this.Items.Insert(0, HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID, DefaultRowText);
                // The saved id is restored; otherwise the default entry or the first item is
                // selected. With no items nothing is selected.
                if (optUserID != "")
                    this.Value = optUserID;
                else if (this.Items.Count > 0)
                    if (HasDefaultRow)
                        this.Value = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID;
                    else
                        this.SelectedIndex = 0;
            }
        }
    }
}
