/*
 * An operator drop-down filled from the local Operator table through FunctionUtility's
 * ProvisionControlOperatorBindingSourceFilter string. Rows whose ID equals the default row id are
 * skipped, an optional default entry is put first, and Name is shown. The first InitializeOperator
 * call subscribes to current-user role changes so the list rebuilds on each change, and the
 * Dispose override removes that subscription. Unlike the department combos, the rebuild is not
 * wrapped in SuspendLayout.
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
    public class HJManagedOperator : HJComBox
    {
        /// <summary>
        /// Configure these before the first InitializeOperator call. An empty DefaultRowText
        /// becomes a single space then.
        /// </summary>
        public bool HasDefaultRow = true;
        public string DefaultRowText = "";

        private bool isInitialized = false;
        public HJManagedOperator()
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
            InitializeOperator();
        }

        public void InitializeOperator()
        {
            if (!isInitialized)
            {
                if (DefaultRowText == "") DefaultRowText = " ";
                FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
            }

            isInitialized = true;
            string optUserID = "";
            // The previous selection is saved before clearing so it can be reselected below.
            if (this.Items.Count > 0)
            {
                if(this.Value!=null) optUserID = this.Value.ToString();
                this.Items.Clear();
            }
            DataRow[] opRows = null;
                opRows = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.Select(FunctionUtility.Instance.ProvisionControlOperatorBindingSourceFilter);
            foreach (DataRow opRow in opRows)
            {
                DataSetOperator.OperatorRow operatorRow = opRow as DataSetOperator.OperatorRow;
                // The placeholder operator is dropped here in code rather than by the filter
                // string, so it appears only as the inserted default entry.
                if (operatorRow.ID != HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                        this.Items.Add(operatorRow.ID, operatorRow.Name);
            }
            if (HasDefaultRow)
                this.Items.Insert(0, HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID, DefaultRowText);
            // The saved id is restored; otherwise the default entry or the first item is selected.
            // With no items nothing is selected.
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
