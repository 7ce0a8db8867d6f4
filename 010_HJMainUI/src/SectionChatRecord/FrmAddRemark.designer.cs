namespace HJMainUI.SectionChatRecord
{
    partial class FrmAddRemark
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmAddRemark()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtRemark = new HJMainUI.HJControls.HJTextBox();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.btnOk = new HJMainUI.HJControls.HJBaseButton();
            this.btnCancel = new HJMainUI.HJControls.HJBaseButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark)).BeginInit();
            this.SuspendLayout();
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            this.txtRemark.Appearance.BorderColor = System.Drawing.SystemColors.Control;
            this.txtRemark.Appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRemark.CheckSpecialChar = true;
            this.txtRemark.ColumnName = null;
            this.txtRemark.ControlText = "";
            this.txtRemark.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtRemark.DefaultProperty = true;
            this.txtRemark.EmptyErrMessage = "该项不允许为空！";
            this.txtRemark.IsCheckingEmpty = false;
            this.txtRemark.Location = new System.Drawing.Point(12, 34);
            this.txtRemark.MaxLength = 200;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.NullTextAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.txtRemark.NullTextAppearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRemark.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemark.Size = new System.Drawing.Size(320, 118);
            this.txtRemark.TabIndex = 0;
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "备注内容";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(12, 12);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(54, 16);
            this.hjLabel1.TabIndex = 1;
            this.hjLabel1.Text = "备注内容";
            // 
            // btnOk
            // 
            this.btnOk.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnOk.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            this.btnOk.Appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            this.btnOk.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.btnOk.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnOk.Appearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnOk.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnOk.ControlContainer = null;
            this.btnOk.DefaultProperty = true;
            this.btnOk.FlatMode = true;
            this.btnOk.HotTrackAppearance.BackColor = System.Drawing.Color.White;
            this.btnOk.HotTrackAppearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnOk.HotTrackAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnOk.HotTrackAppearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnOk.Location = new System.Drawing.Point(174, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.PressedAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnOk.PressedAppearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnOk.ShowFocusRect = false;
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.SupportThemes = false;
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确  定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.btnCancel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            this.btnCancel.Appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            this.btnCancel.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.btnCancel.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.Appearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatMode = true;
            this.btnCancel.HotTrackAppearance.BackColor = System.Drawing.Color.White;
            this.btnCancel.HotTrackAppearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.HotTrackAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.HotTrackAppearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnCancel.Location = new System.Drawing.Point(256, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.PressedAppearance.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取  消";
            // 
            // FrmAddRemark
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(346, 194);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.hjLabel1);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddRemark";
            this.Text = "对话记录备注";
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HJMainUI.HJControls.HJTextBox txtRemark;
        private HJMainUI.HJControls.HJLabel hjLabel1;
        private HJMainUI.HJControls.HJBaseButton btnOk;
        private HJMainUI.HJControls.HJBaseButton btnCancel;
    }
}
