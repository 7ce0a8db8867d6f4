/*
 * Drives a side panel that switches a provision subject between three categories and filters its
 * data. The three links each call OnMenuChenged with their own code and enable the filter group
 * according to that category's controller. The four radio buttons and the operator/department
 * combos build a DataFilter string on the subject. The Subject setter must run before any link is
 * clicked, because it supplies the subject and subscribes to the three controllers' EnabledChanged
 * events, which keep the filter group in step with the selected link. On first activation the
 * combos are filled and "all" is checked.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

//项目所有的命名空间
using HJMainUI.HJOutLook;
using HJMainUI.CommonClass;

namespace HJMainUI.SectionProvisionMessage
{
    public partial class ProvisionControl : SectionControl
    {
        /// <summary>
        /// Assigned only in the Subject setter. The link handlers use it without a null check, but
        /// the filter handlers skip their work while it is null.
        /// </summary>
        private ProvisionSubject subject;

        public override IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;

                // The value must be a ProvisionSubject: the "as" cast gives null otherwise, and
                // the subscriptions below would then throw.
                this.subject = value as ProvisionSubject;
                // Each controller's EnabledChanged handler acts only when its own link is
                // selected, so the filter group follows just the visible category.
                this.subject.ProvisionFileController.EnabledChanged += 
                    new EnabledChangedEventHandler(ProvisionFileCommandler_EnabledChanged);
                this.subject.ProvisionMessageController.EnabledChanged +=
                    new EnabledChangedEventHandler(ProvisionMessageCommandler_EnabledChanged);
                this.subject.ProvisionPageController.EnabledChanged +=
                    new EnabledChangedEventHandler(ProvisionPageCommandler_EnabledChanged);
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //此处设置菜单状态
            ControlCommandCenter.Instance.ChangeControlState(this, ControlStateEnum.Enabled, 52); 
        }
        /// <summary>
        /// Column names are read once per instance from the provision message schema; every filter
        /// string below is built from them.
        /// </summary>
        private string colDeptName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.DeptIDColumn.ColumnName;
        private string colOpIDName = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.OpIDColumn.ColumnName;
     
        public ProvisionControl()
        {
            InitializeComponent();

            //修改菜单样式
            this.controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XP;
            this.controlExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBar;

            // Loading departments and operators waits for the first activation rather than running
            // here.
            this.ControlActiveChanged +=ProvisionControl_ControlActiveChanged;
        }
         private void ProvisionControl_ControlActiveChanged(Boolean firstActived)
        {
            // Only the first activation fills the combos and resets the view, so later activations
            // keep the user's filter choice.
            if (firstActived)
            {
                this.comboBoxDept.DefaultRowText = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIAllFilter");
                this.comboBoxOperator.DefaultRowText = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIAllFilter");
                this.comboBoxDept.InitializeDepartment();
                this.comboBoxOperator.InitializeOperator();

                // Checking rbAll raises rbAll_CheckedChanged, which clears the filter once a
                // subject is set. Both combos are then disabled explicitly.
                this.rbAll.Checked = true;
                this.comboBoxDept.Enabled = false;
                this.comboBoxOperator.Enabled = false;
            }
        }
        private void lblProvisionMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //支持快速菜单的加载
            this.ultraExplorerBarContainerControlFilter.Enabled = this.subject.ProvisionMessageController.Enabled;

            // Each link passes its own category code: "0" here, "1" for pages and "2" for files.
            subject.OnMenuChenged("0");
        }
        private void lblProvisionPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //支持快速菜单的加载
            this.ultraExplorerBarContainerControlFilter.Enabled = this.subject.ProvisionPageController.Enabled;

            subject.OnMenuChenged("1");
        }
        private void lblProvisionFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //支持快速菜单的加载
            this.ultraExplorerBarContainerControlFilter.Enabled = this.subject.ProvisionFileController.Enabled;

            subject.OnMenuChenged("2");
        }

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            // Radio handlers fire for both the button being unchecked and the one being checked.
            // Each recomputes both combo states from the current checks, but only the newly
            // checked button writes a filter.
            this.comboBoxOperator.Enabled = this.rbPersonal.Checked;
            this.comboBoxDept.Enabled = this.rbDept.Checked;
            if (this.rbAll.Checked && subject != null)
                this.subject.DataFilter = "";
        }

        private void rbPersonal_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxOperator.Enabled = this.rbPersonal.Checked;
            this.comboBoxDept.Enabled = this.rbDept.Checked;
            // With the DefaultRowID row chosen, the filter becomes "<OpID> <> '0'", which matches
            // every record with a nonzero operator. A value such as ab'c gives "<OpID> = 'ab''c'",
            // because single quotes are doubled for the filter expression.
            if (this.rbPersonal.Checked && subject != null && this.comboBoxOperator.Value != null)
                if (this.comboBoxOperator.Value.ToString() == HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                    this.subject.DataFilter = this.colOpIDName + " <>  '0'";
                else
                    this.subject.DataFilter = this.colOpIDName + " =  '" + this.comboBoxOperator.Value.ToString().Replace("'", "''") + "'";
        }

        private void rbDept_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxOperator.Enabled = this.rbPersonal.Checked;
            this.comboBoxDept.Enabled = this.rbDept.Checked;
            // This uses the same scheme on the department column: DefaultRowID matches every
            // nonzero department, and any other value matches exactly, with quotes doubled.
            if (this.rbDept.Checked && subject != null && this.comboBoxDept.Value != null)
                if (this.comboBoxDept.Value.ToString() == HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                    this.subject.DataFilter = this.colDeptName + " <> '0' ";
                else
                    this.subject.DataFilter = this.colDeptName + " = '" + this.comboBoxDept.Value.ToString().Replace("'", "''") + "'";
        }

        private void rbSystem_CheckedChanged(object sender, EventArgs e)
        {
            // System entries are those whose operator and department are both '0'. The combos are
            // disabled here by the previously checked button's handler.
            if (this.rbSystem.Checked && subject != null)
                this.subject.DataFilter = this.colOpIDName + " = '0' And " + this.colDeptName + " = '0'";
        }

        private void comboBoxOperator_SelectionChanged(object sender, EventArgs e)
        {
            // A new selection refilters only while personal mode is active; otherwise it takes
            // effect when rbPersonal is next checked.
            if (this.rbPersonal.Checked && subject != null && this.comboBoxOperator.Value != null)
                if (this.comboBoxOperator.Value.ToString() == HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                    this.subject.DataFilter = this.colOpIDName + " <>  '0'";
                else
                    this.subject.DataFilter = this.colOpIDName + " =  '" + this.comboBoxOperator.Value.ToString().Replace("'", "''") + "'";
        }

        private void comboBoxDept_SelectionChanged(object sender, EventArgs e)
        {
            // Department selections refilter only in department mode, using the same DefaultRowID
            // and quoting rules as rbDept_CheckedChanged.
            if (this.rbDept.Checked && subject != null && this.comboBoxDept.Value != null)
                if (this.comboBoxDept.Value.ToString() == HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                    this.subject.DataFilter = this.colDeptName + " <> '0'";
                else
                    this.subject.DataFilter = this.colDeptName + " = '" + this.comboBoxDept.Value.ToString().Replace("'", "''") + "'";
        }

        private void ProvisionFileCommandler_EnabledChanged(bool isEnabled)
        {
            // Changes from a controller whose link is not selected are ignored.
            if (this.lblProvisionFile.IsSelected)
                this.ultraExplorerBarContainerControlFilter.Enabled = isEnabled;
        }

        private void ProvisionMessageCommandler_EnabledChanged(bool isEnabled)
        {
            if (this.lblProvisionMessage.IsSelected)
                this.ultraExplorerBarContainerControlFilter.Enabled = isEnabled;
        }

        private void ProvisionPageCommandler_EnabledChanged(bool isEnabled)
        {
            if (this.lblProvisionPage.IsSelected)
                this.ultraExplorerBarContainerControlFilter.Enabled = isEnabled;
        }
     
    }
}
