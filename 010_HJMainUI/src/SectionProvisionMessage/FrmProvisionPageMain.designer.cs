using System;
using System.Data;
using System.Windows.Forms;
using HJMainUI.HJOutLook;
using HJMainUI.HJControls;
using HJMainUI.HJControls.HJUserRoleControl;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJMainUI.SectionProvisionMessage
{
    public class FrmProvisionPageMain : OutLookViewbase
    {
        private HJMainUI.HJControls.HJPanel pnlBottom;
        private HJMainUI.HJControls.HJHSplitButton hjhSplitButton1;
        private HJMainUI.HJControls.HJPanel pnlTop;
        private HJMainUI.HJControls.HJBottomPanelToolbar hjBottomPanelToolbar1;
        private HJMainUI.HJControls.HJLabel hjLabel1;
        private HJMainUI.HJControls.HJLabel hjLabel2;
        private HJMainUI.HJControls.HJCheckBox cbStatus;
        private HJMainUI.HJControls.HJGroupBox hjGroupBox1;
        private HJMainUI.HJControls.HJRadioButton rbDept;
        private HJMainUI.HJControls.HJRadioButton rbPersonal;
        private HJMainUI.HJControls.HJRadioButton rbSystem;
        private HJMainUI.HJControls.HJUserRoleControl.HJOpDepartCombox comBoxDept;
        private HJMainUI.HJControls.HJGroupBox hjGroupBox2;
        private HJMainUI.HJControls.HJShortcutTextBox txtShortCut;
        private HJMainUI.HJControls.HJLabel hjLabel3;
        private HJMainUI.HJControls.HJPanel pnlButtons;
        private HJMainUI.HJControls.HJDeleteButton btnDelete;
        private HJMainUI.HJControls.HJNextButton btnNext;
        private HJMainUI.HJControls.HJPrivouseButton btnPreview;
        private HJMainUI.HJControls.HJCancelButton btnCancel;
        private HJMainUI.HJControls.HJTextBox txtUrl;
        private HJMainUI.HJControls.HJTextBox txtContent;
        private HJMainUI.HJControls.HJLabel hjLabel4;
        private HJMainUI.HJControls.HJLabel hjLabel5;
        private HJMainUI.HJControls.HJRichDataGrid dataGridPage;
        private HJMainUI.HJControls.HJAddEditButton btnAddSave;
        private HJMainUI.HJControls.HJAddEditButton btnLeftAddEdit;
        private HJCommon.DataAccess.DataSetShortcut.ShortcutRow selectedShortcutRow;
        private ProvisionSubject subject;

        #region #region Windows Form Designer generated code
        private string defaultFilter = "";
        private string defaultSort = "";
        private DataView dvSource = null;

        public FrmProvisionPageMain()
		{
			//该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();

            Caption = ResourceHelper.Instance.GetString("SMainUIProvisionWebPageSection");

            defaultFilter = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.MsgTypeColumn.ColumnName + " = '" + "1" + "'";
            defaultSort = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.ModifyDateColumn.ColumnName + " DESC ";

            dvSource = new DataView(DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage);
            dvSource.RowFilter = defaultFilter;
            dvSource.Sort = defaultSort;

            dataGridPage = new HJRichDataGrid();
            dataGridPage.TableName = "ProvisionPage";
            dataGridPage.Create();
            dataGridPage.DataSource = dvSource;

            pnlTop.Controls.Add(dataGridPage);
            dataGridPage.Dock = DockStyle.Fill;

            DataGrid = dataGridPage;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components = null;
        #endregion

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
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmProvisionPageMain));
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            this.pnlTop = new HJMainUI.HJControls.HJPanel();
            this.pnlBottom = new HJMainUI.HJControls.HJPanel();
            this.txtUrl = new HJMainUI.HJControls.HJTextBox();
            this.pnlButtons = new HJMainUI.HJControls.HJPanel();
            this.btnAddSave = new HJMainUI.HJControls.HJAddEditButton();
            this.btnCancel = new HJMainUI.HJControls.HJCancelButton();
            this.btnDelete = new HJMainUI.HJControls.HJDeleteButton();
            this.hjGroupBox2 = new HJMainUI.HJControls.HJGroupBox();
            this.hjLabel4 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel5 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel3 = new HJMainUI.HJControls.HJLabel();
            this.txtShortCut = new HJMainUI.HJControls.HJShortcutTextBox();
            this.hjGroupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.comBoxDept = new HJMainUI.HJControls.HJUserRoleControl.HJOpDepartCombox();
            this.rbDept = new HJMainUI.HJControls.HJRadioButton();
            this.rbPersonal = new HJMainUI.HJControls.HJRadioButton();
            this.rbSystem = new HJMainUI.HJControls.HJRadioButton();
            this.btnNext = new HJMainUI.HJControls.HJNextButton();
            this.btnPreview = new HJMainUI.HJControls.HJPrivouseButton();
            this.btnLeftAddEdit = new HJMainUI.HJControls.HJAddEditButton();
            this.cbStatus = new HJMainUI.HJControls.HJCheckBox();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjBottomPanelToolbar1 = new HJMainUI.HJControls.HJBottomPanelToolbar();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.txtContent = new HJMainUI.HJControls.HJTextBox();
            this.hjhSplitButton1 = new HJMainUI.HJControls.HJHSplitButton();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox2)).BeginInit();
            this.hjGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtShortCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).BeginInit();
            this.hjGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(789, 292);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.txtUrl);
            this.pnlBottom.Controls.Add(this.pnlButtons);
            this.pnlBottom.Controls.Add(this.hjGroupBox2);
            this.pnlBottom.Controls.Add(this.hjGroupBox1);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnPreview);
            this.pnlBottom.Controls.Add(this.btnLeftAddEdit);
            this.pnlBottom.Controls.Add(this.cbStatus);
            this.pnlBottom.Controls.Add(this.hjLabel1);
            this.pnlBottom.Controls.Add(this.hjBottomPanelToolbar1);
            this.pnlBottom.Controls.Add(this.hjLabel2);
            this.pnlBottom.Controls.Add(this.txtContent);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 302);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(789, 232);
            this.pnlBottom.TabIndex = 1;
            // 
            // txtUrl
            // 
            this.txtUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtUrl.Appearance = appearance1;
            this.txtUrl.CheckSpecialChar = false;
            this.txtUrl.ColumnName = null;
            this.txtUrl.ControlText = "";
            this.txtUrl.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtUrl.DefaultProperty = true;
            this.txtUrl.EmptyErrMessage = "该项不允许为空！";
            this.txtUrl.IsCheckingEmpty = false;
            this.txtUrl.Location = new System.Drawing.Point(72, 64);
            this.txtUrl.MaxLength = 500;
            this.txtUrl.Name = "txtUrl";
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtUrl.NullTextAppearance = appearance2;
            this.txtUrl.Size = new System.Drawing.Size(354, 21);
            this.txtUrl.TabIndex = 11;
            this.txtUrl.TextChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.Controls.Add(this.btnAddSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Location = new System.Drawing.Point(694, 52);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(94, 146);
            this.pnlButtons.TabIndex = 10;
            // 
            // btnAddSave
            // 
            this.btnAddSave.AddEdit = true;
            this.btnAddSave.AddText = "添加";
            this.btnAddSave.EditText = "保存修改";
            this.btnAddSave.Location = new System.Drawing.Point(8, 12);
            this.btnAddSave.Name = "btnAddSave";
            this.btnAddSave.Size = new System.Drawing.Size(80, 24);
            this.btnAddSave.TabIndex = 4;
            // 
            // btnCancel
            // 
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance3.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnCancel.Appearance = appearance3;
            this.btnCancel.ControlContainer = null;
            this.btnCancel.DefaultProperty = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatMode = true;
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.HotTrackAppearance = appearance4;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnCancel.Location = new System.Drawing.Point(8, 42);
            this.btnCancel.Name = "btnCancel";
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnCancel.PressedAppearance = appearance5;
            this.btnCancel.ShowFocusRect = false;
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.SupportThemes = false;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // btnDelete
            // 
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance6.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDelete.Appearance = appearance6;
            this.btnDelete.AwokeInfor = null;
            this.btnDelete.ControlContainer = null;
            this.btnDelete.DefaultProperty = true;
            this.btnDelete.FlatMode = true;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.HotTrackAppearance = appearance7;
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnDelete.IsAwoke = true;
            this.btnDelete.Location = new System.Drawing.Point(8, 74);
            this.btnDelete.Name = "btnDelete";
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnDelete.PressedAppearance = appearance8;
            this.btnDelete.ShowFocusRect = false;
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.SupportThemes = false;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            // 
            // hjGroupBox2
            // 
            this.hjGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.BorderColor = System.Drawing.SystemColors.Control;
            appearance9.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox2.Appearance = appearance9;
            this.hjGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Solid;
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.BackColor2 = System.Drawing.Color.Transparent;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.BorderColor = System.Drawing.SystemColors.Control;
            appearance10.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox2.ContentAreaAppearance = appearance10;
            this.hjGroupBox2.Controls.Add(this.hjLabel4);
            this.hjGroupBox2.Controls.Add(this.hjLabel5);
            this.hjGroupBox2.Controls.Add(this.hjLabel3);
            this.hjGroupBox2.Controls.Add(this.txtShortCut);
            this.hjGroupBox2.DefaultProperty = true;
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BackColor2 = System.Drawing.Color.Transparent;
            this.hjGroupBox2.HeaderAppearance = appearance11;
            this.hjGroupBox2.Location = new System.Drawing.Point(432, 128);
            this.hjGroupBox2.Name = "hjGroupBox2";
            this.hjGroupBox2.Size = new System.Drawing.Size(260, 102);
            this.hjGroupBox2.SupportThemes = false;
            this.hjGroupBox2.TabIndex = 9;
            this.hjGroupBox2.Text = "快捷键设置";
            // 
            // hjLabel4
            // 
            this.hjLabel4.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel4.ColumnName = null;
            this.hjLabel4.ControlText = "切换到英文输入法后，方可设置  ";
            this.hjLabel4.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel4.DefaultProperty = true;
            this.hjLabel4.Location = new System.Drawing.Point(8, 62);
            this.hjLabel4.Name = "hjLabel4";
            this.hjLabel4.Size = new System.Drawing.Size(204, 14);
            this.hjLabel4.TabIndex = 3;
            this.hjLabel4.Text = "切换到英文输入法后，方可设置  ";
            // 
            // hjLabel5
            // 
            this.hjLabel5.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel5.ColumnName = null;
            this.hjLabel5.ControlText = "快捷键设置是不支持小键盘,英文字符.";
            this.hjLabel5.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel5.DefaultProperty = true;
            this.hjLabel5.Location = new System.Drawing.Point(8, 80);
            this.hjLabel5.Name = "hjLabel5";
            this.hjLabel5.Size = new System.Drawing.Size(248, 14);
            this.hjLabel5.TabIndex = 2;
            this.hjLabel5.Text = "快捷键设置是不支持小键盘,英文字符.";
            // 
            // hjLabel3
            // 
            this.hjLabel3.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel3.ColumnName = null;
            this.hjLabel3.ControlText = "例:Ctrl + Alt + 或 Ctrl + [1-9]";
            this.hjLabel3.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel3.DefaultProperty = true;
            this.hjLabel3.Location = new System.Drawing.Point(10, 44);
            this.hjLabel3.Name = "hjLabel3";
            this.hjLabel3.Size = new System.Drawing.Size(210, 14);
            this.hjLabel3.TabIndex = 1;
            this.hjLabel3.Text = "例:Ctrl + Alt + 或 Ctrl + [1-9]";
            // 
            // txtShortCut
            // 
            appearance12.BorderColor = System.Drawing.SystemColors.Control;
            appearance12.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtShortCut.Appearance = appearance12;
            this.txtShortCut.CheckSpecialChar = false;
            this.txtShortCut.ColumnName = null;
            this.txtShortCut.ControlText = "";
            this.txtShortCut.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtShortCut.DefaultProperty = true;
            this.txtShortCut.EmptyErrMessage = "该项不允许为空！";
            this.txtShortCut.IsCheckingEmpty = false;
            this.txtShortCut.Location = new System.Drawing.Point(10, 20);
            this.txtShortCut.Name = "txtShortCut";
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtShortCut.NullTextAppearance = appearance13;
            this.txtShortCut.Size = new System.Drawing.Size(176, 21);
            this.txtShortCut.TabIndex = 0;
            this.txtShortCut.TextChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjGroupBox1
            // 
            this.hjGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            appearance14.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.Appearance = appearance14;
            this.hjGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Solid;
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BackColor2 = System.Drawing.Color.Transparent;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.SystemColors.Control;
            appearance15.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjGroupBox1.ContentAreaAppearance = appearance15;
            this.hjGroupBox1.Controls.Add(this.comBoxDept);
            this.hjGroupBox1.Controls.Add(this.rbDept);
            this.hjGroupBox1.Controls.Add(this.rbPersonal);
            this.hjGroupBox1.Controls.Add(this.rbSystem);
            this.hjGroupBox1.DefaultProperty = true;
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BackColor2 = System.Drawing.Color.Transparent;
            this.hjGroupBox1.HeaderAppearance = appearance16;
            this.hjGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOnBorder;
            this.hjGroupBox1.Location = new System.Drawing.Point(432, 46);
            this.hjGroupBox1.Name = "hjGroupBox1";
            this.hjGroupBox1.Size = new System.Drawing.Size(260, 78);
            this.hjGroupBox1.SupportThemes = false;
            this.hjGroupBox1.TabIndex = 8;
            this.hjGroupBox1.Text = "消息类型";
            // 
            // comBoxDept
            // 
            appearance17.BackColor = System.Drawing.Color.White;
            appearance17.BorderColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comBoxDept.Appearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Control;
            appearance18.BackColor2 = System.Drawing.SystemColors.Control;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comBoxDept.ButtonAppearance = appearance18;
            this.comBoxDept.ColumnName = null;
            this.comBoxDept.ControlText = "";
            this.comBoxDept.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comBoxDept.DefaultProperty = true;
            this.comBoxDept.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance19.BackColor = System.Drawing.Color.White;
            appearance19.BackColor2 = System.Drawing.Color.White;
            this.comBoxDept.ItemAppearance = appearance19;
            this.comBoxDept.Location = new System.Drawing.Point(98, 36);
            this.comBoxDept.Name = "comBoxDept";
            this.comBoxDept.Size = new System.Drawing.Size(96, 21);
            this.comBoxDept.TabIndex = 1;
            this.comBoxDept.ValueChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // rbDept
            // 
            this.rbDept.BackColor = System.Drawing.Color.Transparent;
            this.rbDept.CheckedValue = "true";
            this.rbDept.ColumnName = null;
            this.rbDept.ControlText = "false";
            this.rbDept.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbDept.Location = new System.Drawing.Point(16, 38);
            this.rbDept.Name = "rbDept";
            this.rbDept.Size = new System.Drawing.Size(80, 18);
            this.rbDept.TabIndex = 0;
            this.rbDept.Text = "类别预存";
            this.rbDept.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // rbPersonal
            // 
            this.rbPersonal.BackColor = System.Drawing.Color.Transparent;
            this.rbPersonal.Checked = true;
            this.rbPersonal.CheckedValue = "true";
            this.rbPersonal.ColumnName = null;
            this.rbPersonal.ControlText = "true";
            this.rbPersonal.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbPersonal.Location = new System.Drawing.Point(16, 18);
            this.rbPersonal.Name = "rbPersonal";
            this.rbPersonal.Size = new System.Drawing.Size(80, 18);
            this.rbPersonal.TabIndex = 0;
            this.rbPersonal.TabStop = true;
            this.rbPersonal.Text = "个人预存";
            this.rbPersonal.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // rbSystem
            // 
            this.rbSystem.BackColor = System.Drawing.Color.Transparent;
            this.rbSystem.CheckedValue = "true";
            this.rbSystem.ColumnName = null;
            this.rbSystem.ControlText = "false";
            this.rbSystem.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbSystem.Location = new System.Drawing.Point(16, 58);
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Size = new System.Drawing.Size(80, 18);
            this.rbSystem.TabIndex = 0;
            this.rbSystem.Text = "系统预存";
            this.rbSystem.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // btnNext
            // 
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance20.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance20.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            appearance20.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance20.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance20.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnNext.Appearance = appearance20;
            this.btnNext.ControlContainer = null;
            this.btnNext.DefaultProperty = true;
            this.btnNext.FlatMode = true;
            appearance21.BackColor = System.Drawing.Color.White;
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance21.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.HotTrackAppearance = appearance21;
            this.btnNext.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnNext.Location = new System.Drawing.Point(292, 182);
            this.btnNext.Name = "btnNext";
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance22.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnNext.PressedAppearance = appearance22;
            this.btnNext.ShowFocusRect = false;
            this.btnNext.Size = new System.Drawing.Size(75, 24);
            this.btnNext.SupportThemes = false;
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一条";
            // 
            // btnPreview
            // 
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance23.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance23.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance23.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            appearance23.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance23.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance23.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnPreview.Appearance = appearance23;
            this.btnPreview.ControlContainer = null;
            this.btnPreview.DefaultProperty = true;
            this.btnPreview.FlatMode = true;
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance24.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.HotTrackAppearance = appearance24;
            this.btnPreview.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnPreview.Location = new System.Drawing.Point(206, 182);
            this.btnPreview.Name = "btnPreview";
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance25.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.btnPreview.PressedAppearance = appearance25;
            this.btnPreview.ShowFocusRect = false;
            this.btnPreview.Size = new System.Drawing.Size(75, 24);
            this.btnPreview.SupportThemes = false;
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "上一条";
            // 
            // btnLeftAddEdit
            // 
            this.btnLeftAddEdit.AddEdit = true;
            this.btnLeftAddEdit.AddText = "添加预存网页";
            this.btnLeftAddEdit.EditText = "编辑预存网页";
            this.btnLeftAddEdit.Location = new System.Drawing.Point(72, 182);
            this.btnLeftAddEdit.Name = "btnLeftAddEdit";
            this.btnLeftAddEdit.Size = new System.Drawing.Size(114, 24);
            this.btnLeftAddEdit.TabIndex = 5;
            // 
            // cbStatus
            // 
            this.cbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStatus.BackColor = System.Drawing.Color.Transparent;
            this.cbStatus.CheckedValue = "";
            this.cbStatus.ColumnName = null;
            this.cbStatus.ControlText = "false";
            this.cbStatus.DataType = HJMainUI.HJControls.HJDataType.String;
            this.cbStatus.DefaultProperty = true;
            this.cbStatus.Location = new System.Drawing.Point(74, 128);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(352, 24);
            this.cbStatus.TabIndex = 4;
            this.cbStatus.Text = "暂存为草稿，不在预存网页中显示";
            this.cbStatus.CheckedChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "网    址:";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(8, 64);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(64, 16);
            this.hjLabel1.TabIndex = 2;
            this.hjLabel1.Text = "网    址:";
            // 
            // hjBottomPanelToolbar1
            // 
            this.hjBottomPanelToolbar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjBottomPanelToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.hjBottomPanelToolbar1.Location = new System.Drawing.Point(0, 0);
            this.hjBottomPanelToolbar1.Name = "hjBottomPanelToolbar1";
            this.hjBottomPanelToolbar1.Size = new System.Drawing.Size(789, 46);
            this.hjBottomPanelToolbar1.TabIndex = 0;
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "网页标题:";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(8, 96);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(64, 16);
            this.hjLabel2.TabIndex = 2;
            this.hjLabel2.Text = "网页标题:";
            // 
            // txtContent
            // 
            this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance26.BorderColor = System.Drawing.SystemColors.Control;
            appearance26.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtContent.Appearance = appearance26;
            this.txtContent.CheckSpecialChar = false;
            this.txtContent.ColumnName = null;
            this.txtContent.ControlText = "";
            this.txtContent.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtContent.DefaultProperty = true;
            this.txtContent.EmptyErrMessage = "该项不允许为空！";
            this.txtContent.IsCheckingEmpty = false;
            this.txtContent.Location = new System.Drawing.Point(72, 96);
            this.txtContent.MaxLength = 20;
            this.txtContent.Name = "txtContent";
            appearance27.BorderColor = System.Drawing.SystemColors.Control;
            appearance27.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtContent.NullTextAppearance = appearance27;
            this.txtContent.Size = new System.Drawing.Size(354, 21);
            this.txtContent.TabIndex = 11;
            this.txtContent.TextChanged += new System.EventHandler(this.ChangeControlsState);
            // 
            // hjhSplitButton1
            // 
            this.hjhSplitButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.hjhSplitButton1.BottomControl = this.pnlBottom;
            this.hjhSplitButton1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjhSplitButton1.Location = new System.Drawing.Point(0, 292);
            this.hjhSplitButton1.MinSize = 0;
            this.hjhSplitButton1.Name = "hjhSplitButton1";
            this.hjhSplitButton1.Size = new System.Drawing.Size(789, 10);
            this.hjhSplitButton1.TabIndex = 2;
            this.hjhSplitButton1.TabStop = false;
            this.hjhSplitButton1.TopControl = this.pnlTop;
            // 
            // FrmProvisionPageMain
            // 
            this.AddEditButton = this.btnLeftAddEdit;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(789, 534);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjhSplitButton1);
            this.Controls.Add(this.pnlBottom);
            this.DeleteButton = this.btnDelete;
            this.Name = "FrmProvisionPageMain";
            this.NextButton = this.btnNext;
            this.PrivouseButton = this.btnPreview;
            this.RecallButton = this.btnCancel;
            this.RightAddEditButton = this.btnAddSave;
            this.Load += new System.EventHandler(this.FrmProvisionPageMain_Load);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox2)).EndInit();
            this.hjGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtShortCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjGroupBox1)).EndInit();
            this.hjGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comBoxDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContent)).EndInit();
            this.ResumeLayout(false);

        }

        private void FrmProvisionPageMain_Load(object sender, System.EventArgs e)
        {
            comBoxDept.HasDefaultRow = false;
            comBoxDept.InitializeDepartment();

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAddCompleted += new HJCommon.HJBusiness.ProvisionMessageAddCompletedEventHandler(IhjBusinessControl_ProvisionMessageAddCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageDeleteCompleted += new HJCommon.HJBusiness.ProvisionMessageDeleteCompletedEventHandler(IhjBusinessControl_ProvisionMessageDeleteCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageModifyCompleted += new HJCommon.HJBusiness.ProvisionMessageModifyCompletedEventHandler(IhjBusinessControl_ProvisionMessageModifyCompleted);

            subject.DataFilterChanged += new DataFilterChangedEventHandler(FrmProvisionPageMain_DataFilterChanged);

            ChangeControlState();
            DataGrid_AfterSelectChange(null, null);
        }

        public override IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                subject = value as ProvisionSubject;
            }
        }

        public override void DataGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            DataSetProvisionMessage.ProvisionMessageRow currRow = this.SelectedProvisionRow;
            if (currRow == null)
                SetEditState(FrmUIBase.EnumDoing.Add);
            else
                SetEditState(FrmUIBase.EnumDoing.Edit);
            this.BindTextBoxByProvisionRow(currRow); 
        }

        protected override void SetEditState(FrmUIBase.EnumDoing newDoing)
        {
            this.currDoing = newDoing;

            bool isCheckEmpty = (newDoing == FrmUIBase.EnumDoing.Edit);//编辑状态下是非空检测，添加状态下不检测
            txtUrl.IsCheckingEmpty = isCheckEmpty;
            txtContent.IsCheckingEmpty = isCheckEmpty;

            hjBottomPanelToolbar1.ClearResponseText();

            txtUrl.Focus();
            if (newDoing == FrmUIBase.EnumDoing.Add)
            {
                btnLeftAddEdit.AddEdit = false;

                if (dataGridPage.Rows.Count > 0)
                {
                    btnLeftAddEdit.AddEdit = false;
                    this.btnCancel.Enabled = true;
                }
                else
                {
                    this.btnLeftAddEdit.Enabled = false;
                    this.btnCancel.Enabled = false;
                }

                btnAddSave.AddEdit = true;
                this.btnAddSave.Enabled = false;
                this.btnDelete.Enabled = false;
                hjBottomPanelToolbar1.SetTips(HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIFrmProvisionPageMainAddAwoke"));
            }
            else if (newDoing == FrmUIBase.EnumDoing.Edit)
            {
                btnLeftAddEdit.AddEdit = true;
                this.btnLeftAddEdit.Enabled = true;

                btnAddSave.AddEdit = false;
                this.btnAddSave.Enabled = false;
                this.btnCancel.Enabled = false;
                this.btnDelete.Enabled = true;

                hjBottomPanelToolbar1.SetTips(HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIFrmProvisionPageMainEditAwoke"));
            }

            if (dataGridPage.Rows.Count <= 1)
            {
                btnPreview.Enabled = false;
                btnNext.Enabled = false;
            }
            else
            {
                if (this.dataGridPage.ActiveRow != null && this.dataGridPage.ActiveRow.Index == 0)
                {
                    btnPreview.Enabled = false;
                    btnNext.Enabled = true;
                }
                else if (this.dataGridPage.ActiveRow != null && this.dataGridPage.ActiveRow.Index == dataGridPage.Rows.Count - 1)
                {
                    btnPreview.Enabled = true;
                    btnNext.Enabled = false;
                }
                else
                {
                    btnNext.Enabled = true;
                    btnPreview.Enabled = true;
                }
            }

            if (isCheckEmpty == true)
                this.hjBottomPanelToolbar1.SetStepCaption(HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIProvisionMsgEditPage"));
            else
                this.hjBottomPanelToolbar1.SetStepCaption(HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIProvisionMsgAddPage"));
        }

        private void FrmProvisionPageMain_DataFilterChanged(string newFilter)
        {
            if (newFilter == "")
                dvSource.RowFilter = defaultFilter;
            else
                dvSource.RowFilter = defaultFilter + " And " + newFilter;

            if (dataGridPage.Rows.Count > 0)
            {
                dataGridPage.ActiveRow = dataGridPage.Rows[0];
                dataGridPage.Rows[0].Selected = true;
            }

            DataGrid_AfterSelectChange(null, null);
        }

        private void BindTextBoxByProvisionRow(DataSetProvisionMessage.ProvisionMessageRow msgRow)
        {
            rbPersonal.Enabled = true;
            rbDept.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
            rbSystem.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);

            if (msgRow == null)
            {
                txtContent.Text = "";
                txtUrl.Text = "";
                cbStatus.Checked = false;
                rbPersonal.Checked = true;

                txtContent.ReadOnly = false;
                txtUrl.ReadOnly = false;
                cbStatus.Enabled = true;

                txtShortCut.Text = "";
                txtShortCut.Enabled = true;
                selectedShortcutRow = null;
            }
            else
            {
                selectedShortcutRow = FunctionUtility.Instance.GetShortCutRow("0", msgRow.ID);
                
                txtContent.Text = msgRow.Subject;
                txtUrl.Text = msgRow.MsgContent;
                cbStatus.Checked = (msgRow.Status == "B");
                
                if(selectedShortcutRow != null)
                    txtShortCut.Text = selectedShortcutRow.KeyName;
                else
                    txtShortCut.Text = "";

                bool canEdit = FunctionUtility.Instance.CanEditProvisionMessage(msgRow);
                txtUrl.ReadOnly = !canEdit;
                txtContent.ReadOnly = !canEdit;
                cbStatus.Enabled = canEdit;
                btnDelete.Enabled = canEdit;
                rbDept.Enabled = rbSystem.Enabled = canEdit;
                txtShortCut.Enabled = canEdit;
                if (msgRow.OpID != "0")
                {
                    rbPersonal.Checked = true;
                    if (FunctionUtility.Instance.currUserRole != FunctionUtility.EnumCurrUserRole.系统管理员)
                        rbPersonal.Enabled = rbSystem.Enabled = rbDept.Enabled = comBoxDept.Enabled = false;
                    else
                        rbPersonal.Enabled = rbSystem.Enabled = rbDept.Enabled = comBoxDept.Enabled = true;
                }
                else if (msgRow.DeptID != "0")
                {
                    rbDept.Checked = true;
                    if (comBoxDept.Items.Count > 0)
                        comBoxDept.Value = msgRow.DeptID;
                    rbPersonal.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
                    comBoxDept.Enabled = rbDept.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
                }
                else
                {
                    rbSystem.Checked = true;
                    rbPersonal.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
                    comBoxDept.Enabled = rbDept.Enabled = (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员);
                }
            }
        }

        private DataSetProvisionMessage.ProvisionMessageRow SelectedProvisionRow
        {
            get
            {
                return dataGridPage.CurrentRowFromDataView as DataSetProvisionMessage.ProvisionMessageRow;
            }
        }

        private void SaveCurrentRow()
        {
            txtUrl.IsCheckingEmpty = true;
            txtContent.IsCheckingEmpty = true;
            if (txtShortCut.Text != "")
            {
                DataSetShortcut.ShortcutRow existShortcutRow = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.FindByKeyName(txtShortCut.Text);
                if (this.currDoing == FrmUIBase.EnumDoing.Add && existShortcutRow != null)
                {
                    MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIProvisionFileSameExistShortcut"));
                    return;
                }
                else if (this.currDoing == FrmUIBase.EnumDoing.Edit && existShortcutRow != null)
                {
                    if (existShortcutRow.ReferenceObject != "0" || existShortcutRow.ReferenceKey != this.SelectedProvisionRow.ID)
                    {
                        MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIProvisionFileSameExistShortcut"));
                        return;
                    }
                }
            }
            if (this.HasSpecialChar(this.pnlBottom))
            {
                string errMsg = FunctionUtility.Instance.GetSpecilizeMsgError();
                MsgBoxHelper.ShowInformation(errMsg);
                return;
            }
            DataSetProvisionMessage.ProvisionMessageRow provisionRow = this.GetProvisionRowByTextBox();
            if (provisionRow == null)
                return;

            if (this.currDoing == FrmUIBase.EnumDoing.Add)
            {
                this.StartSaveWorking(EnumWorkForDelegate.ProvisionMessage);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageAdd(provisionRow);
            }
            else if (this.currDoing == FrmUIBase.EnumDoing.Edit)
            {
                this.StartSaveWorking(EnumWorkForDelegate.ProvisionMessage);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageModify(provisionRow);
            }
        }

        private DataSetProvisionMessage.ProvisionMessageRow GetProvisionRowByTextBox()
        {
            if (txtUrl.IsEmpty || txtContent.IsEmpty || (rbDept.Checked && comBoxDept.Value == null))
                return null;

            DataSetProvisionMessage.ProvisionMessageRow currRow = SelectedProvisionRow;
            DataSetProvisionMessage.ProvisionMessageRow provisionRow = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.NewProvisionMessageRow();
            if (currRow != null)
                provisionRow.ItemArray = currRow.ItemArray;

            provisionRow.Subject = txtContent.Text.Trim();
            provisionRow.MsgContent = txtUrl.Text.Trim();
            provisionRow.Status = cbStatus.Checked ? "B" : "A";
            if (this.currDoing == FrmUIBase.EnumDoing.Add)
                provisionRow.OpID = rbPersonal.Checked ? HJCommon.HJSession.Instance.Credential.UserId : "0";
            else if (rbPersonal.Checked && currRow.OpID == "0")
                provisionRow.OpID = HJCommon.HJSession.Instance.Credential.UserId;
            else if (rbPersonal.Checked && currRow.OpID != "0")
                provisionRow.OpID = currRow.OpID;
            else
                provisionRow.OpID = "0";

            provisionRow.DeptID = rbDept.Checked ? comBoxDept.Value.ToString() : "0";
            provisionRow.MsgType = "1";

            FunctionUtility.Instance.FillProvisionFormattingFields(provisionRow);
            return provisionRow;
        }

        private void ChangeControlsState(object sender, System.EventArgs e)
        {
            DataSetProvisionMessage.ProvisionMessageRow currRow = SelectedProvisionRow;
            comBoxDept.Enabled = rbDept.Checked;
            if (currDoing == FrmUIBase.EnumDoing.Edit && currRow != null)
            {
                bool canEnable = false;
                if (txtContent.Text.Trim() != currRow.Subject || txtUrl.Text.Trim() != currRow.MsgContent 
                    || (rbPersonal.Checked && currRow.OpID == "0")
                    || (rbDept.Checked && comBoxDept.Value == null && currRow.DeptID != "0")
                    || (rbDept.Checked && comBoxDept.Value != null && currRow.DeptID != comBoxDept.Value.ToString())
                    || (rbSystem.Checked && (currRow.OpID != "0" || currRow.DeptID != "0"))
                    || (cbStatus.Checked && currRow.Status != "B")
                    || (!cbStatus.Checked && currRow.Status != "A")
                    || (selectedShortcutRow == null && txtShortCut.Text != "")
                    || (selectedShortcutRow != null && selectedShortcutRow.KeyName != txtShortCut.Text))
                {
                    if (rbDept.Checked && comBoxDept.Items.Count == 0)
                        canEnable = false;
                    else
                        canEnable = true;
                }

                this.btnAddSave.Enabled = canEnable;
                this.btnCancel.Enabled = canEnable;
            }
            else if (currDoing == FrmUIBase.EnumDoing.Add)
            {
                if (dataGridPage.Rows.Count > 0)
                    this.btnCancel.Enabled = true;
                else if (txtContent.Text.Trim() != "" || txtUrl.Text.Trim() != "")
                    this.btnCancel.Enabled = true;
                else
                    this.btnCancel.Enabled = false;

                if (txtContent.Text.Trim() != "" && txtUrl.Text.Trim() != "")
                    this.btnAddSave.Enabled = true;
                else
                    this.btnAddSave.Enabled = false;
            }
        }

        public override void RightAddEditButton_AddClicked(object sender, EventArgs e)
        {
            SaveCurrentRow();
        }

        public override void RightAddEditButton_EditClicked(object sender, EventArgs e)
        {
            this.SaveCurrentRow();
        }

        public override void AddEditButton_AddClicked(object sender, System.EventArgs e)
        {
            SetEditState(FrmUIBase.EnumDoing.Add);
            BindTextBoxByProvisionRow(null);
        }

        public override void AddEditButton_EditClicked(object sender, System.EventArgs e)
        {
            SetEditState(FrmUIBase.EnumDoing.Edit);
            BindTextBoxByProvisionRow(SelectedProvisionRow);
        }

        public override void DeleteButton_Click(object sender, EventArgs e)
        {
            DataSetProvisionMessage.ProvisionMessageRow currRow = SelectedProvisionRow;
            if (currRow == null)
                return;

            if (MsgBoxHelper.ShowYesNoQuestion(HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIProvisionMessageDelQuestion")) == System.Windows.Forms.DialogResult.Yes)
            {
                this.StartDeleteWorking(EnumWorkForDelegate.ProvisionMessage);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ProvisionMessageDelete(currRow.ID, "1");
            }
        }

        public override void RecallButton_Click(object sender, EventArgs e)
        {
            if (dataGridPage.Rows.Count == 0)
            {
                this.SetEditState(FrmUIBase.EnumDoing.Add);
                BindTextBoxByProvisionRow(null);
            }
            else
            {
                this.SetEditState(FrmUIBase.EnumDoing.Edit);
                BindTextBoxByProvisionRow(SelectedProvisionRow);
            }
        }

        private void IhjBusinessControl_ProvisionMessageAddCompleted(string errMsg, string msgType, string ID, string modifyDate)
        {
            if (msgType != "1")
                return;

            StopWorking();
            if (errMsg.Length == 0)
            {
                DataSetProvisionMessage.ProvisionMessageRow newRow = GetProvisionRowByTextBox();
                newRow.ID = ID;
                newRow.ModifyDate = modifyDate;

                FunctionUtility.Instance.FillProvisionFormattingFields(newRow);
                this.SaveShortcut(newRow);

                DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.AddProvisionMessageRow(newRow);
                dataGridPage.SelectCurrentRow(new string[] { newRow.ID });
                SetEditState(FrmUIBase.EnumDoing.Add);
                BindTextBoxByProvisionRow(null);

                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("1");
                hjBottomPanelToolbar1.SetResponseText(false, HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIProvisionAddSuccess"));
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }

        private void IhjBusinessControl_ProvisionMessageModifyCompleted(string errMsg, string msgType, string ID, string modifyDate)
        {
            if (msgType != "1")
                return;
            StopWorking();
            if (errMsg.Length == 0)
            {
                DataSetProvisionMessage.ProvisionMessageRow editRow = GetProvisionRowByTextBox();
                DataSetProvisionMessage.ProvisionMessageRow currRow = SelectedProvisionRow;
                currRow.ItemArray = editRow.ItemArray;

                currRow.ModifyDate = modifyDate;

                FunctionUtility.Instance.FillProvisionFormattingFields(currRow);

                this.SaveShortcut(currRow);
                
                SetEditState(FrmUIBase.EnumDoing.Edit);

                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("1");
                hjBottomPanelToolbar1.SetResponseText(false, HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIProvisionEditSuccess"));
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }

        private void IhjBusinessControl_ProvisionMessageDeleteCompleted(string errMsg, string msgType, string id)
        {
            if (msgType != "1")
                return;

            StopWorking();
            if (errMsg.Length == 0)
            {
                DataSetProvisionMessage.ProvisionMessageRow currRow = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.FindByID(id);
                if (currRow != null)
                {
                    FunctionUtility.Instance.DeleteShortcutRow("0", id);

                    int currRowIndex = -1;
                    if (this.dataGridPage.ActiveRow != null)
                        currRowIndex = this.dataGridPage.ActiveRow.Index;

                    currRow.Delete();

                    if (currRowIndex > 0)
                        this.dataGridPage.ActiveCurrentRow(currRowIndex);
                    else
                        DataGrid_AfterSelectChange(null, null);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnProvisionMessageChanged("1");
                }

                hjBottomPanelToolbar1.SetResponseText(false, HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIProvisionDelSuccess"));
            }
            else
            {
                hjBottomPanelToolbar1.SetResponseText(true, errMsg);
            }
        }

        private void SaveShortcut(DataSetProvisionMessage.ProvisionMessageRow provisionRow)
        {
            DataRow[] existRows = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage.Select(defaultFilter);
            if (existRows.Length >= 10)
            {
                hjBottomPanelToolbar1.SetResponseText(true, HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIProvisionFileOverFlow"));
            }
            else
            {
                DataSetShortcut.ShortcutRow currShortcutRow = FunctionUtility.Instance.GetShortCutRow("0", provisionRow.ID);
                if (currShortcutRow != null && txtShortCut.Text == "")
                {
                    DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.RemoveShortcutRow(currShortcutRow);
                    DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
                }
                else if (txtShortCut.Text != "")
                {
                    bool isNewShortcutRow = true;
                    if (currShortcutRow == null)
                    {
                        isNewShortcutRow = false;
                        currShortcutRow = DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.NewShortcutRow();
                    }

                    currShortcutRow.KeyName = txtShortCut.Text;
                    currShortcutRow.DataValue = provisionRow.MsgContent;
                    currShortcutRow.DataType = "1";
                    currShortcutRow.Description = "Provision Page";
                    currShortcutRow.ReferenceObject = "0";
                    currShortcutRow.ReferenceKey = provisionRow.ID;
                    if (!isNewShortcutRow)
                        DataAccessHelper.Instance.AccessCenter.LocalShortcut.Shortcut.AddShortcutRow(currShortcutRow);
                    DataAccessHelper.Instance.AccessCenter.SaveLocalShortcut();
                }
            }
        }
    }
}
