using System;
namespace HJMainUI.SectionSystemSetting
{
    partial class FrmSysMonitorPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
        private HJCommon.DataAccess.DataSetMonitorPage.MonitorPageRow SelectedPageRow
        {
            get
            {
                return this.dataGridMonitorPage.CurrentRowFromDataView as HJCommon.DataAccess.DataSetMonitorPage.MonitorPageRow;
            }
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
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
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmSysMonitorPage));
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.pnlBottom = new HJMainUI.HJControls.HJPanel();
            this.btnNextStep = new HJMainUI.HJControls.HJBaseButton();
            this.txtPageURL = new HJMainUI.HJControls.HJTextBox();
            this.pnlButtons = new HJMainUI.HJControls.HJPanel();
            this.btnAddSave = new HJMainUI.HJControls.HJAddEditButton();
            this.btnCancel = new HJMainUI.HJControls.HJCancelButton();
            this.btnDelete = new HJMainUI.HJControls.HJDeleteButton();
            this.btnNext = new HJMainUI.HJControls.HJNextButton();
            this.btnPreview = new HJMainUI.HJControls.HJPrivouseButton();
            this.btnLeftAddEdit = new HJMainUI.HJControls.HJAddEditButton();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.txtPageName = new HJMainUI.HJControls.HJTextBox();
            this.pnlTop = new HJMainUI.HJControls.HJPanel();
            this.pnlBottom.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageName)).BeginInit();
            this.SuspendLayout();
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 291);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(789, 10);
            this.hjhSplitButton1.TabIndex = 5;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.pnlBottom.Controls.Add(this.btnNextStep);
            this.pnlBottom.Controls.Add(this.txtPageURL);
            this.pnlBottom.Controls.Add(this.pnlButtons);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnLeftAddEdit);
            this.pnlBottom.Controls.Add(this.hjLabel1);
            this.pnlBottom.Controls.Add(this.hjBottomPanelToolbar1);
            this.pnlBottom.Controls.Add(this.hjLabel2);
            this.pnlBottom.Controls.Add(this.txtPageName);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.pnlBottom.Location = new System.Drawing.Point(0, 301);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(789, 208);
            this.pnlBottom.TabIndex = 4;
            // 
            // btnNextStep
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNextStep.Appearance = appearance1;
            this.btnNextStep.ControlContainer = null;
            this.btnNextStep.DefaultProperty = true;
            this.btnNextStep.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNextStep.HotTrackAppearance = appearance2;
            this.btnNextStep.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnNextStep.Location = new System.Drawing.Point(202, 174);
            this.btnNextStep.Name = "btnNextStep";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNextStep.PressedAppearance = appearance3;
            this.btnNextStep.ShowFocusRect = false;
            this.btnNextStep.Size = new System.Drawing.Size(122, 24);
            this.btnNextStep.SupportThemes = false;
            this.btnNextStep.TabIndex = 12;
            this.btnNextStep.Text = "下一步:监控过滤";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // txtPageURL
            // 
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPageURL.Appearance = appearance4;
            this.txtPageURL.CheckSpecialChar = false;
            this.txtPageURL.ColumnName = null;
            this.txtPageURL.ControlText = "";
            this.txtPageURL.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtPageURL.DefaultProperty = true;
            this.txtPageURL.EmptyErrMessage = "该项不允许为空！";
            this.txtPageURL.IsCheckingEmpty = false;
            this.txtPageURL.Location = new System.Drawing.Point(78, 68);
            this.txtPageURL.MaxLength = 200;
            this.txtPageURL.Name = "txtPageURL";
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPageURL.NullTextAppearance = appearance5;
            this.txtPageURL.Size = new System.Drawing.Size(454, 21);
            this.txtPageURL.TabIndex = 11;
            this.txtPageURL.TextChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.pnlButtons.Controls.Add(this.btnAddSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.pnlButtons.Location = new System.Drawing.Point(682, 44);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(106, 146);
            this.pnlButtons.TabIndex = 10;
            // 
            // btnAddSave
            // 
            this.btnAddSave.AddEdit = true;
            this.btnAddSave.AddText = "添加";
            this.btnAddSave.EditText = "保存修改";
            this.btnAddSave.Location = new System.Drawing.Point(16, 12);
            this.btnAddSave.Name = "btnAddSave";
            this.btnAddSave.Size = new System.Drawing.Size(80, 24);
            this.btnAddSave.TabIndex = 4;
            // 
            // btnCancel
            // 
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance6.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnCancel.Appearance = appearance6;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.FlatMode = true;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.HotTrackAppearance = appearance7;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnCancel.Location = new System.Drawing.Point(16, 44);
            this.btnCancel.Name = "btnCancel";
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.PressedAppearance = appearance8;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // btnDelete
            // 
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance9.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDelete.Appearance = appearance9;
            this.btnDelete.AwokeInfor = null;
            this.btnDelete.ControlContainer = null;
            this.btnDelete.DefaultProperty = true;
            this.btnDelete.FlatMode = true;
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.HotTrackAppearance = appearance10;
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnDelete.IsAwoke = true;
            this.btnDelete.Location = new System.Drawing.Point(16, 76);
            this.btnDelete.Name = "btnDelete";
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.PressedAppearance = appearance11;
            this.btnDelete.ShowFocusRect = false;
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.SupportThemes = false;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            // 
            // btnNext
            // 
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance12.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNext.Appearance = appearance12;
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.btnNext.ControlContainer = null;
            this.btnNext.DefaultProperty = true;
            this.btnNext.FlatMode = true;
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance13.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.HotTrackAppearance = appearance13;
            this.btnNext.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnNext.Location = new System.Drawing.Point(456, 174);
            this.btnNext.Name = "btnNext";
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.PressedAppearance = appearance14;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.Size = new System.Drawing.Size(75, 24);
            this.btnNext.SupportThemes = false;
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一条";
            // 
            // btnPreview
            // 
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance15.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            appearance15.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance15.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnPreview.Appearance = appearance15;
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.btnPreview.ControlContainer = null;
            this.btnPreview.DefaultProperty = true;
            this.btnPreview.FlatMode = true;
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.HotTrackAppearance = appearance16;
            this.btnPreview.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnPreview.Location = new System.Drawing.Point(370, 174);
            this.btnPreview.Name = "btnPreview";
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.PressedAppearance = appearance17;
            this.btnPreview.ShowFocusRect = false;
            this.btnPreview.Size = new System.Drawing.Size(75, 24);
            this.btnPreview.SupportThemes = false;
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "上一条";
            // 
            // btnLeftAddEdit
            // 
            this.btnLeftAddEdit.AddEdit = true;
            this.btnLeftAddEdit.AddText = "注册页面名称";
            this.btnLeftAddEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.btnLeftAddEdit.EditText = "编辑注册页面";
            this.btnLeftAddEdit.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnLeftAddEdit.Location = new System.Drawing.Point(72, 174);
            this.btnLeftAddEdit.Name = "btnLeftAddEdit";
            this.btnLeftAddEdit.Size = new System.Drawing.Size(114, 24);
            this.btnLeftAddEdit.TabIndex = 5;
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "网    址:";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(8, 70);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(64, 16);
            this.hjLabel1.TabIndex = 2;
            this.hjLabel1.Text = "网    址:";
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hjBottomPanelToolbar1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(789, 56);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "页面名称:";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(8, 98);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(64, 16);
            this.hjLabel2.TabIndex = 2;
            this.hjLabel2.Text = "页面名称:";
            // 
            // txtPageName
            // 
            appearance18.BorderColor = System.Drawing.SystemColors.Control;
            appearance18.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPageName.Appearance = appearance18;
            this.txtPageName.CheckSpecialChar = true;
            this.txtPageName.ColumnName = null;
            this.txtPageName.ControlText = "";
            this.txtPageName.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtPageName.DefaultProperty = true;
            this.txtPageName.EmptyErrMessage = "该项不允许为空！";
            this.txtPageName.IsCheckingEmpty = false;
            this.txtPageName.Location = new System.Drawing.Point(78, 96);
            this.txtPageName.MaxLength = 50;
            this.txtPageName.Name = "txtPageName";
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            appearance19.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtPageName.NullTextAppearance = appearance19;
            this.txtPageName.Size = new System.Drawing.Size(454, 21);
            this.txtPageName.TabIndex = 11;
            this.txtPageName.TextChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(789, 291);
            this.pnlTop.TabIndex = 3;
            // 
            // FrmSysMonitorPage
            // 
            this.AddEditButton = this.btnLeftAddEdit;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(789, 509);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.pnlBottom);
            this.DeleteButton = this.btnDelete;
            this.Name = "FrmSysMonitorPage";
            this.NextButton = this.btnNext;
            this.PrivouseButton = this.btnPreview;
            this.RecallButton = this.btnCancel;
            this.RightAddEditButton = this.btnAddSave;
            this.Load += new System.EventHandler(this.FrmSysMonitorPage_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPageURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageName)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private HJMainUI.HJControls.HJHSplitButton hjhSplitButton1;
        private HJMainUI.HJControls.HJPanel pnlTop;
        private HJMainUI.HJControls.HJPanel pnlButtons;
        private HJMainUI.HJControls.HJAddEditButton btnAddSave;
        private HJMainUI.HJControls.HJCancelButton btnCancel;
        private HJMainUI.HJControls.HJDeleteButton btnDelete;
        private HJMainUI.HJControls.HJNextButton btnNext;
        private HJMainUI.HJControls.HJPrivouseButton btnPreview;
        private HJMainUI.HJControls.HJAddEditButton btnLeftAddEdit;
        private HJMainUI.HJControls.HJLabel hjLabel1;
        private HJMainUI.HJControls.HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJMainUI.HJControls.HJLabel hjLabel2;
        private HJMainUI.HJControls.HJPanel pnlBottom;
        private HJMainUI.HJControls.HJTextBox txtPageURL;
        private HJMainUI.HJControls.HJTextBox txtPageName;

        private HJMainUI.HJControls.HJBaseButton btnNextStep;
        private bool nextUpStep = false;

        /// <summary>
        /// 监控信息表格
        /// </summary>
        private HJMainUI.HJControls.HJRichDataGrid dataGridMonitorPage;

        /// <summary>
        /// 系统设置节容器
        /// </summary>
        private SystemSettingSubject subject;
    }
}
