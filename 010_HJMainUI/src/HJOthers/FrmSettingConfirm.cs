/*
 * Shows a setup-reminder dialog whose links jump to the system-setting pages, the system-setting
 * section of the main explorer bar, or a quick-experience web page. Each link handler closes the
 * form after navigating. The constructor reads the current user's personal-settings row and loads
 * the inverse of AutoShowHelp into the checkbox. Every close path runs the Closing handler, which
 * writes the checkbox back to that row and saves the local settings.
 */
using System;

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using HJMainUI.Pattens;
using HJMainUI.HJControls;

namespace HJMainUI.HJOthers
{
    /// <summary>
    /// FrmSettingConfirm 的摘要说明。
    /// </summary>
    public class FrmSettingConfirm : HJCommon.HJFormbase
    {
        private HJMainUI.HJControls.HJBaseButton buttonClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel linkLabelClass;
        private System.Windows.Forms.LinkLabel linkLabelCustomer;
        private System.Windows.Forms.LinkLabel linkLabelWatch;
        private System.Windows.Forms.LinkLabel linkLabelManage;
        private System.Windows.Forms.CheckBox checkBoxSubmit;
        /// <summary>
        /// The current user's personal-settings row; when it is null, the checkbox is neither
        /// loaded nor saved.
        /// </summary>
        private HJCommon.DataAccess.DataSetPersonalSettings.PersonalNormalRow normalRow;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel linkLabelQuickHelp;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmSettingConfirm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // The row is looked up by the session user's id, so each user keeps a separate
            // AutoShowHelp flag.
            normalRow = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJSession.Instance.Credential.UserId);
            if (normalRow != null)
                checkBoxSubmit.Checked = !normalRow.AutoShowHelp;
            // The box is hidden, so its state stays as loaded and closing writes the same
            // AutoShowHelp value back.
            checkBoxSubmit.Visible = false;
        }
        private void linkLabelManage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Selecting by key does nothing when the system-setting section is already active; the
            // dialog closes either way.
            MainUIManageCenter.Instance.MainForm.MainExplorerBar.SelectSection("OutlookSystemSetting");
            Close();
        }

        /// <summary>
        /// Shows the system-setting group first and then runs the named link inside it, so the link
        /// is executed within an already visible group.
        /// </summary>
        private void MenuItemChange(string name)
        {
            CommonMenuManager commonMenuManager = new CommonMenuManager();
            commonMenuManager.ShowGroup("OutlookSystemSetting");
            commonMenuManager.ExecuteLinkLabel(name);
            // Close raises Closing, which persists the settings row.
            Close();
        }
        private void linkLabelClass_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The passed name is what ExecuteLinkLabel looks up, not the link label's own text.
            MenuItemChange("类别设置");
        }

        private void linkLabelCustomer_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            MenuItemChange("客服设置");
        }

        private void linkLabelWatch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            MenuItemChange("页面名称");
        }

        /// <summary>
        /// Runs on every close, whether from a link handler or the close button.
        /// </summary>
        private void FrmSettingConfirm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (normalRow != null)
            {
                normalRow.AutoShowHelp = !checkBoxSubmit.Checked;
                DataAccessHelper.Instance.AccessCenter.SaveLocalPersonalSettings();
            }
        }

        private void linkLabelQuickHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The target is the configured quick-experience base URL with the session's company id
            // appended directly to it.
            Process.Start("iexplore.exe", HJSystemParams.SystemParams.Instance.SQuickXPurl + HJSession.Instance.Credential.CompanyId);
            Close();
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Only the link labels and the form's Closing event get handlers here. The manage link's
        /// LinkArea of 11 and 4 covers just the four characters after the space, and the quick-help
        /// link shares its position (36,179) with the empty label6.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.linkLabelClass = new System.Windows.Forms.LinkLabel();
            this.linkLabelCustomer = new System.Windows.Forms.LinkLabel();
            this.linkLabelWatch = new System.Windows.Forms.LinkLabel();
            this.linkLabelManage = new System.Windows.Forms.LinkLabel();
            this.checkBoxSubmit = new System.Windows.Forms.CheckBox();
            this.buttonClose = new HJMainUI.HJControls.HJBaseButton();
            this.label6 = new System.Windows.Forms.Label();
            this.linkLabelQuickHelp = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(332, 46);
            this.label1.TabIndex = 0;
            this.label1.Text = "为了您能更好地使用网站伴侣，建议您在使用前先\r\n\r\n进行初始化设置：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(125, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(125, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(125, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "3";
            // 
            // linkLabelClass
            // 
            this.linkLabelClass.Location = new System.Drawing.Point(136, 74);
            this.linkLabelClass.Name = "linkLabelClass";
            this.linkLabelClass.Size = new System.Drawing.Size(96, 17);
            this.linkLabelClass.TabIndex = 4;
            this.linkLabelClass.TabStop = true;
            this.linkLabelClass.Text = "类别设置";
            this.linkLabelClass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClass_LinkClicked);
            // 
            // linkLabelCustomer
            // 
            this.linkLabelCustomer.Location = new System.Drawing.Point(136, 97);
            this.linkLabelCustomer.Name = "linkLabelCustomer";
            this.linkLabelCustomer.Size = new System.Drawing.Size(96, 17);
            this.linkLabelCustomer.TabIndex = 5;
            this.linkLabelCustomer.TabStop = true;
            this.linkLabelCustomer.Text = "客服设置";
            this.linkLabelCustomer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCustomer_LinkClicked);
            // 
            // linkLabelWatch
            // 
            this.linkLabelWatch.Location = new System.Drawing.Point(136, 122);
            this.linkLabelWatch.Name = "linkLabelWatch";
            this.linkLabelWatch.Size = new System.Drawing.Size(96, 17);
            this.linkLabelWatch.TabIndex = 6;
            this.linkLabelWatch.TabStop = true;
            this.linkLabelWatch.Text = "监控设置";
            this.linkLabelWatch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWatch_LinkClicked);
            // 
            // linkLabelManage
            // 
            this.linkLabelManage.LinkArea = new System.Windows.Forms.LinkArea(11, 4);
            this.linkLabelManage.Location = new System.Drawing.Point(36, 155);
            this.linkLabelManage.Name = "linkLabelManage";
            this.linkLabelManage.Size = new System.Drawing.Size(296, 17);
            this.linkLabelManage.TabIndex = 8;
            this.linkLabelManage.TabStop = true;
            this.linkLabelManage.Text = "以上设置，日后均可在 系统管理 中重新设置。";
            this.linkLabelManage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelManage_LinkClicked);
            // 
            // checkBoxSubmit
            // 
            this.checkBoxSubmit.Location = new System.Drawing.Point(12, 211);
            this.checkBoxSubmit.Name = "checkBoxSubmit";
            this.checkBoxSubmit.Size = new System.Drawing.Size(220, 21);
            this.checkBoxSubmit.TabIndex = 9;
            this.checkBoxSubmit.Text = "我知道了，下次不用提醒";
            // 
            // buttonClose
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonClose.Appearance = appearance1;
            this.buttonClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.buttonClose.ControlContainer = null;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.DefaultProperty = true;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            this.buttonClose.HotTrackAppearance = appearance3;
            this.buttonClose.Location = new System.Drawing.Point(265, 207);
            this.buttonClose.Name = "buttonClose";
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            this.buttonClose.PressedAppearance = appearance4;
            this.buttonClose.ShowFocusRect = false;
            this.buttonClose.Size = new System.Drawing.Size(61, 23);
            this.buttonClose.SupportThemes = false;
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "关 闭";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 179);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 17);
            this.label6.TabIndex = 7;
            // 
            // linkLabelQuickHelp
            // 
            this.linkLabelQuickHelp.LinkArea = new System.Windows.Forms.LinkArea(4, 11);
            this.linkLabelQuickHelp.Location = new System.Drawing.Point(36, 179);
            this.linkLabelQuickHelp.Name = "linkLabelQuickHelp";
            this.linkLabelQuickHelp.Size = new System.Drawing.Size(276, 17);
            this.linkLabelQuickHelp.TabIndex = 6;
            this.linkLabelQuickHelp.TabStop = true;
            this.linkLabelQuickHelp.Text = "马上进入快速体验通道!";
            this.linkLabelQuickHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQuickHelp_LinkClicked);
            // 
            // FrmSettingConfirm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(352, 253);
            this.Controls.Add(buttonClose);
            this.Controls.Add(this.checkBoxSubmit);
            this.Controls.Add(this.linkLabelManage);
            this.Controls.Add(this.linkLabelQuickHelp);
			this.Controls.Add(this.linkLabelWatch);
			this.Controls.Add(this.linkLabelCustomer);
			this.Controls.Add(this.linkLabelClass);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSettingConfirm";
			this.Text = "设置提醒";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmSettingConfirm_Closing);
			this.ResumeLayout(false);

		}
	    #endregion

	}
}
