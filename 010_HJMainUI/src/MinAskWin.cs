/*
 * Asks how the main window should minimize and returns the answer as a code string. The caller
 * passes its current code by reference, which only preselects a radio button before it is cleared,
 * and reads MinWith once the dialog returns. OK can also write the choice into the current user's
 * personal settings row and save it.
 */
namespace HJMainUI
{
    using HJCommon;
    using HJCommon.DataAccess;
    using HJCommon.Helper;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 最小化方式询问窗口：客服还没有选过最小化方式（PersonalNormal.ReduceType 为空）时，
    /// HJMainForm.changeMinType 显示它。"0" 任务栏，"1" 托盘，"2" 两者都有（与 FrmPersonalNormal 相同）。
    /// 构造时传入的值作为默认选择，并被置为空：结果由 MinWith 给出。勾选"不再询问"时保存到常规设置。
    /// </summary>
    public class MinAskWin : HJCommon.HJFormbase
    {
        private System.Windows.Forms.Label labelAsk;
        private HJMainUI.HJControls.HJRadioButton rbTaskBar;
        private HJMainUI.HJControls.HJRadioButton rbSystemPlate;
        private HJMainUI.HJControls.HJRadioButton rbReduceBoth;
        private HJMainUI.HJControls.HJCheckBox checkBoxNoAsk;
        private HJMainUI.HJControls.HJBaseButton buttonOK;

        /// <summary>
        /// Any value other than "0" or "1", including null or "2", preselects the taskbar-and-tray
        /// option.
        /// </summary>
        public MinAskWin(ref string minFlag)
        {
            InitializeComponent();
            if (minFlag == "0")
                this.rbTaskBar.Checked = true;
            else if (minFlag == "1")
                this.rbSystemPlate.Checked = true;
            else
                this.rbReduceBoth.Checked = true;
            minFlag = "";
        }

        /// <summary>
        /// 选择的最小化方式
        /// </summary>
        public string MinWith
        {
            // The three radio buttons are exclusive, so the checks run top to bottom; when neither
            // of the first two is checked the answer is "2".
            get
            {
                if (this.rbTaskBar.Checked)
                    return "0";
                if (this.rbSystemPlate.Checked)
                    return "1";
                return "2";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.checkBoxNoAsk.Checked)
            {
                DataSetPersonalSettings.PersonalNormalRow normalRow = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJSession.Instance.Credential.UserId);
                // With no settings row for the current user nothing is saved, but the dialog still
                // closes with OK.
                if (normalRow != null)
                {
                    normalRow.ReduceType = this.MinWith;
                    DataAccessHelper.Instance.AccessCenter.SaveLocalPersonalSettings();
                }
            }
            // Setting DialogResult closes the modal dialog; MinWith can still be read afterward.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.labelAsk = new System.Windows.Forms.Label();
            this.rbTaskBar = new HJMainUI.HJControls.HJRadioButton();
            this.rbSystemPlate = new HJMainUI.HJControls.HJRadioButton();
            this.rbReduceBoth = new HJMainUI.HJControls.HJRadioButton();
            this.checkBoxNoAsk = new HJMainUI.HJControls.HJCheckBox();
            this.buttonOK = new HJMainUI.HJControls.HJBaseButton();
            this.SuspendLayout();
            // 
            // labelAsk
            // 
            this.labelAsk.Location = new System.Drawing.Point(16, 14);
            this.labelAsk.Name = "labelAsk";
            this.labelAsk.Size = new System.Drawing.Size(250, 18);
            this.labelAsk.Text = "最小化时窗口显示在：";
            // 
            // rbTaskBar
            // 
            this.rbTaskBar.Location = new System.Drawing.Point(30, 38);
            this.rbTaskBar.Name = "rbTaskBar";
            this.rbTaskBar.Size = new System.Drawing.Size(200, 20);
            this.rbTaskBar.Text = "任务栏";
            // 
            // rbSystemPlate
            // 
            this.rbSystemPlate.Location = new System.Drawing.Point(30, 62);
            this.rbSystemPlate.Name = "rbSystemPlate";
            this.rbSystemPlate.Size = new System.Drawing.Size(200, 20);
            this.rbSystemPlate.Text = "系统托盘";
            // 
            // rbReduceBoth
            // 
            this.rbReduceBoth.Location = new System.Drawing.Point(30, 86);
            this.rbReduceBoth.Name = "rbReduceBoth";
            this.rbReduceBoth.Size = new System.Drawing.Size(200, 20);
            this.rbReduceBoth.Text = "任务栏和系统托盘";
            // 
            // checkBoxNoAsk
            // 
            this.checkBoxNoAsk.Location = new System.Drawing.Point(16, 116);
            this.checkBoxNoAsk.Name = "checkBoxNoAsk";
            this.checkBoxNoAsk.Size = new System.Drawing.Size(200, 20);
            this.checkBoxNoAsk.Text = "以后不再询问";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(190, 144);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // MinAskWin
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(280, 180);
            this.Controls.Add(this.labelAsk);
            this.Controls.Add(this.rbTaskBar);
            this.Controls.Add(this.rbSystemPlate);
            this.Controls.Add(this.rbReduceBoth);
            this.Controls.Add(this.checkBoxNoAsk);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MinAskWin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "最小化方式";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
