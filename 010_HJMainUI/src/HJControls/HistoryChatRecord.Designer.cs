using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
namespace HJMainUI.HJControls
{
    /// <summary>
    /// 历史会话记录查看控件。
    /// </summary>
    partial class HistoryChatRecord
    {
        private System.Windows.Forms.Panel panelMain;
        private HJRichDataGrid dataGridChatHistory;
        private HJDeleteButton btnDelHistory;
        private HJBaseButton btnSaveHistory;
        private HJBaseButton btnViewHistory;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent() 方法中所有设置属性值的语句。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.btnDelHistory = new HJDeleteButton();
            this.btnSaveHistory = new HJBaseButton();
            this.btnViewHistory = new HJBaseButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnDelHistory
            // 
            this.btnDelHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            appearance1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDelHistory.Appearance = appearance1;
            this.btnDelHistory.AwokeInfor = null;
            this.btnDelHistory.ControlContainer = null;
            this.btnDelHistory.DefaultProperty = true;
            this.btnDelHistory.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance2.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnDelHistory.HotTrackAppearance = appearance2;
            this.btnDelHistory.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnDelHistory.IsAwoke = true;
            this.btnDelHistory.Location = new System.Drawing.Point(538, 92);
            this.btnDelHistory.Name = "btnDelHistory";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnDelHistory.PressedAppearance = appearance3;
            this.btnDelHistory.ShowFocusRect = false;
            this.btnDelHistory.Size = new System.Drawing.Size(80, 24);
            this.btnDelHistory.SupportThemes = false;
            this.btnDelHistory.TabIndex = 6;
            this.btnDelHistory.Text = "删除";
            this.btnDelHistory.Click += new System.EventHandler(this.btnDelHistory_Click);
            // 
            // btnSaveHistory
            // 
            this.btnSaveHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            appearance4.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance4.BackColorAlpha =  Infragistics.Win.Alpha.Opaque;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnSaveHistory.Appearance = appearance4;
            this.btnSaveHistory.ControlContainer = null;
            this.btnSaveHistory.DefaultProperty = true;
            this.btnSaveHistory.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance5.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnSaveHistory.HotTrackAppearance = appearance5;
            this.btnSaveHistory.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnSaveHistory.Location = new System.Drawing.Point(538, 60);
            this.btnSaveHistory.Name = "btnSaveHistory";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnSaveHistory.PressedAppearance = appearance6;
            this.btnSaveHistory.ShowFocusRect = false;
            this.btnSaveHistory.Size = new System.Drawing.Size(80, 24);
            this.btnSaveHistory.SupportThemes = false;
            this.btnSaveHistory.TabIndex = 5;
            this.btnSaveHistory.Text = "导出记录";
            this.btnSaveHistory.Click += new System.EventHandler(this.btnSaveHistory_Click);
            // 
            // btnViewHistory
            // 
            this.btnViewHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            appearance7.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnViewHistory.Appearance = appearance7;
            this.btnViewHistory.ControlContainer = null;
            this.btnViewHistory.DefaultProperty = true;
            this.btnViewHistory.FlatMode = true;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance8.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnViewHistory.HotTrackAppearance = appearance8;
            this.btnViewHistory.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnViewHistory.Location = new System.Drawing.Point(538, 28);
            this.btnViewHistory.Name = "btnViewHistory";
            appearance9.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnViewHistory.PressedAppearance = appearance9;
            this.btnViewHistory.ShowFocusRect = false;
            this.btnViewHistory.Size = new System.Drawing.Size(80, 24);
            this.btnViewHistory.SupportThemes = false;
            this.btnViewHistory.TabIndex = 4;
            this.btnViewHistory.Text = "查看内容";
            this.btnViewHistory.Click += new System.EventHandler(this.btnViewHistory_Click);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Location = new System.Drawing.Point(1, 1);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(527, 198);
            this.panelMain.TabIndex = 7;
            // 
            // HistoryChatRecord
            // 
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.btnDelHistory);
            this.Controls.Add(this.btnSaveHistory);
            this.Controls.Add(this.btnViewHistory);
            this.Name = "HistoryChatRecord";
            this.Size = new System.Drawing.Size(624, 200);
            this.ResumeLayout(false);

        }
    }
}
