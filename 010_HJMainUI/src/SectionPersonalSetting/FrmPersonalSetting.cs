/*
 * Edits per-user notification settings for four event groups, one row per group. Each group has a
 * sound flag, a popup flag and a wav path, and all four share one popup close time. The
 * constructor fills the controls from the PersonalSound table of the local personal settings. It
 * uses the current user's rows if there are any, and otherwise the rows with userId '0'. Browse,
 * preview and stop buttons share one open-file dialog and one HJSoundPlayer. CheckInputValidate
 * checks the path of every group that has a box ticked. SaveData then writes all four rows back
 * and persists them, and the Load handler wires up change tracking.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using HJMainUI.HJControls;
using HJMainUI.CommonClass;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJMainUI.SectionPersonalSetting
{
	public class FrmPersonalSetting : HJMainUI.SectionPersonalSetting.FrmPersonalBase
	{

        private HJBaseButton buttonRequestTest;
        private HJBaseButton buttonRequestSelect;
        private HJCheckBox checkBoxRequestInfor;
        private HJBaseButton buttonInforTest;
        private HJBaseButton buttonInforSelect;
        private HJCheckBox checkBoxInforShow;
        private HJTextBox TextBoxRequestFile;
		private System.Windows.Forms.Label label1;
        private HJBaseButton buttonReturn;
        private HJCheckBox checkBoxInforVoice;
        private HJGroupBox groupBox4;
        private HJNumericUpDown numericUpDownMinute;
        private HJBaseButton buttonLoginSelect;
        private HJCheckBox checkBoxLoginShow;
        private HJBaseButton buttonLoginTest;
        private HJGroupBox groupBox1;
        private HJTextBox TextBoxLoginFile;
        private HJCheckBox checkBoxLoginVoice;
        private HJGroupBox groupBox3;
        private HJTextBox TextBoxInforFile;
        private HJCheckBox checkBoxRequestVoice;
        private HJGroupBox groupBox2;
        private OpenFileDialog openFileDialog1;
        private HJGroupBox groupBox5;
        private HJBaseButton HJBaseButton1;
        private HJBaseButton HJBaseButton2;
        private HJCheckBox checkBox1;
        private HJCheckBox checkBox2;
        private HJTextBox hjNotNullTextBox1;
        private HJBaseButton btnStop1;
        private HJBaseButton hjBaseButton3;
        private HJBaseButton hjBaseButton4;
        private HJBaseButton hjBaseButton5;
        private HJBaseButton hjBaseButton6;
        private Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by LoadSoundsSetting. SaveData and SetDataRowValue edit its PersonalSound rows in
		/// place before SaveLocalPersonalSettings persists them.
		/// </summary>
		private DataSetPersonalSettings localPersonalSetting = null;
		/// <summary>
		/// Shared by every preview button. Starting a new preview reassigns SoundLocation, and any
		/// stop button stops whatever is playing.
		/// </summary>
		private HJSoundPlayer soundPlayer = new HJSoundPlayer();

		public FrmPersonalSetting()
		{
			InitializeComponent();
			this.SettingType = SettingType.Setting;

			// Runs after InitializeComponent because it writes straight into the controls created
			// there.
			LoadSoundsSetting();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            this.buttonRequestTest = new HJBaseButton();
            this.buttonRequestSelect = new HJBaseButton();
            this.checkBoxRequestInfor = new HJCheckBox();
            this.buttonInforTest = new HJBaseButton();
            this.buttonInforSelect = new HJBaseButton();
            this.checkBoxInforShow = new HJCheckBox();
            this.TextBoxRequestFile = new HJTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonReturn = new HJBaseButton();
            this.checkBoxInforVoice = new HJCheckBox();
            this.groupBox4 = new HJGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownMinute = new HJNumericUpDown();
            this.buttonLoginSelect = new HJBaseButton();
            this.checkBoxLoginShow = new HJCheckBox();
            this.buttonLoginTest = new HJBaseButton();
            this.groupBox1 = new HJGroupBox();
            this.TextBoxLoginFile = new HJTextBox();
            this.checkBoxLoginVoice = new HJCheckBox();
            this.hjBaseButton4 = new HJBaseButton();
            this.groupBox3 = new HJGroupBox();
            this.TextBoxInforFile = new HJTextBox();
            this.hjBaseButton3 = new HJBaseButton();
            this.checkBoxRequestVoice = new HJCheckBox();
            this.groupBox2 = new HJGroupBox();
            this.btnStop1 = new HJBaseButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox5 = new HJGroupBox();
            this.hjNotNullTextBox1 = new HJTextBox();
            this.HJBaseButton1 = new HJBaseButton();
            this.HJBaseButton2 = new HJBaseButton();
            this.checkBox1 = new HJCheckBox();
            this.checkBox2 = new HJCheckBox();
            this.hjBaseButton6 = new HJBaseButton();
            this.hjBaseButton5 = new HJBaseButton();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxRequestFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxLoginFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxInforFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjNotNullTextBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonRequestTest
            // 
            this.buttonRequestTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonRequestTest.Appearance = appearance1;
            this.buttonRequestTest.ControlContainer = null;
            this.buttonRequestTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRequestTest.DefaultProperty = true;
            this.buttonRequestTest.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonRequestTest.HotTrackAppearance = appearance2;
            this.buttonRequestTest.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonRequestTest.Location = new System.Drawing.Point(415, 42);
            this.buttonRequestTest.Name = "buttonRequestTest";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonRequestTest.PressedAppearance = appearance3;
            this.buttonRequestTest.ShowFocusRect = false;
            this.buttonRequestTest.Size = new System.Drawing.Size(53, 21);
            this.buttonRequestTest.SupportThemes = false;
            this.buttonRequestTest.TabIndex = 4;
            this.buttonRequestTest.Text = "试 听";
            this.buttonRequestTest.Click += new System.EventHandler(this.buttonRequestTest_Click);
            // 
            // buttonRequestSelect
            // 
            this.buttonRequestSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonRequestSelect.Appearance = appearance4;
            this.buttonRequestSelect.ControlContainer = null;
            this.buttonRequestSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRequestSelect.DefaultProperty = true;
            this.buttonRequestSelect.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonRequestSelect.HotTrackAppearance = appearance5;
            this.buttonRequestSelect.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonRequestSelect.Location = new System.Drawing.Point(356, 42);
            this.buttonRequestSelect.Name = "buttonRequestSelect";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonRequestSelect.PressedAppearance = appearance6;
            this.buttonRequestSelect.ShowFocusRect = false;
            this.buttonRequestSelect.Size = new System.Drawing.Size(53, 21);
            this.buttonRequestSelect.SupportThemes = false;
            this.buttonRequestSelect.TabIndex = 3;
            this.buttonRequestSelect.Text = "浏览...";
            this.buttonRequestSelect.Click += new System.EventHandler(this.buttonRequestSelect_Click);
            // 
            // checkBoxRequestInfor
            // 
            this.checkBoxRequestInfor.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRequestInfor.CheckedValue = "true";
            this.checkBoxRequestInfor.ColumnName = null;
            this.checkBoxRequestInfor.ControlText = "false";
            this.checkBoxRequestInfor.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxRequestInfor.DefaultProperty = true;
            this.checkBoxRequestInfor.Location = new System.Drawing.Point(202, 22);
            this.checkBoxRequestInfor.Name = "checkBoxRequestInfor";
            this.checkBoxRequestInfor.Size = new System.Drawing.Size(118, 19);
            this.checkBoxRequestInfor.TabIndex = 1;
            this.checkBoxRequestInfor.Text = "弹出框提示";
            // 
            // buttonInforTest
            // 
            this.buttonInforTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonInforTest.Appearance = appearance7;
            this.buttonInforTest.ControlContainer = null;
            this.buttonInforTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonInforTest.DefaultProperty = true;
            this.buttonInforTest.FlatMode = true;
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonInforTest.HotTrackAppearance = appearance8;
            this.buttonInforTest.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonInforTest.Location = new System.Drawing.Point(414, 44);
            this.buttonInforTest.Name = "buttonInforTest";
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonInforTest.PressedAppearance = appearance9;
            this.buttonInforTest.ShowFocusRect = false;
            this.buttonInforTest.Size = new System.Drawing.Size(53, 21);
            this.buttonInforTest.SupportThemes = false;
            this.buttonInforTest.TabIndex = 9;
            this.buttonInforTest.Text = "试 听";
            this.buttonInforTest.Click += new System.EventHandler(this.buttonInforTest_Click);
            // 
            // buttonInforSelect
            // 
            this.buttonInforSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance10.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonInforSelect.Appearance = appearance10;
            this.buttonInforSelect.ControlContainer = null;
            this.buttonInforSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonInforSelect.DefaultProperty = true;
            this.buttonInforSelect.FlatMode = true;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance11.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonInforSelect.HotTrackAppearance = appearance11;
            this.buttonInforSelect.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonInforSelect.Location = new System.Drawing.Point(356, 44);
            this.buttonInforSelect.Name = "buttonInforSelect";
            appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonInforSelect.PressedAppearance = appearance12;
            this.buttonInforSelect.ShowFocusRect = false;
            this.buttonInforSelect.Size = new System.Drawing.Size(53, 21);
            this.buttonInforSelect.SupportThemes = false;
            this.buttonInforSelect.TabIndex = 8;
            this.buttonInforSelect.Text = "浏览...";
            this.buttonInforSelect.Click += new System.EventHandler(this.buttonInforSelect_Click);
            // 
            // checkBoxInforShow
            // 
            this.checkBoxInforShow.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxInforShow.Checked = true;
            this.checkBoxInforShow.CheckedValue = "true";
            this.checkBoxInforShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInforShow.ColumnName = null;
            this.checkBoxInforShow.ControlText = "true";
            this.checkBoxInforShow.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxInforShow.DefaultProperty = true;
            this.checkBoxInforShow.Enabled = false;
            this.checkBoxInforShow.Location = new System.Drawing.Point(202, 23);
            this.checkBoxInforShow.Name = "checkBoxInforShow";
            this.checkBoxInforShow.Size = new System.Drawing.Size(114, 19);
            this.checkBoxInforShow.TabIndex = 6;
            this.checkBoxInforShow.Text = "闪动提示";
            // 
            // TextBoxRequestFile
            // 
            this.TextBoxRequestFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.TextBoxRequestFile.Appearance = appearance13;
            this.TextBoxRequestFile.CheckSpecialChar = false;
            this.TextBoxRequestFile.ColumnName = null;
            this.TextBoxRequestFile.ControlText = "";
            this.TextBoxRequestFile.DataType = HJMainUI.HJControls.HJDataType.String;
            this.TextBoxRequestFile.DefaultProperty = true;
            this.TextBoxRequestFile.EmptyErrMessage = "Can\'t Empty";
            this.TextBoxRequestFile.IsCheckingEmpty = true;
            this.TextBoxRequestFile.Location = new System.Drawing.Point(9, 43);
            this.TextBoxRequestFile.Name = "TextBoxRequestFile";
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            appearance14.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.TextBoxRequestFile.NullTextAppearance = appearance14;
            this.TextBoxRequestFile.Size = new System.Drawing.Size(331, 21);
            this.TextBoxRequestFile.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(9, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(329, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "弹出框提示停留            　 秒后自动关闭";
            // 
            // buttonReturn
            // 
            appearance15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance15.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonReturn.Appearance = appearance15;
            this.buttonReturn.ControlContainer = null;
            this.buttonReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonReturn.DefaultProperty = true;
            this.buttonReturn.FlatMode = true;
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonReturn.HotTrackAppearance = appearance16;
            this.buttonReturn.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonReturn.Location = new System.Drawing.Point(9, 402);
            this.buttonReturn.Name = "buttonReturn";
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonReturn.PressedAppearance = appearance17;
            this.buttonReturn.ShowFocusRect = false;
            this.buttonReturn.Size = new System.Drawing.Size(72, 23);
            this.buttonReturn.SupportThemes = false;
            this.buttonReturn.TabIndex = 19;
            this.buttonReturn.Text = "恢复默认";
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            // 
            // checkBoxInforVoice
            // 
            this.checkBoxInforVoice.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxInforVoice.CheckedValue = "true";
            this.checkBoxInforVoice.ColumnName = null;
            this.checkBoxInforVoice.ControlText = "false";
            this.checkBoxInforVoice.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxInforVoice.DefaultProperty = true;
            this.checkBoxInforVoice.Location = new System.Drawing.Point(9, 23);
            this.checkBoxInforVoice.Name = "checkBoxInforVoice";
            this.checkBoxInforVoice.Size = new System.Drawing.Size(97, 19);
            this.checkBoxInforVoice.TabIndex = 5;
            this.checkBoxInforVoice.Text = "声音提示";
            // 
            // groupBox4
            // 
            appearance18.BorderColor = System.Drawing.SystemColors.Control;
            appearance18.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox4.Appearance = appearance18;
            this.groupBox4.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderOnly;
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BackColor2 = System.Drawing.Color.Transparent;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            appearance19.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox4.ContentAreaAppearance = appearance19;
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.numericUpDownMinute);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.DefaultProperty = true;
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox4.HeaderAppearance = appearance20;
            this.groupBox4.Location = new System.Drawing.Point(0, 327);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(530, 59);
            this.groupBox4.SupportThemes = false;
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "弹出提示";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(310, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(214, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "(设置为0表示永不关闭)";
            // 
            // numericUpDownMinute
            // 
            this.numericUpDownMinute.ColumnName = null;
            this.numericUpDownMinute.ControlText = "0";
            this.numericUpDownMinute.DataType = HJMainUI.HJControls.HJDataType.String;
            this.numericUpDownMinute.Location = new System.Drawing.Point(118, 22);
            this.numericUpDownMinute.Name = "numericUpDownMinute";
            this.numericUpDownMinute.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownMinute.TabIndex = 1;
            // 
            // buttonLoginSelect
            // 
            this.buttonLoginSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance21.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance21.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance21.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonLoginSelect.Appearance = appearance21;
            this.buttonLoginSelect.ControlContainer = null;
            this.buttonLoginSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLoginSelect.DefaultProperty = true;
            this.buttonLoginSelect.FlatMode = true;
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance22.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonLoginSelect.HotTrackAppearance = appearance22;
            this.buttonLoginSelect.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonLoginSelect.Location = new System.Drawing.Point(356, 42);
            this.buttonLoginSelect.Name = "buttonLoginSelect";
            appearance23.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance23.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonLoginSelect.PressedAppearance = appearance23;
            this.buttonLoginSelect.ShowFocusRect = false;
            this.buttonLoginSelect.Size = new System.Drawing.Size(53, 21);
            this.buttonLoginSelect.SupportThemes = false;
            this.buttonLoginSelect.TabIndex = 3;
            this.buttonLoginSelect.Text = "浏览...";
            this.buttonLoginSelect.Click += new System.EventHandler(this.buttonLoginSelect_Click);
            // 
            // checkBoxLoginShow
            // 
            this.checkBoxLoginShow.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxLoginShow.CheckedValue = "true";
            this.checkBoxLoginShow.ColumnName = null;
            this.checkBoxLoginShow.ControlText = "false";
            this.checkBoxLoginShow.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxLoginShow.DefaultProperty = true;
            this.checkBoxLoginShow.Location = new System.Drawing.Point(202, 21);
            this.checkBoxLoginShow.Name = "checkBoxLoginShow";
            this.checkBoxLoginShow.Size = new System.Drawing.Size(120, 19);
            this.checkBoxLoginShow.TabIndex = 1;
            this.checkBoxLoginShow.Text = "弹出框提示";
            // 
            // buttonLoginTest
            // 
            this.buttonLoginTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance24.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance24.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance24.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance24.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonLoginTest.Appearance = appearance24;
            this.buttonLoginTest.ControlContainer = null;
            this.buttonLoginTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLoginTest.DefaultProperty = true;
            this.buttonLoginTest.FlatMode = true;
            appearance25.BackColor = System.Drawing.Color.White;
            appearance25.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance25.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonLoginTest.HotTrackAppearance = appearance25;
            this.buttonLoginTest.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonLoginTest.Location = new System.Drawing.Point(414, 42);
            this.buttonLoginTest.Name = "buttonLoginTest";
            appearance26.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance26.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.buttonLoginTest.PressedAppearance = appearance26;
            this.buttonLoginTest.ShowFocusRect = false;
            this.buttonLoginTest.Size = new System.Drawing.Size(53, 21);
            this.buttonLoginTest.SupportThemes = false;
            this.buttonLoginTest.TabIndex = 4;
            this.buttonLoginTest.Text = "试 听";
            this.buttonLoginTest.Click += new System.EventHandler(this.buttonLoginTest_Click);
            // 
            // groupBox1
            // 
            appearance27.BorderColor = System.Drawing.SystemColors.Control;
            appearance27.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.Appearance = appearance27;
            this.groupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderOnly;
            appearance28.BackColor = System.Drawing.Color.Transparent;
            appearance28.BackColor2 = System.Drawing.Color.Transparent;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance28.BorderColor = System.Drawing.SystemColors.Control;
            appearance28.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.ContentAreaAppearance = appearance28;
            this.groupBox1.Controls.Add(this.TextBoxLoginFile);
            this.groupBox1.Controls.Add(this.buttonLoginTest);
            this.groupBox1.Controls.Add(this.buttonLoginSelect);
            this.groupBox1.Controls.Add(this.checkBoxLoginShow);
            this.groupBox1.Controls.Add(this.checkBoxLoginVoice);
            this.groupBox1.Controls.Add(this.hjBaseButton4);
            this.groupBox1.DefaultProperty = true;
            appearance29.BackColor = System.Drawing.Color.Transparent;
            appearance29.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox1.HeaderAppearance = appearance29;
            this.groupBox1.Location = new System.Drawing.Point(0, 168);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 75);
            this.groupBox1.SupportThemes = false;
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "访客登录";
            // 
            // TextBoxLoginFile
            // 
            this.TextBoxLoginFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance30.BorderColor = System.Drawing.SystemColors.Control;
            appearance30.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.TextBoxLoginFile.Appearance = appearance30;
            this.TextBoxLoginFile.CheckSpecialChar = false;
            this.TextBoxLoginFile.ColumnName = null;
            this.TextBoxLoginFile.ControlText = "";
            this.TextBoxLoginFile.DataType = HJMainUI.HJControls.HJDataType.String;
            this.TextBoxLoginFile.DefaultProperty = true;
            this.TextBoxLoginFile.EmptyErrMessage = "Can\'t Empty";
            this.TextBoxLoginFile.IsCheckingEmpty = true;
            this.TextBoxLoginFile.Location = new System.Drawing.Point(9, 43);
            this.TextBoxLoginFile.Name = "TextBoxLoginFile";
            appearance31.BorderColor = System.Drawing.SystemColors.Control;
            appearance31.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.TextBoxLoginFile.NullTextAppearance = appearance31;
            this.TextBoxLoginFile.Size = new System.Drawing.Size(331, 21);
            this.TextBoxLoginFile.TabIndex = 5;
            // 
            // checkBoxLoginVoice
            // 
            this.checkBoxLoginVoice.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxLoginVoice.CheckedValue = "true";
            this.checkBoxLoginVoice.ColumnName = null;
            this.checkBoxLoginVoice.ControlText = "false";
            this.checkBoxLoginVoice.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxLoginVoice.DefaultProperty = true;
            this.checkBoxLoginVoice.Location = new System.Drawing.Point(9, 21);
            this.checkBoxLoginVoice.Name = "checkBoxLoginVoice";
            this.checkBoxLoginVoice.Size = new System.Drawing.Size(81, 19);
            this.checkBoxLoginVoice.TabIndex = 0;
            this.checkBoxLoginVoice.Text = "声音提示";
            // 
            // hjBaseButton4
            // 
            appearance32.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance32.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance32.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance32.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance32.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton4.Appearance = appearance32;
            this.hjBaseButton4.ControlContainer = null;
            this.hjBaseButton4.DefaultProperty = true;
            this.hjBaseButton4.FlatMode = true;
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance33.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance33.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton4.HotTrackAppearance = appearance33;
            this.hjBaseButton4.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton4.Location = new System.Drawing.Point(471, 42);
            this.hjBaseButton4.Name = "hjBaseButton4";
            appearance34.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance34.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton4.PressedAppearance = appearance34;
            this.hjBaseButton4.ShowFocusRect = false;
            this.hjBaseButton4.Size = new System.Drawing.Size(53, 21);
            this.hjBaseButton4.SupportThemes = false;
            this.hjBaseButton4.TabIndex = 7;
            this.hjBaseButton4.Text = "停 止";
            this.hjBaseButton4.Click += new System.EventHandler(this.btnStop1_Click);
            // 
            // groupBox3
            // 
            appearance35.BorderColor = System.Drawing.SystemColors.Control;
            appearance35.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox3.Appearance = appearance35;
            this.groupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderOnly;
            appearance36.BackColor = System.Drawing.Color.Transparent;
            appearance36.BackColor2 = System.Drawing.Color.Transparent;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance36.BorderColor = System.Drawing.SystemColors.Control;
            appearance36.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox3.ContentAreaAppearance = appearance36;
            this.groupBox3.Controls.Add(this.TextBoxInforFile);
            this.groupBox3.Controls.Add(this.buttonInforTest);
            this.groupBox3.Controls.Add(this.buttonInforSelect);
            this.groupBox3.Controls.Add(this.checkBoxInforShow);
            this.groupBox3.Controls.Add(this.checkBoxInforVoice);
            this.groupBox3.Controls.Add(this.hjBaseButton3);
            this.groupBox3.DefaultProperty = true;
            appearance37.BackColor = System.Drawing.Color.Transparent;
            appearance37.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox3.HeaderAppearance = appearance37;
            this.groupBox3.Location = new System.Drawing.Point(0, 88);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(530, 77);
            this.groupBox3.SupportThemes = false;
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "访客消息";
            // 
            // TextBoxInforFile
            // 
            this.TextBoxInforFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            appearance38.BorderColor = System.Drawing.SystemColors.Control;
            appearance38.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.TextBoxInforFile.Appearance = appearance38;
            this.TextBoxInforFile.CheckSpecialChar = false;
            this.TextBoxInforFile.ColumnName = null;
            this.TextBoxInforFile.ControlText = "";
            this.TextBoxInforFile.DataType = HJMainUI.HJControls.HJDataType.String;
            this.TextBoxInforFile.DefaultProperty = true;
            this.TextBoxInforFile.EmptyErrMessage = "Can\'t Empty";
            this.TextBoxInforFile.IsCheckingEmpty = true;
            this.TextBoxInforFile.Location = new System.Drawing.Point(9, 45);
            this.TextBoxInforFile.Name = "TextBoxInforFile";
            appearance39.BorderColor = System.Drawing.SystemColors.Control;
            appearance39.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.TextBoxInforFile.NullTextAppearance = appearance39;
            this.TextBoxInforFile.Size = new System.Drawing.Size(331, 21);
            this.TextBoxInforFile.TabIndex = 10;
            // 
            // hjBaseButton3
            // 
            appearance40.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance40.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance40.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance40.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance40.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance40.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton3.Appearance = appearance40;
            this.hjBaseButton3.ControlContainer = null;
            this.hjBaseButton3.DefaultProperty = true;
            this.hjBaseButton3.FlatMode = true;
            appearance41.BackColor = System.Drawing.Color.White;
            appearance41.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance41.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance41.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton3.HotTrackAppearance = appearance41;
            this.hjBaseButton3.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton3.Location = new System.Drawing.Point(471, 44);
            this.hjBaseButton3.Name = "hjBaseButton3";
            appearance42.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance42.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton3.PressedAppearance = appearance42;
            this.hjBaseButton3.ShowFocusRect = false;
            this.hjBaseButton3.Size = new System.Drawing.Size(53, 21);
            this.hjBaseButton3.SupportThemes = false;
            this.hjBaseButton3.TabIndex = 7;
            this.hjBaseButton3.Text = "停 止";
            this.hjBaseButton3.Click += new System.EventHandler(this.btnStop1_Click);
            // 
            // checkBoxRequestVoice
            // 
            this.checkBoxRequestVoice.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRequestVoice.CheckedValue = "true";
            this.checkBoxRequestVoice.ColumnName = null;
            this.checkBoxRequestVoice.ControlText = "false";
            this.checkBoxRequestVoice.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxRequestVoice.DefaultProperty = true;
            this.checkBoxRequestVoice.Location = new System.Drawing.Point(9, 22);
            this.checkBoxRequestVoice.Name = "checkBoxRequestVoice";
            this.checkBoxRequestVoice.Size = new System.Drawing.Size(113, 19);
            this.checkBoxRequestVoice.TabIndex = 0;
            this.checkBoxRequestVoice.Text = "声音提示";
            // 
            // groupBox2
            // 
            appearance43.BorderColor = System.Drawing.SystemColors.Control;
            appearance43.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox2.Appearance = appearance43;
            this.groupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderOnly;
            appearance44.BackColor = System.Drawing.Color.Transparent;
            appearance44.BackColor2 = System.Drawing.Color.Transparent;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance44.BorderColor = System.Drawing.SystemColors.Control;
            appearance44.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox2.ContentAreaAppearance = appearance44;
            this.groupBox2.Controls.Add(this.btnStop1);
            this.groupBox2.Controls.Add(this.TextBoxRequestFile);
            this.groupBox2.Controls.Add(this.buttonRequestTest);
            this.groupBox2.Controls.Add(this.buttonRequestSelect);
            this.groupBox2.Controls.Add(this.checkBoxRequestInfor);
            this.groupBox2.Controls.Add(this.checkBoxRequestVoice);
            this.groupBox2.DefaultProperty = true;
            appearance45.BackColor = System.Drawing.Color.Transparent;
            appearance45.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox2.HeaderAppearance = appearance45;
            this.groupBox2.Location = new System.Drawing.Point(0, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(530, 75);
            this.groupBox2.SupportThemes = false;
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "访客请求";
            // 
            // btnStop1
            // 
            appearance46.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance46.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance46.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance46.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance46.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance46.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnStop1.Appearance = appearance46;
            this.btnStop1.ControlContainer = null;
            this.btnStop1.DefaultProperty = true;
            this.btnStop1.FlatMode = true;
            appearance47.BackColor = System.Drawing.Color.White;
            appearance47.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance47.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance47.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnStop1.HotTrackAppearance = appearance47;
            this.btnStop1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnStop1.Location = new System.Drawing.Point(471, 42);
            this.btnStop1.Name = "btnStop1";
            appearance48.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance48.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnStop1.PressedAppearance = appearance48;
            this.btnStop1.ShowFocusRect = false;
            this.btnStop1.Size = new System.Drawing.Size(53, 21);
            this.btnStop1.SupportThemes = false;
            this.btnStop1.TabIndex = 7;
            this.btnStop1.Text = "停 止";
            this.btnStop1.Click += new System.EventHandler(this.btnStop1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "声音文件(wav)|*.wav";
            // 
            // groupBox5
			// 
			appearance49.BorderColor = System.Drawing.SystemColors.Control;
			appearance49.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox5.Appearance = appearance49;
            this.groupBox5.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderOnly;
            appearance50.BackColor = System.Drawing.Color.Transparent;
            appearance50.BackColor2 = System.Drawing.Color.Transparent;
            appearance50.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance50.BorderColor = System.Drawing.SystemColors.Control;
            appearance50.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox5.ContentAreaAppearance = appearance50;
            this.groupBox5.Controls.Add(this.hjNotNullTextBox1);
            this.groupBox5.Controls.Add(this.HJBaseButton1);
            this.groupBox5.Controls.Add(this.HJBaseButton2);
            this.groupBox5.Controls.Add(this.checkBox1);
            this.groupBox5.Controls.Add(this.checkBox2);
            this.groupBox5.Controls.Add(this.hjBaseButton6);
            this.groupBox5.DefaultProperty = true;
            appearance51.BackColor = System.Drawing.Color.Transparent;
            appearance51.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox5.HeaderAppearance = appearance51;

			this.groupBox5.Location = new System.Drawing.Point(0, 247);
			this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(530, 75);
            this.groupBox5.SupportThemes = false;
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "客服登录";
            // 
            // hjNotNullTextBox1
            // 
            this.hjNotNullTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			appearance52.BorderColor = System.Drawing.SystemColors.Control;
			appearance52.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjNotNullTextBox1.Appearance = appearance52;
            this.hjNotNullTextBox1.CheckSpecialChar = false;
            this.hjNotNullTextBox1.ColumnName = null;
            this.hjNotNullTextBox1.ControlText = "";
            this.hjNotNullTextBox1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjNotNullTextBox1.DefaultProperty = true;
            this.hjNotNullTextBox1.EmptyErrMessage = "Can\'t Empty";
            this.hjNotNullTextBox1.IsCheckingEmpty = true;
            this.hjNotNullTextBox1.Location = new System.Drawing.Point(9, 45);
            this.hjNotNullTextBox1.Name = "hjNotNullTextBox1";
			appearance53.BorderColor = System.Drawing.SystemColors.Control;
			appearance53.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjNotNullTextBox1.NullTextAppearance = appearance53;
            this.hjNotNullTextBox1.Size = new System.Drawing.Size(331, 21);
            this.hjNotNullTextBox1.TabIndex = 5;
            // 
            // HJBaseButton1
            // 
            this.HJBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance54.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance54.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance54.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance54.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance54.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance54.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.HJBaseButton1.Appearance = appearance54;
            this.HJBaseButton1.ControlContainer = null;
            this.HJBaseButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HJBaseButton1.DefaultProperty = true;
            this.HJBaseButton1.FlatMode = true;
            appearance55.BackColor = System.Drawing.Color.White;
            appearance55.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance55.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance55.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.HJBaseButton1.HotTrackAppearance = appearance55;
            this.HJBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.HJBaseButton1.Location = new System.Drawing.Point(413, 44);
            this.HJBaseButton1.Name = "HJBaseButton1";
            appearance56.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance56.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.HJBaseButton1.PressedAppearance = appearance56;
            this.HJBaseButton1.ShowFocusRect = false;
            this.HJBaseButton1.Size = new System.Drawing.Size(53, 21);
            this.HJBaseButton1.SupportThemes = false;
            this.HJBaseButton1.TabIndex = 4;
            this.HJBaseButton1.Text = "试 听";
            this.HJBaseButton1.Click += new System.EventHandler(this.hjButton1_Click);
            // 
            // HJBaseButton2
            // 
            this.HJBaseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance57.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance57.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance57.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance57.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance57.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance57.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance57.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.HJBaseButton2.Appearance = appearance57;
            this.HJBaseButton2.ControlContainer = null;
            this.HJBaseButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HJBaseButton2.DefaultProperty = true;
            this.HJBaseButton2.FlatMode = true;
            appearance58.BackColor = System.Drawing.Color.White;
            appearance58.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance58.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance58.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.HJBaseButton2.HotTrackAppearance = appearance58;
            this.HJBaseButton2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.HJBaseButton2.Location = new System.Drawing.Point(356, 44);
            this.HJBaseButton2.Name = "HJBaseButton2";
            appearance59.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance59.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.HJBaseButton2.PressedAppearance = appearance59;
            this.HJBaseButton2.ShowFocusRect = false;
            this.HJBaseButton2.Size = new System.Drawing.Size(53, 21);
            this.HJBaseButton2.SupportThemes = false;
            this.HJBaseButton2.TabIndex = 3;
            this.HJBaseButton2.Text = "浏览...";
            this.HJBaseButton2.Click += new System.EventHandler(this.HJBaseButton2_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.CheckedValue = "true";
            this.checkBox1.ColumnName = null;
            this.checkBox1.ControlText = "false";
            this.checkBox1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBox1.DefaultProperty = true;
            this.checkBox1.Location = new System.Drawing.Point(202, 23);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(148, 19);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "弹出框提示";
            // 
            // checkBox2
            // 
            this.checkBox2.BackColor = System.Drawing.Color.Transparent;
            this.checkBox2.CheckedValue = "true";
            this.checkBox2.ColumnName = null;
            this.checkBox2.ControlText = "false";
            this.checkBox2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBox2.DefaultProperty = true;
            this.checkBox2.Location = new System.Drawing.Point(9, 23);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(105, 19);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "声音提示";
            // 
            // hjBaseButton6
            // 
            appearance60.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance60.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance60.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance60.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance60.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance60.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance60.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton6.Appearance = appearance60;
            this.hjBaseButton6.ControlContainer = null;
            this.hjBaseButton6.DefaultProperty = true;
            this.hjBaseButton6.FlatMode = true;
            appearance61.BackColor = System.Drawing.Color.White;
            appearance61.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance61.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance61.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton6.HotTrackAppearance = appearance61;
            this.hjBaseButton6.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton6.Location = new System.Drawing.Point(471, 44);
            this.hjBaseButton6.Name = "hjBaseButton6";
            appearance62.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance62.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton6.PressedAppearance = appearance62;
            this.hjBaseButton6.ShowFocusRect = false;
            this.hjBaseButton6.Size = new System.Drawing.Size(53, 21);
            this.hjBaseButton6.SupportThemes = false;
            this.hjBaseButton6.TabIndex = 8;
            this.hjBaseButton6.Text = "停 止";
            this.hjBaseButton6.Click += new System.EventHandler(this.btnStop1_Click);
            // 
            // hjBaseButton5
            // 
            appearance63.BackColor = System.Drawing.Color.White;
            appearance63.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance63.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            this.hjBaseButton5.Appearance = appearance63;
            this.hjBaseButton5.ControlContainer = null;
            this.hjBaseButton5.DefaultProperty = true;
            this.hjBaseButton5.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton5.Location = new System.Drawing.Point(0, 0);
            this.hjBaseButton5.Name = "hjBaseButton5";
            this.hjBaseButton5.ShowFocusRect = false;
            this.hjBaseButton5.SupportThemes = false;
            this.hjBaseButton5.TabIndex = 0;
            this.hjBaseButton5.Click += new System.EventHandler(this.btnStop1_Click);
            // 
            // FrmPersonalSetting
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(530, 497);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.buttonReturn);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Name = "FrmPersonalSetting";
            this.ShowInTaskbar = false;
            this.Text = "提示";
            this.Load += new System.EventHandler(this.FrmPersonalSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxRequestFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxLoginFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TextBoxInforFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).EndInit();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjNotNullTextBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region 界面数据
		/// <summary>
		/// 加载声音设置
		/// </summary>
		private void LoadSoundsSetting()
		{
			localPersonalSetting = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings;

			DataView dv = localPersonalSetting.PersonalSound.DefaultView;
			// The filter is set on the table's DefaultView, so it persists on that shared view.
			// buttonReturn_Click later replaces it with the userId '0' filter.
			dv.RowFilter = "userId='" + HJSession.Instance.Credential.UserId + "'";
			// A user with no saved rows sees the userId '0' rows, which act as the common
			// defaults. Both branches then load whatever the view holds.
			if(dv.Count == 0)
			{
				//如果没有设置，那么设置为公共设置
				dv.RowFilter = "userId='0'";
				LoadLocalSetting(dv);
			}
			else
			{
				LoadLocalSetting(dv);
			}
		}

		private void LoadLocalSetting(DataView dv)
		{
			foreach(DataRowView drv in dv)
			{
				// SoundType picks the group of controls. Rows with any other type fill no group,
				// but their ShowMinute is still applied below.
				switch(drv["SoundType"].ToString())
				{
					case "1":
						GetNChecked(drv["ShowType"].ToString(),checkBoxLoginShow);
						GetNChecked(drv["IsShow"].ToString(),checkBoxLoginVoice);
						TextBoxLoginFile.ControlText = drv["SoundPath"].ToString();
						break;
					case "2":
						GetNChecked(drv["ShowType"].ToString(),checkBoxRequestInfor);
						GetNChecked(drv["IsShow"].ToString(),checkBoxRequestVoice);
						TextBoxRequestFile.ControlText = drv["SoundPath"].ToString();
						break;
					case "3":
						GetNChecked(drv["ShowType"].ToString(),checkBoxInforShow);
						GetNChecked(drv["IsShow"].ToString(),checkBoxInforVoice);
						TextBoxInforFile.ControlText = drv["SoundPath"].ToString();
						break;
                    case "4":
                        GetNChecked(drv["IsShow"].ToString(), checkBox2);
                        GetNChecked(drv["ShowType"].ToString(), checkBox1);
                        hjNotNullTextBox1.ControlText = drv["SoundPath"].ToString();
                        break;
				}

				// This is written for every row, so the last row in the view wins. For example,
				// rows of types 1 to 4 holding 5, 5, 5 and 10 leave 10 in the box.
				numericUpDownMinute.ControlText = drv["ShowMinute"].ToString();
			}
		}

		/// <summary>
		/// Only the exact string "1" ticks the box. "0", an empty value or anything else clears it.
		/// </summary>
		private void  GetNChecked(string flag,HJMainUI.HJControls.HJCheckBox checkBox)
		{
			if(flag=="1") 
				checkBox.ControlText="true";
			else
				checkBox.ControlText="false";
		}
		#endregion

		#region 按钮操作
		private void buttonRequestTest_Click(object sender, System.EventArgs e)
		{
			// An empty path returns silently, so no error text and no sound.
			if(TextBoxRequestFile.IsEmpty)
				return;
			// Plays the file when it passes the checks. An empty result clears any error shown on
			// the text box.
			string errInfo = CheckSoundFile(TextBoxRequestFile.Text.Trim(),true);
			TextBoxRequestFile.ShowErrorMessage(errInfo);
		}
        private void hjButton1_Click(object sender, System.EventArgs e)
        {
            if (hjNotNullTextBox1.IsEmpty)
                return;
            string errInfo = CheckSoundFile(hjNotNullTextBox1.Text.Trim(), true);
            hjNotNullTextBox1.ShowErrorMessage(errInfo);
        }
		private void buttonLoginTest_Click(object sender, System.EventArgs e)
		{
			if(TextBoxLoginFile.IsEmpty)
				return;
			string errInfo = CheckSoundFile(TextBoxLoginFile.Text.Trim(),true);
			TextBoxLoginFile.ShowErrorMessage(errInfo);
		}

		private void buttonInforTest_Click(object sender, System.EventArgs e)
		{
			if(TextBoxInforFile.IsEmpty)
				return;
			string errInfo = CheckSoundFile(TextBoxInforFile.Text,true);
			TextBoxInforFile.ShowErrorMessage(errInfo);
		}

		/// <summary>
		/// Returns a resource message or an empty string. The file must exist, and the text after
		/// its last dot must equal "wav" ignoring case, so "a.b.WAV" passes. A playback failure
		/// shows a message box but still returns an empty string.
		/// </summary>
		private string CheckSoundFile(string filePath,bool nNeedPlay)
		{
			if(!System.IO.File.Exists(filePath))
				return ResourceHelper.Instance.GetString("SMainUISoundFileNotFound");
			string[] filePaths = filePath.Split('.');
			if(filePaths[filePaths.Length-1].ToLower() != "wav")
				return ResourceHelper.Instance.GetString("SMainUISoundExtensionError");
			if(nNeedPlay)
			{
				soundPlayer.SoundLocation = filePath;
				try
				{
					soundPlayer.Play();
				}
				catch
				{
					MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("PlaySoundError"));
				}
			}
			return "";
		}
			
		private void SelectFileSound(HJTextBox tb)
		{
			// Clears the name so the dialog does not open prefilled with the designer's default
			// name.
			openFileDialog1.FileName ="";
			if(openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Only a confirmed choice changes the text box; cancelling leaves it untouched.
				tb.Text = openFileDialog1.FileName;
				tb.OnCurrentValueChanged();
			}
		}

		private void buttonLoginSelect_Click(object sender, System.EventArgs e)
		{
			SelectFileSound(TextBoxLoginFile);
		}

		private void buttonRequestSelect_Click(object sender, System.EventArgs e)
		{
			SelectFileSound(TextBoxRequestFile);
		}

		private void buttonInforSelect_Click(object sender, System.EventArgs e)
		{
			SelectFileSound(TextBoxInforFile);
		}
        private void HJBaseButton2_Click(object sender, System.EventArgs e)
        {
            SelectFileSound(hjNotNullTextBox1);
        }
		/// <summary>
		/// Every stop button is wired to this one handler.
		/// </summary>
		private void btnStop1_Click(object sender, System.EventArgs e)
		{
			soundPlayer.Stop();
		}

		/// <summary>
		/// Finds the current user's row for soundsType, comparing both keys case-insensitively, or
		/// else builds a new row. showCh goes to IsShow and typeCh to ShowType, each stored as "1"
		/// or "0". This matches how LoadLocalSetting reads them back.
		/// </summary>
		private void SetDataRowValue(HJTextBox soundTb,HJCheckBox showCh,HJCheckBox typeCh,HJNumericUpDown minuteControl,string soundsType,DataSetPersonalSettings localPersonalSetting)
		{
			bool bHave = false;
			DataRow userRow = null;
			foreach(DataRow dr in localPersonalSetting.PersonalSound.Rows)
			{
				if(dr["SoundType"].ToString().ToLower()==soundsType.ToLower() && 
					dr["UserId"].ToString().ToLower()==HJSession.Instance.Credential.UserId.ToLower())
				{
					bHave=true;
					userRow = dr;
					break;
				}
			}
			if(!bHave)
				userRow = localPersonalSetting.PersonalSound.NewRow();
			userRow["UserId"] = HJSession.Instance.Credential.UserId;
			userRow["SoundType"] = soundsType;
			userRow["SoundPath"] = soundTb.Text;
			if(showCh.Checked)
				userRow["IsShow"] = "1";
			else
				userRow["IsShow"] = "0";

			if(typeCh.Checked)
				userRow["ShowType"] = "1";
			else
				userRow["ShowType"] = "0";

			// The one shared close-time box is written into every type's row, so all four rows
			// carry the same ShowMinute.
			userRow["ShowMinute"] = int.Parse(numericUpDownMinute.Value.ToString());
			// A new row is added to the table only after all its columns are filled.
			if(!bHave)
				localPersonalSetting.PersonalSound.Rows.Add(userRow);
		}

		public override void SaveData()
		{
			// The base save runs before any row is touched.
			base.SaveData();			
			try
			{
				SetDataRowValue(TextBoxLoginFile,checkBoxLoginVoice,checkBoxLoginShow,numericUpDownMinute,"1",localPersonalSetting);				
				
				SetDataRowValue(TextBoxRequestFile,checkBoxRequestVoice,checkBoxRequestInfor,numericUpDownMinute,"2",localPersonalSetting);				
				
				SetDataRowValue(TextBoxInforFile,checkBoxInforVoice,checkBoxInforShow,numericUpDownMinute,"3",localPersonalSetting);				

                SetDataRowValue(hjNotNullTextBox1, checkBox2, checkBox1, numericUpDownMinute, "4", localPersonalSetting);

				// The table is persisted only after all four rows are set. Any exception skips the
				// success steps and leaves IsChange as it was.
				DataAccessHelper.Instance.AccessCenter.SaveLocalPersonalSettings();
				OnSaveSuccess();
				this.ErrMsg = ResourceHelper.Instance.GetString("SMainUIEditCommonSuccess");
				this.IsSaveSuccess = true;
				this.IsChange = false;
			}
			catch(Exception ex)
			{
				ErrMsg = ex.Message;
				OnSaveFailure();
				IsSaveSuccess = false;
			}
		}
		#endregion

		#region 重写方法
		
		/// <summary>
		/// 取消数据
		/// </summary>
		public override void CancelData()
		{
			// Controls are reloaded from the dataset before the base cancel runs, discarding
			// unsaved edits on screen.
			LoadSoundsSetting();
			base.CancelData();
		}

		private void buttonReturn_Click(object sender, System.EventArgs e)
		{
			// Loads the userId '0' defaults into the controls only. Nothing changes in the data
			// until SaveData stores them under the current user.
			DataView dv = localPersonalSetting.PersonalSound.DefaultView;
			dv.RowFilter = "userId='0'";
			LoadLocalSetting(dv);
		}

		/// <summary>
		/// 检查输入值有效性
		/// </summary>
		/// <returns></returns>
		public override bool CheckInputValidate()
		{
			string errMessage = string.Empty;
			// The groups are checked in a fixed order: request, message, login, then the fourth
			// group. The first failure returns false, and later groups keep whatever error text
			// they already showed. A group with both boxes unticked has its error cleared, and its
			// path is not checked.
			if(checkBoxRequestInfor.Checked || checkBoxRequestVoice.Checked)
			{
				errMessage = CheckSoundFile(TextBoxRequestFile.Text,false);
				if(errMessage != String.Empty)
				{
					TextBoxRequestFile.ShowErrorMessage(errMessage);
					return false;
				}
			}
			else
				TextBoxRequestFile.ShowErrorMessage("");

			if(checkBoxInforShow.Checked || checkBoxInforVoice.Checked)
			{
				errMessage = CheckSoundFile(TextBoxInforFile.Text,false);
				if(errMessage != String.Empty)
				{
					TextBoxInforFile.ShowErrorMessage(errMessage);
					return false;
				}
			}
			else
				TextBoxInforFile.ShowErrorMessage("");

			if(checkBoxLoginShow.Checked || checkBoxLoginVoice.Checked)
			{
				errMessage = CheckSoundFile(TextBoxLoginFile.Text,false);
				if(errMessage != String.Empty)
				{
					TextBoxLoginFile.ShowErrorMessage(errMessage);
					return false;
				}
			}
			else
				TextBoxLoginFile.ShowErrorMessage("");

            if (checkBox1.Checked || checkBox2.Checked)
            {
                errMessage = CheckSoundFile(hjNotNullTextBox1.Text, false);
                if (errMessage != String.Empty)
                {
                    hjNotNullTextBox1.ShowErrorMessage(errMessage);
                    return false;
                }
            }
            else
                hjNotNullTextBox1.ShowErrorMessage("");

			return true;
		}
		#endregion

		private void FrmPersonalSetting_Load(object sender, System.EventArgs e)
		{
			// Created on Load, after the constructor has filled the controls, so the loaded values
			// are what later edits are compared against.
			this.checkedControlValue = new CheckedControlValue();
			this.checkedControlValue.RegisterEvent(this);
            this.checkedControlValue.CheckedValueChanged +=new ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
		}

        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            // This local shadows the IsChange property. It is filled by reference, then copied to
            // the property.
            bool IsChange = false;

            checkedControlValue.CheckedIsChanged(this, ref IsChange);
            this.IsChange = IsChange;
            // Feedback content is cleared only when the tracker reports a change.
            if (IsChange)
                this.ClearFeedBackContent();
        }
	}
}
