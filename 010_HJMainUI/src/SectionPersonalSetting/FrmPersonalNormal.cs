/*
 * A settings page for the current user's general options: login, message-send key, minimize
 * behaviour, automatic status switching, the invite timeout and how long departed visitors stay
 * listed. The constructor looks up the user's stored settings row and its linked stick-time
 * record. Load fills the controls from both and registers change tracking, so edits raise
 * IsChange. SaveData writes control values back into the row, the login settings, the Windows Run
 * key and the stick-time table, then persists them. CancelData reloads the same sources to discard
 * edits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using HJCommon.DataAccess;
using System.IO;
using HJCommon;
using HJMainUI.CommonClass;
using HJMainUI.SectionPersonalSetting;
using HJCommon.Helper;
using Microsoft.Win32;

namespace HJMainUI.SectionPersonalSetting
{
    public class FrmPersonalNormal : FrmPersonalBase
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel tableLayoutPanel1;
        private HJMainUI.HJControls.HJGroupBox GroupBoxLogin;
        private HJMainUI.HJControls.HJCheckBox checkBoxAutoLogin;
        private HJMainUI.HJControls.HJCheckBox checkBoxRunSystem;
        private HJMainUI.HJControls.HJGroupBox GroupBoxSendInfor;
        private HJMainUI.HJControls.HJRadioButton radioButtonEnter;
        private HJMainUI.HJControls.HJRadioButton radioButtonCtrlEnter;
        private HJMainUI.HJControls.HJRadioButton rbSystemPlate;
        private HJMainUI.HJControls.HJRadioButton rbReduceBoth;
        private HJMainUI.HJControls.HJRadioButton rbTaskBar;
        private HJMainUI.HJControls.HJGroupBox GroupBox2;
        private HJMainUI.HJControls.HJGroupBox GroupBox1;
        private System.Windows.Forms.Label label2;
        private HJMainUI.HJControls.HJNumericUpDown numericUpDownInvite;
        private HJMainUI.HJControls.HJGroupBox GroupBoxState;
        private System.Windows.Forms.Label label1;
        private HJMainUI.HJControls.HJGroupBox GroupBox6;
        private System.Windows.Forms.Label label4;
        private HJMainUI.HJControls.HJNumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label3;
        private HJMainUI.HJControls.HJCheckBox checkBoxAutoChangeState;
        private HJMainUI.HJControls.HJNumericUpDown numericUpDownChangeTime;
        private HJMainUI.HJControls.HJCheckBox checkBoxAutoCancelState;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The current user's general-settings row, shared by BindControls, SaveData and
        /// BeforeFrmPersonalMainShow. It stays null when no row matches the user id;
        /// BeforeFrmPersonalMainShow guards against that, and SaveData then ends in its catch.
        /// </summary>
        DataSetPersonalSettings.PersonalNormalRow normalRow = null;
        public FrmPersonalNormal()
        {
            InitializeComponent();
            this.SettingType = HJMainUI.SectionPersonalSetting.SettingType.Noraml;
            // The lookup runs before Load, so the row is ready when BindControls reads it.
            normalRow = DataAccessHelper.Instance.AccessCenter.LocalPersonalSettings.PersonalNormal.FindByUserId(HJCommon.HJSession.Instance.Credential.UserId);
            // The stick-time value is loaded here rather than in BindControls; CancelData calls
            // both to restore everything.
            LoadStickTime();

            // Each group box is handed to the control command center with Enabled and its own
            // numeric id, one call per box.
            ControlCommandCenter.Instance.ChangeControlState(this.GroupBoxLogin,
                ControlStateEnum.Enabled, 128);

            ControlCommandCenter.Instance.ChangeControlState(this.GroupBoxSendInfor,
                ControlStateEnum.Enabled, 129);

            ControlCommandCenter.Instance.ChangeControlState(this.GroupBox2,
                ControlStateEnum.Enabled, 130);

            ControlCommandCenter.Instance.ChangeControlState(this.GroupBoxState,
                ControlStateEnum.Enabled, 131);

            ControlCommandCenter.Instance.ChangeControlState(this.GroupBox6,
                ControlStateEnum.Enabled, 132);

            ControlCommandCenter.Instance.ChangeControlState(this.GroupBox1,
                ControlStateEnum.Enabled, 133);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 获取此操作用户系统启动目录
        /// </summary>
        /// <returns></returns>
        private string GetStartupPath()
        {
            // Takes the per-user Startup folder and swaps the current user name for "all users".
            // For example "...\<user>\Start Menu\Programs\Startup" becomes "...\all users\Start
            // Menu\Programs\Startup". String.Replace is case-sensitive and replaces every
            // occurrence of the name in the path.
            string fileStr = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            fileStr = fileStr.Replace(Environment.UserName, "all users");
            return fileStr;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The designer lays the group boxes out top to bottom. The two controls that depend on
        /// auto status switching start disabled, and Ctrl+Enter starts selected.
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.Panel();
            this.GroupBox6 = new HJMainUI.HJControls.HJGroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new HJMainUI.HJControls.HJNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.GroupBoxState = new HJMainUI.HJControls.HJGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownChangeTime = new HJMainUI.HJControls.HJNumericUpDown();
            this.checkBoxAutoCancelState = new HJMainUI.HJControls.HJCheckBox();
            this.checkBoxAutoChangeState = new HJMainUI.HJControls.HJCheckBox();
            this.GroupBoxLogin = new HJMainUI.HJControls.HJGroupBox();
            this.checkBoxRunSystem = new HJMainUI.HJControls.HJCheckBox();
            this.checkBoxAutoLogin = new HJMainUI.HJControls.HJCheckBox();
            this.GroupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownInvite = new HJMainUI.HJControls.HJNumericUpDown();
            this.GroupBox2 = new HJMainUI.HJControls.HJGroupBox();
            this.rbSystemPlate = new HJMainUI.HJControls.HJRadioButton();
            this.rbReduceBoth = new HJMainUI.HJControls.HJRadioButton();
            this.rbTaskBar = new HJMainUI.HJControls.HJRadioButton();
            this.GroupBoxSendInfor = new HJMainUI.HJControls.HJGroupBox();
            this.radioButtonEnter = new HJMainUI.HJControls.HJRadioButton();
            this.radioButtonCtrlEnter = new HJMainUI.HJControls.HJRadioButton();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox6)).BeginInit();
            this.GroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBoxState)).BeginInit();
            this.GroupBoxState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChangeTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBoxLogin)).BeginInit();
            this.GroupBoxLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox1)).BeginInit();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInvite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox2)).BeginInit();
            this.GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBoxSendInfor)).BeginInit();
            this.GroupBoxSendInfor.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(528, 519);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.GroupBox6);
            this.tableLayoutPanel1.Controls.Add(this.GroupBoxState);
            this.tableLayoutPanel1.Controls.Add(this.GroupBoxLogin);
            this.tableLayoutPanel1.Controls.Add(this.GroupBox1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(528, 519);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // GroupBox6
            // 
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBox6.Appearance = appearance1;
            this.GroupBox6.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)13;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BackColor2 = System.Drawing.Color.Transparent;
            appearance2.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBox6.ContentAreaAppearance = appearance2;
            this.GroupBox6.Controls.Add(this.label4);
            this.GroupBox6.Controls.Add(this.numericUpDown1);
            this.GroupBox6.Controls.Add(this.label3);
            this.GroupBox6.DefaultProperty = true;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupBox6.HeaderAppearance = appearance3;
            this.GroupBox6.Location = new System.Drawing.Point(4, 316);
            this.GroupBox6.Name = "GroupBox6";
            this.GroupBox6.Size = new System.Drawing.Size(522, 56);
            this.GroupBox6.SupportThemes = false;
            this.GroupBox6.TabIndex = 24;
            this.GroupBox6.TabStop = false;
            this.GroupBox6.Text = "已离开访客";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(144, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(244, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "分钟内离开的访客信息";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.ColumnName = null;
            this.numericUpDown1.ControlText = "1";
            this.numericUpDown1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.numericUpDown1.Location = new System.Drawing.Point(84, 22);
            this.numericUpDown1.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(50, 21);
            this.numericUpDown1.TabIndex = 1;
            this.numericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "显示在最近         ";
            // 
            // GroupBoxState
            // 
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBoxState.Appearance = appearance4;
            this.GroupBoxState.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)13;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BackColor2 = System.Drawing.Color.Transparent;
            appearance5.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBoxState.ContentAreaAppearance = appearance5;
            this.GroupBoxState.Controls.Add(this.label1);
            this.GroupBoxState.Controls.Add(this.numericUpDownChangeTime);
            this.GroupBoxState.Controls.Add(this.checkBoxAutoCancelState);
            this.GroupBoxState.Controls.Add(this.checkBoxAutoChangeState);
            this.GroupBoxState.DefaultProperty = true;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupBoxState.HeaderAppearance = appearance6;
            this.GroupBoxState.Location = new System.Drawing.Point(4, 210);
            this.GroupBoxState.Name = "GroupBoxState";
            this.GroupBoxState.Size = new System.Drawing.Size(522, 102);
            this.GroupBoxState.SupportThemes = false;
            this.GroupBoxState.TabIndex = 2;
            this.GroupBoxState.TabStop = false;
            this.GroupBoxState.Text = "状态切换";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(90, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(366, 16);
            this.label1.TabIndex = 22;
            this.label1.Text = "分钟鼠标键盘无动作时，自动切换到在线不交谈";
            // 
            // numericUpDownChangeTime
            // 
            this.numericUpDownChangeTime.ColumnName = null;
            this.numericUpDownChangeTime.ControlText = "1";
            this.numericUpDownChangeTime.DataType = HJMainUI.HJControls.HJDataType.String;
            this.numericUpDownChangeTime.Enabled = false;
            this.numericUpDownChangeTime.Location = new System.Drawing.Point(44, 73);
            this.numericUpDownChangeTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownChangeTime.Name = "numericUpDownChangeTime";
            this.numericUpDownChangeTime.Size = new System.Drawing.Size(37, 21);
            this.numericUpDownChangeTime.TabIndex = 4;
            this.numericUpDownChangeTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // checkBoxAutoCancelState
            // 
            this.checkBoxAutoCancelState.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAutoCancelState.CheckedValue = "true";
            this.checkBoxAutoCancelState.ColumnName = null;
            this.checkBoxAutoCancelState.ControlText = "false";
            this.checkBoxAutoCancelState.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxAutoCancelState.DefaultProperty = true;
            this.checkBoxAutoCancelState.Enabled = false;
            this.checkBoxAutoCancelState.Location = new System.Drawing.Point(44, 49);
            this.checkBoxAutoCancelState.Name = "checkBoxAutoCancelState";
            this.checkBoxAutoCancelState.Size = new System.Drawing.Size(384, 21);
            this.checkBoxAutoCancelState.TabIndex = 3;
            this.checkBoxAutoCancelState.Text = "有鼠标键盘动作时，自动取消该状态";
            // 
            // checkBoxAutoChangeState
            // 
            this.checkBoxAutoChangeState.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAutoChangeState.CheckedValue = "true";
            this.checkBoxAutoChangeState.ColumnName = null;
            this.checkBoxAutoChangeState.ControlText = "false";
            this.checkBoxAutoChangeState.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxAutoChangeState.DefaultProperty = true;
            this.checkBoxAutoChangeState.Location = new System.Drawing.Point(28, 24);
            this.checkBoxAutoChangeState.Name = "checkBoxAutoChangeState";
            this.checkBoxAutoChangeState.Size = new System.Drawing.Size(400, 20);
            this.checkBoxAutoChangeState.TabIndex = 2;
            this.checkBoxAutoChangeState.Text = "允许自动切换状态(只适用于当前状态为在线)";
            this.checkBoxAutoChangeState.CheckedChanged += new System.EventHandler(this.checkBoxAutoChangeState_CheckedChanged);
            // 
            // GroupBoxLogin
            // 
            appearance7.BorderColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBoxLogin.Appearance = appearance7;
            this.GroupBoxLogin.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)13;
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BackColor2 = System.Drawing.Color.Transparent;
            appearance8.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
            appearance8.BorderColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBoxLogin.ContentAreaAppearance = appearance8;
            this.GroupBoxLogin.Controls.Add(this.checkBoxRunSystem);
            this.GroupBoxLogin.Controls.Add(this.checkBoxAutoLogin);
            this.GroupBoxLogin.DefaultProperty = true;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupBoxLogin.HeaderAppearance = appearance9;
            this.GroupBoxLogin.Location = new System.Drawing.Point(4, 6);
            this.GroupBoxLogin.Name = "GroupBoxLogin";
            this.GroupBoxLogin.Size = new System.Drawing.Size(522, 66);
            this.GroupBoxLogin.SupportThemes = false;
            this.GroupBoxLogin.TabIndex = 0;
            this.GroupBoxLogin.TabStop = false;
            this.GroupBoxLogin.Text = "登录";
            // 
            // checkBoxRunSystem
            // 
            this.checkBoxRunSystem.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRunSystem.CheckedValue = "true";
            this.checkBoxRunSystem.ColumnName = null;
            this.checkBoxRunSystem.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxRunSystem.DefaultProperty = true;
            this.checkBoxRunSystem.Location = new System.Drawing.Point(28, 40);
            this.checkBoxRunSystem.Name = "checkBoxRunSystem";
            this.checkBoxRunSystem.Size = new System.Drawing.Size(130, 21);
            this.checkBoxRunSystem.TabIndex = 1;
            this.checkBoxRunSystem.Text = "开机自动运行";
            // 
            // checkBoxAutoLogin
            // 
            this.checkBoxAutoLogin.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAutoLogin.CheckedValue = "true";
            this.checkBoxAutoLogin.ColumnName = null;
            this.checkBoxAutoLogin.ControlText = "false";
            this.checkBoxAutoLogin.DataType = HJMainUI.HJControls.HJDataType.String;
            this.checkBoxAutoLogin.DefaultProperty = true;
            this.checkBoxAutoLogin.Location = new System.Drawing.Point(28, 18);
            this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
            this.checkBoxAutoLogin.Size = new System.Drawing.Size(130, 21);
            this.checkBoxAutoLogin.TabIndex = 0;
            this.checkBoxAutoLogin.Text = "自动登录";
            // 
            // GroupBox1
            // 
            appearance10.BorderColor = System.Drawing.SystemColors.Control;
            appearance10.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBox1.Appearance = appearance10;
            this.GroupBox1.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)13;
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BackColor2 = System.Drawing.Color.Transparent;
            appearance11.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            appearance11.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBox1.ContentAreaAppearance = appearance11;
            this.GroupBox1.Controls.Add(this.label2);
            this.GroupBox1.Controls.Add(this.numericUpDownInvite);
            this.GroupBox1.DefaultProperty = true;
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupBox1.HeaderAppearance = appearance12;
            this.GroupBox1.Location = new System.Drawing.Point(4, 376);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(522, 52);
            this.GroupBox1.SupportThemes = false;
            this.GroupBox1.TabIndex = 22;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "主动邀请超时";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(55, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(264, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "分钟后访客无应答，则主动邀请超时并自动关闭";
            // 
            // numericUpDownInvite
            // 
            this.numericUpDownInvite.ColumnName = null;
            this.numericUpDownInvite.ControlText = "5";
            this.numericUpDownInvite.DataType = HJMainUI.HJControls.HJDataType.String;
            this.numericUpDownInvite.Location = new System.Drawing.Point(16, 22);
            this.numericUpDownInvite.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownInvite.Name = "numericUpDownInvite";
            this.numericUpDownInvite.Size = new System.Drawing.Size(37, 21);
            this.numericUpDownInvite.TabIndex = 6;
            this.numericUpDownInvite.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // GroupBox2
            // 
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBox2.Appearance = appearance13;
            this.GroupBox2.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)13;
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BackColor2 = System.Drawing.Color.Transparent;
            appearance14.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            appearance14.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBox2.ContentAreaAppearance = appearance14;
            this.GroupBox2.Controls.Add(this.rbSystemPlate);
            this.GroupBox2.Controls.Add(this.rbReduceBoth);
            this.GroupBox2.Controls.Add(this.rbTaskBar);
            this.GroupBox2.DefaultProperty = true;
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupBox2.HeaderAppearance = appearance15;
            this.GroupBox2.Location = new System.Drawing.Point(4, 148);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(522, 56);
            this.GroupBox2.SupportThemes = false;
            this.GroupBox2.TabIndex = 8;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "系统最小化";
            // 
            // rbSystemPlate
            // 
            this.rbSystemPlate.BackColor = System.Drawing.Color.Transparent;
            this.rbSystemPlate.CheckedValue = "true";
            this.rbSystemPlate.ColumnName = null;
            this.rbSystemPlate.ControlText = "false";
            this.rbSystemPlate.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbSystemPlate.Location = new System.Drawing.Point(28, 23);
            this.rbSystemPlate.Name = "rbSystemPlate";
            this.rbSystemPlate.Size = new System.Drawing.Size(112, 21);
            this.rbSystemPlate.TabIndex = 1;
            this.rbSystemPlate.Text = "缩放至托盘";
            // 
            // rbReduceBoth
            // 
            this.rbReduceBoth.BackColor = System.Drawing.Color.Transparent;
            this.rbReduceBoth.CheckedValue = "true";
            this.rbReduceBoth.ColumnName = null;
            this.rbReduceBoth.ControlText = "false";
            this.rbReduceBoth.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbReduceBoth.Location = new System.Drawing.Point(280, 23);
            this.rbReduceBoth.Name = "rbReduceBoth";
            this.rbReduceBoth.Size = new System.Drawing.Size(184, 21);
            this.rbReduceBoth.TabIndex = 1;
            this.rbReduceBoth.Text = "缩放至任务栏和托盘";
            // 
            // rbTaskBar
            // 
            this.rbTaskBar.BackColor = System.Drawing.Color.Transparent;
            this.rbTaskBar.CheckedValue = "true";
            this.rbTaskBar.ColumnName = null;
            this.rbTaskBar.ControlText = "false";
            this.rbTaskBar.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbTaskBar.Location = new System.Drawing.Point(142, 23);
            this.rbTaskBar.Name = "rbTaskBar";
            this.rbTaskBar.Size = new System.Drawing.Size(138, 21);
            this.rbTaskBar.TabIndex = 1;
            this.rbTaskBar.Text = "缩放至任务栏";
            // 
            // GroupBoxSendInfor
            // 
            appearance16.BorderColor = System.Drawing.SystemColors.Control;
            appearance16.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBoxSendInfor.Appearance = appearance16;
            this.GroupBoxSendInfor.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)13;
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BackColor2 = System.Drawing.Color.Transparent;
            appearance17.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
            appearance17.BorderColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.GroupBoxSendInfor.ContentAreaAppearance = appearance17;
            this.GroupBoxSendInfor.Controls.Add(this.radioButtonEnter);
            this.GroupBoxSendInfor.Controls.Add(this.radioButtonCtrlEnter);
            this.GroupBoxSendInfor.DefaultProperty = true;
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BackColor2 = System.Drawing.Color.Transparent;
            this.GroupBoxSendInfor.HeaderAppearance = appearance18;
            this.GroupBoxSendInfor.Location = new System.Drawing.Point(4, 80);
            this.GroupBoxSendInfor.Name = "GroupBoxSendInfor";
            this.GroupBoxSendInfor.Size = new System.Drawing.Size(522, 60);
            this.GroupBoxSendInfor.SupportThemes = false;
            this.GroupBoxSendInfor.TabIndex = 1;
            this.GroupBoxSendInfor.TabStop = false;
            this.GroupBoxSendInfor.Text = "发送消息";
            // 
            // radioButtonEnter
            // 
            this.radioButtonEnter.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonEnter.CheckedValue = "true";
            this.radioButtonEnter.ColumnName = null;
            this.radioButtonEnter.ControlText = "false";
            this.radioButtonEnter.DataType = HJMainUI.HJControls.HJDataType.String;
            this.radioButtonEnter.Location = new System.Drawing.Point(165, 26);
            this.radioButtonEnter.Name = "radioButtonEnter";
            this.radioButtonEnter.Size = new System.Drawing.Size(131, 20);
            this.radioButtonEnter.TabIndex = 1;
            this.radioButtonEnter.TabStop = true;
            this.radioButtonEnter.Text = "Enter发送";
            // 
            // radioButtonCtrlEnter
            // 
            this.radioButtonCtrlEnter.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCtrlEnter.Checked = true;
            this.radioButtonCtrlEnter.CheckedValue = "true";
            this.radioButtonCtrlEnter.ColumnName = null;
            this.radioButtonCtrlEnter.ControlText = "true";
            this.radioButtonCtrlEnter.DataType = HJMainUI.HJControls.HJDataType.String;
            this.radioButtonCtrlEnter.Location = new System.Drawing.Point(28, 26);
            this.radioButtonCtrlEnter.Name = "radioButtonCtrlEnter";
            this.radioButtonCtrlEnter.Size = new System.Drawing.Size(122, 20);
            this.radioButtonCtrlEnter.TabIndex = 0;
            this.radioButtonCtrlEnter.TabStop = true;
            this.radioButtonCtrlEnter.Text = "Ctrl+Enter发送";
            // 
            // FrmPersonalNormal
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(528, 519);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBoxSendInfor);
            this.Controls.Add(this.panel1);
            this.Name = "FrmPersonalNormal";
            this.ShowInTaskbar = false;
            this.Text = "常规";
            this.Load += new System.EventHandler(this.FrmPersonalNormal_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox6)).EndInit();
            this.GroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBoxState)).EndInit();
            this.GroupBoxState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChangeTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBoxLogin)).EndInit();
            this.GroupBoxLogin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox1)).EndInit();
            this.GroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInvite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBox2)).EndInit();
            this.GroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupBoxSendInfor)).EndInit();
            this.GroupBoxSendInfor.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 加载
        /// </summary>
        private void LoadStickTime()
        {
            // Select is used only to test whether the user already has a stick-time row. The value
            // itself is read through FindByUserId.
            DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.Select(DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.UserIdColumn.ColumnName + "='" + HJCommon.HJSession.Instance.Credential.UserId + "'");
            if (rows.Length > 0)
            {
                this.numericUpDown1.ControlText = ((DataSetCallerStickTime.StickTimeRow)DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.FindByUserId(HJCommon.HJSession.Instance.Credential.UserId))[DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.StickTimesColumn.ColumnName.Trim()].ToString();
            }
            else
            {
                // With no stored row the display defaults to 30 minutes.
                this.numericUpDown1.ControlText = "30";
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveStickTime()
        {
            DataSetCallerStickTime.StickTimeRow row;
            // This uses the same existence test as LoadStickTime: update the row in place if
            // present, otherwise add a new row for this user.
            DataRow[] rows = DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.Select(DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.UserIdColumn.ColumnName + "='" + HJCommon.HJSession.Instance.Credential.UserId + "'");
            if (rows.Length > 0)
            {
                ((DataSetCallerStickTime.StickTimeRow)DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.FindByUserId(HJCommon.HJSession.Instance.Credential.UserId))[DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.StickTimesColumn.ColumnName.Trim()] = this.numericUpDown1.Value.ToString();
            }
            else
            {
                row = DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.NewStickTimeRow();
                row.UserId = HJCommon.HJSession.Instance.Credential.UserId;
                row.StickTimes = this.numericUpDown1.Value.ToString();
                DataAccessHelper.Instance.AccessCenter.LocalCallerStickTime.StickTime.AddStickTimeRow(row);
            }
            // Persists the stick-time table whether the row was updated or added.
            DataAccessHelper.Instance.AccessCenter.SaveLocalCallerStickTime();
        }

        #region 继承于基类
        public override void SaveData()
        {
            // The base save runs first; only the steps below report success or failure.
            base.SaveData();
            try
            {
                if (this.checkBoxAutoLogin.Checked)
                {
                    // This assumes PersonalSetting has at least one row. An empty table throws
                    // here, and the catch reports failure.
                    DataAccessHelper.Instance.AccessCenter.LocalLoginSettings.PersonalSetting[0].AutoLogin = true;
                }
                else
                {
                    DataAccessHelper.Instance.AccessCenter.LocalLoginSettings.PersonalSetting[0].AutoLogin = false;
                }

                normalRow.AutoRunSystem = this.checkBoxRunSystem.Checked;
                normalRow.CtrlEnterSendMsg = this.radioButtonCtrlEnter.Checked;
                normalRow.InviteExpireTime = this.numericUpDownInvite.Value.ToString();
                // Registry work happens mid-save, but SetAutoRun swallows its own exceptions, so a
                // registry failure does not stop the save.
                SetAutoRun();

                // The minimize choice is stored as a code: taskbar "0", tray "1", both "2". If no
                // button is checked, it is stored as an empty string.
                if (this.rbTaskBar.Checked)
                {
                    normalRow.ReduceType = "0";
                }
                else if (this.rbSystemPlate.Checked)
                {
                    normalRow.ReduceType = "1";
                }
                else if (this.rbReduceBoth.Checked)
                {
                    normalRow.ReduceType = "2";
                }
                else normalRow.ReduceType = "";


                // The flags are stored as "1" or "0" strings. BindControls treats an empty value
                // as "1".
                if (this.checkBoxAutoChangeState.Checked)
                {
                    normalRow.IsAutoChangeState = "1";
                }
                else
                {
                    normalRow.IsAutoChangeState = "0";
                }
                if (this.checkBoxAutoCancelState.Checked)
                {
                    normalRow.IsCancelState = "1";
                }
                else
                {
                    normalRow.IsCancelState = "0";
                }
                normalRow.ChangeStateTime = this.numericUpDownChangeTime.Value.ToString();

                // The settings row is saved before the stick time. If SaveStickTime throws, the
                // settings are already persisted but the page still reports failure.
                DataAccessHelper.Instance.AccessCenter.SaveLocalPersonalSettings();


                SaveStickTime();

                this.OnSaveSuccess();
                this.IsSaveSuccess = true;
                // IsChange is cleared only on success, so a failed save leaves the page marked as
                // edited.
                this.IsChange = false;
            }
            catch
            {
                this.OnSaveFailure();
                this.IsSaveSuccess = false;
            }
        }

        public override void CancelData()
        {
            // Re-reading from the unchanged stored row and stick-time table overwrites any unsaved
            // edits in the controls.
            BindControls();
            LoadStickTime();
            base.CancelData();
        }
        #endregion

        /// <summary>
        /// 设置自启动
        /// </summary>
        private void SetAutoRun()
        {
            try
            {
                RegistryKey HKLM = Registry.LocalMachine;
                // CreateSubKey opens the machine-wide Run key, creating it if absent. Writing
                // under LocalMachine needs rights the process may lack; the empty catch absorbs
                // that.
                RegistryKey run = HKLM.CreateSubKey("software\\microsoft\\windows\\CurrentVersion\\run");

                if (this.checkBoxRunSystem.Checked)
                {
                    // The value holds the running executable's path, so Windows starts this same
                    // file at logon.
                    run.SetValue("HJLiveChat", Application.ExecutablePath);


                }
                else
                {
                    DeleteStartup();
                    // When disabled, the value is kept but set to an empty string instead of being
                    // removed. Leftover shortcuts in the all-users Startup folder are deleted
                    // first.
                    run.SetValue("HJLiveChat", "");
                }

            }
            catch { }
        }

        /// <summary>
        /// 删除启动项中的旧软件
        /// </summary>
        private void DeleteStartup()
        {
            string fileStr = GetStartupPath();
            // A missing folder is not an error; the method just returns.
            if (!Directory.Exists(fileStr))
            {
                return;
            }
            string[] strs = Directory.GetFiles(fileStr);
            if (strs != null && strs.Length > 0)
            {
                foreach (string str in strs)
                {
                    if (!File.Exists(str))
                    {
                        continue;
                    }

                    // Only the first file whose full path contains the fixed marker text is
                    // deleted, then the loop stops.
                    if (str.IndexOf("5107网站伴侣") >= 0)
                    {
                        File.Delete(str);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        private void BindControls()
        {
            // Values go in through ControlText as lowercase "true"/"false", the string form
            // matching each control's CheckedValue of "true".
            this.checkBoxAutoLogin.ControlText = DataAccessHelper.Instance.AccessCenter.LocalLoginSettings.PersonalSetting[0].AutoLogin.ToString().ToLower();
            this.checkBoxRunSystem.ControlText = normalRow.AutoRunSystem.ToString().ToLower();
            this.radioButtonCtrlEnter.ControlText = normalRow.CtrlEnterSendMsg.ToString().ToLower();
            this.radioButtonEnter.ControlText = (!normalRow.CtrlEnterSendMsg).ToString().ToLower();

            this.numericUpDownInvite.ControlText = normalRow.InviteExpireTime;

            // An empty code leaves all three buttons as they are. Any code other than "0" or "1"
            // selects "both", for example "2" or "7".
            if (normalRow.ReduceType != "")
            {
                if (normalRow.ReduceType == "0") this.rbTaskBar.ControlText = "true";
                else if (normalRow.ReduceType == "1") this.rbSystemPlate.ControlText = "true";
                else this.rbReduceBoth.ControlText = "true";
            }

            // Auto-switch defaults to on when nothing is stored. For example null gives "true",
            // "1" gives "true" and "0" gives "false".
            if (FunctionUtility.Instance.IsNullOrEmpty(normalRow.IsAutoChangeState) || normalRow.IsAutoChangeState.Equals("1"))
            {
                this.checkBoxAutoChangeState.ControlText = "true";
            }
            else
            {
                this.checkBoxAutoChangeState.ControlText = "false";
            }
            if (FunctionUtility.Instance.IsNullOrEmpty(normalRow.IsCancelState) || normalRow.IsCancelState.Equals("1"))
            {
                this.checkBoxAutoCancelState.ControlText = "true";
            }
            else
            {
                this.checkBoxAutoCancelState.ControlText = "false";
            }
            if (FunctionUtility.Instance.IsNullOrEmpty(normalRow.ChangeStateTime))
            {
                // With nothing stored, the idle time defaults to 10 minutes.
                this.numericUpDownChangeTime.ControlText = "10";
            }
            else
            {
                this.numericUpDownChangeTime.ControlText = normalRow.ChangeStateTime;
            }


        }
        private void FrmPersonalNormal_Load(object sender, EventArgs e)
        {
            // Controls are filled before change tracking is attached. The tracker is created only
            // if none exists yet, then registered on this form.
            BindControls();
            if (checkedControlValue == null)
                checkedControlValue = new HJMainUI.CommonClass.CheckedControlValue();

            checkedControlValue.RegisterEvent(this);
            checkedControlValue.CheckedValueChanged += new HJMainUI.CommonClass.ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
        }

        public void BeforeFrmPersonalMainShow()
        {
            if (normalRow != null)
            {
                // This sets Checked directly instead of ControlText. An empty code clears all
                // three buttons, unlike BindControls, which leaves them alone.
                if (normalRow.ReduceType != "")
                {
                    if (normalRow.ReduceType == "0") this.rbTaskBar.Checked = true;
                    else if (normalRow.ReduceType == "1") this.rbSystemPlate.Checked = true;
                    else this.rbReduceBoth.Checked = true;
                }
                else
                {
                    this.rbTaskBar.Checked = false;
                    this.rbSystemPlate.Checked = false;
                    this.rbReduceBoth.Checked = false;
                }
            }
        }

        private void checkBoxAutoChangeState_CheckedChanged(object sender, EventArgs e)
        {
            // The cancel-state box and idle-minutes box are usable only while auto switching is
            // checked. In the designer both start disabled.
            this.checkBoxAutoCancelState.Enabled = this.checkBoxAutoChangeState.Checked;
            this.numericUpDownChangeTime.Enabled = this.checkBoxAutoChangeState.Checked;
        }

        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            bool isChange = false;
            // The tracker compares the form's controls and reports through the ref flag whether
            // anything now differs.
            checkedControlValue.CheckedIsChanged(this, ref isChange);
            this.IsChange = isChange;

            // Feedback is cleared only when a real change is detected.
            if (isChange)
                this.ClearFeedBackContent();
        }
    }
}
