/*
 * Filter panel for a chat-record section. It collects filters: operator, keyword, nickname, chat
 * duration in minutes, and a date range of at most 10 days that ends no later than today. It then
 * drives asynchronous web calls whose completion events it subscribes to on first activation. A
 * query first asks for the record count; the count reply resets the page grid, attaches the paging
 * handler and fetches page 1, and each later page change fetches the page starting at (page - 1) *
 * StepLenth into the shared LocalChatRecords set. Excel export fetches the records, asks for a
 * file and writes the workbook on a background thread that hands UI cleanup back through Invoke.
 * Packed-file download sends a date, or an empty string, and opens the returned address.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Excel;
using System.Reflection;

using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

using HJMainUI.HJControls;
using HJControlLibrary;
using HJCommon.Helper;
using HJCommon.HJBusiness;
using HJMainUI.CommonClass;
using HJMainUI.HJOutLook;


namespace HJMainUI.SectionChatRecord
{
    /// <summary>
    /// Its Subject must be a ChatRecordSubject, and the whole panel's enabled state follows that
    /// subject's controller.
    /// </summary>
    public class ChatRecordControl : SectionControl
    {
        /// <summary>
        /// Request-type filter. The constructor hides it and its label, so the user cannot move it
        /// off the default row selected on first activation.
        /// </summary>
        private HJComBox comBoxInvite;
        private HJBaseButton btnRetrieve;
        private HJControls.HJUserRoleControl.HJManagedOperator comboBoxOperator;
        private UltraExplorerBarContainerControl ultraExplorerContainerDownload;
        private UltraExplorerBarContainerControl ultraExplorerContainerShowType;
        private HJTextBox txtKeyName;
        private HJTextBox txtKeyword;
        private HJLabel hjLabel8;
        private HJLabel hjLabel7;
        private HJLabel hjLabel4;
        /// <summary>
        /// Duration bounds in minutes, 0 to 1440, defaulting to 60 (upper) and 0 (lower). Every
        /// request sends them multiplied by 60 as strings, so the defaults go out as "3600" and
        /// "0".
        /// </summary>
        private HJNumericUpDown t_UpMinute;
        private HJLabel hjLabel3;
        private HJNumericUpDown t_DownMinute;
        /// <summary>
        /// Query range. Four handlers each check it before calling the web service: DateFrom must
        /// not be after DateTo, DateTo must not be after today, and the span must be at most 10
        /// days.
        /// </summary>
        private DateTimePicker DateTo;
        private DateTimePicker DateFrom;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private HJBaseButton btnExcel;
        private SaveFileDialog saveFileDialog1;
        private ControlExplorerBar controlExplorerBar1;
        private HJLabel lblDept;
        private HJLabel lblOperator;
        private HJLabel hjLabel2;
        private HJBaseButton btnDownload;
        /// <summary>
        /// Filled by InitializeDateComBox with the last month of dates, newest first; its trimmed
        /// text is the date passed to DownloadPackedChatFile.
        /// </summary>
        private HJComBox comboBoxDateDownload;
        private HJBaseButton btnDownloadAll;

        /// <summary>
        /// Set through the Subject property and used to reach ActiveView for progress bars and grid
        /// refresh.
        /// </summary>
        private ChatRecordSubject subject;
        /// <summary>
        /// Lets the Excel worker thread run ClosePrograssBar1 on the UI thread through Invoke.
        /// </summary>
        private delegate void ClosePrograssBar();
        /// <summary>
        /// Worker running ExcelOutput; ExcelOutput clears this reference in its finally block.
        /// </summary>
        Thread thread = null;
        /// <summary>
        /// Path chosen in the save dialog on the UI thread and read by ExcelOutput on the worker
        /// thread.
        /// </summary>
        private string excelFileName = "";
        /// <summary>
        /// Records handed from the export reply to ExcelOutput; they are assigned before the thread
        /// starts, so the worker sees the current export.
        /// </summary>
        private HJCommon.DataAccess.DataSetChatRecords chatRecords=null;

        public ChatRecordControl()
        {
            InitializeComponent();

            this.controlExplorerBar1.ViewStyle = UltraExplorerBarViewStyle.XPExplorerBar;
            this.controlExplorerBar1.Style = UltraExplorerBarStyle.ExplorerBar;
            // Most setup waits for the first activation, handled in
            // ChatRecordControl_ControlActiveChanged.
            this.ControlActiveChanged += new SectionActivedChangedEventHandler(ChatRecordControl_ControlActiveChanged);
            
            // Hides the request-type label and combo box, then shifts every control still visible
            // in the filter container up 24 pixels to close the gap. For example, lblOperator
            // moves from top 38 to 14 and both buttons move from 208 to 184.
            this.lblDept.Visible = this.comBoxInvite.Visible = false;
            foreach (Control c in ultraExplorerContainerShowType.Controls)
            {
                if(c.Visible==true)
                    c.Top -= 24;
            }

            #region 设置数据控件窗体
            // Passes the query button and both download buttons to ControlCommandCenter with an
            // Enabled state and a number each; OnLoad does the same for the whole control.
            ControlCommandCenter.Instance.ChangeControlState(this.btnRetrieve, ControlStateEnum.Enabled, 38);
            ControlCommandCenter.Instance.ChangeControlState(this.btnDownload, ControlStateEnum.Enabled, 39);
            ControlCommandCenter.Instance.ChangeControlState(this.btnDownloadAll, ControlStateEnum.Enabled, 40);
            #endregion

  
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer layout with two explorer-bar groups. One is a filter container with the query
        /// and Excel buttons; the other is a download container with a date combo and two download
        /// buttons. Only the four button Click handlers are wired here.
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
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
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
            UltraExplorerBarGroup ultraExplorerBarGroup1 = new UltraExplorerBarGroup();
            UltraExplorerBarGroup ultraExplorerBarGroup2 = new UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            this.ultraExplorerContainerShowType = new UltraExplorerBarContainerControl();
            this.btnExcel = new HJBaseButton();
            this.txtKeyName = new HJTextBox();
            this.txtKeyword = new HJTextBox();
            this.hjLabel8 = new HJLabel();
            this.hjLabel7 = new HJLabel();
            this.hjLabel4 = new HJLabel();
            this.t_UpMinute = new HJNumericUpDown();
            this.hjLabel3 = new HJLabel();
            this.t_DownMinute = new HJNumericUpDown();
            this.DateTo = new DateTimePicker();
            this.DateFrom = new DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comBoxInvite = new HJComBox();
            this.comboBoxOperator = new HJControls.HJUserRoleControl.HJManagedOperator();
            this.lblDept = new HJLabel();
            this.lblOperator = new HJLabel();
            this.btnRetrieve = new HJBaseButton();
            this.ultraExplorerContainerDownload = new UltraExplorerBarContainerControl();
            this.btnDownload = new HJBaseButton();
            this.comboBoxDateDownload = new HJComBox();
            this.hjLabel2 = new HJLabel();
            this.btnDownloadAll = new HJBaseButton();
            this.controlExplorerBar1 = new ControlExplorerBar();
            this.ultraExplorerContainerShowType.SuspendLayout();
            ((ISupportInitialize)(this.txtKeyName)).BeginInit();
            ((ISupportInitialize)(this.txtKeyword)).BeginInit();
            ((ISupportInitialize)(this.t_UpMinute)).BeginInit();
            ((ISupportInitialize)(this.t_DownMinute)).BeginInit();
            ((ISupportInitialize)(this.comBoxInvite)).BeginInit();
            ((ISupportInitialize)(this.comboBoxOperator)).BeginInit();
            this.ultraExplorerContainerDownload.SuspendLayout();
            ((ISupportInitialize)(this.comboBoxDateDownload)).BeginInit();
            ((ISupportInitialize)(this.controlExplorerBar1)).BeginInit();
            this.controlExplorerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraExplorerContainerShowType
            // 
            this.ultraExplorerContainerShowType.Controls.Add(this.btnExcel);
            this.ultraExplorerContainerShowType.Controls.Add(this.txtKeyName);
            this.ultraExplorerContainerShowType.Controls.Add(this.txtKeyword);
            this.ultraExplorerContainerShowType.Controls.Add(this.hjLabel8);
            this.ultraExplorerContainerShowType.Controls.Add(this.hjLabel7);
            this.ultraExplorerContainerShowType.Controls.Add(this.hjLabel4);
            this.ultraExplorerContainerShowType.Controls.Add(this.t_UpMinute);
            this.ultraExplorerContainerShowType.Controls.Add(this.hjLabel3);
            this.ultraExplorerContainerShowType.Controls.Add(this.t_DownMinute);
            this.ultraExplorerContainerShowType.Controls.Add(this.DateTo);
            this.ultraExplorerContainerShowType.Controls.Add(this.DateFrom);
            this.ultraExplorerContainerShowType.Controls.Add(this.label6);
            this.ultraExplorerContainerShowType.Controls.Add(this.label5);
            this.ultraExplorerContainerShowType.Controls.Add(this.comBoxInvite);
            this.ultraExplorerContainerShowType.Controls.Add(this.comboBoxOperator);
            this.ultraExplorerContainerShowType.Controls.Add(this.lblDept);
            this.ultraExplorerContainerShowType.Controls.Add(this.lblOperator);
            this.ultraExplorerContainerShowType.Controls.Add(this.btnRetrieve);
            this.ultraExplorerContainerShowType.Location = new System.Drawing.Point(4, 30);
            this.ultraExplorerContainerShowType.Name = "ultraExplorerContainerShowType";
            this.ultraExplorerContainerShowType.Size = new System.Drawing.Size(200, 258);
            this.ultraExplorerContainerShowType.TabIndex = 0;
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnExcel.Appearance = appearance1;
            this.btnExcel.ControlContainer = null;
            this.btnExcel.DefaultProperty = true;
            this.btnExcel.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance2.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnExcel.HotTrackAppearance = appearance2;
            this.btnExcel.ImeMode = ImeMode.On;
            this.btnExcel.Location = new System.Drawing.Point(104, 208);
            this.btnExcel.Name = "btnExcel";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnExcel.PressedAppearance = appearance3;
            this.btnExcel.ShowFocusRect = false;
            this.btnExcel.Size = new System.Drawing.Size(80, 24);
            this.btnExcel.SupportThemes = false;
            this.btnExcel.TabIndex = 88;
            this.btnExcel.Text = "导出Excel";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // txtKeyName
            // 
            this.txtKeyName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtKeyName.Appearance = appearance4;
            this.txtKeyName.CheckSpecialChar = false;
            this.txtKeyName.ColumnName = null;
            this.txtKeyName.ControlText = "";
            this.txtKeyName.DataType = HJDataType.String;
            this.txtKeyName.DefaultProperty = true;
            this.txtKeyName.EmptyErrMessage = "该项不允许为空！";
            this.txtKeyName.ImeMode = ImeMode.On;
            this.txtKeyName.IsCheckingEmpty = false;
            this.txtKeyName.Location = new System.Drawing.Point(74, 87);
            this.txtKeyName.MaxLength = 200;
            this.txtKeyName.Name = "txtKeyName";
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtKeyName.NullTextAppearance = appearance5;
            this.txtKeyName.Size = new System.Drawing.Size(110, 21);
            this.txtKeyName.TabIndex = 87;
            // 
            // txtKeyword
            // 
            this.txtKeyword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance6.BorderColor = System.Drawing.SystemColors.Control;
            appearance6.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtKeyword.Appearance = appearance6;
            this.txtKeyword.CheckSpecialChar = false;
            this.txtKeyword.ColumnName = null;
            this.txtKeyword.ControlText = "";
            this.txtKeyword.DataType = HJDataType.String;
            this.txtKeyword.DefaultProperty = true;
            this.txtKeyword.EmptyErrMessage = "该项不允许为空！";
            this.txtKeyword.ImeMode = ImeMode.On;
            this.txtKeyword.IsCheckingEmpty = false;
            this.txtKeyword.Location = new System.Drawing.Point(74, 63);
            this.txtKeyword.MaxLength = 200;
            this.txtKeyword.Name = "txtKeyword";
            appearance7.BorderColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtKeyword.NullTextAppearance = appearance7;
            this.txtKeyword.Size = new System.Drawing.Size(110, 21);
            this.txtKeyword.TabIndex = 86;
            // 
            // hjLabel8
            // 
            this.hjLabel8.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel8.ColumnName = null;
            this.hjLabel8.ControlText = "昵    称";
            this.hjLabel8.DataType = HJDataType.String;
            this.hjLabel8.DefaultProperty = true;
            this.hjLabel8.Location = new System.Drawing.Point(10, 87);
            this.hjLabel8.Name = "hjLabel8";
            this.hjLabel8.Size = new System.Drawing.Size(56, 14);
            this.hjLabel8.TabIndex = 85;
            this.hjLabel8.Text = "昵    称";
            // 
            // hjLabel7
            // 
            this.hjLabel7.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel7.ColumnName = null;
            this.hjLabel7.ControlText = "关 键 词";
            this.hjLabel7.DataType = HJDataType.String;
            this.hjLabel7.DefaultProperty = true;
            this.hjLabel7.Location = new System.Drawing.Point(10, 63);
            this.hjLabel7.Name = "hjLabel7";
            this.hjLabel7.Size = new System.Drawing.Size(62, 14);
            this.hjLabel7.TabIndex = 84;
            this.hjLabel7.Text = "关 键 词";
            // 
            // hjLabel4
            // 
            this.hjLabel4.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel4.ColumnName = null;
            this.hjLabel4.ControlText = "->";
            this.hjLabel4.DataType = HJDataType.String;
            this.hjLabel4.DefaultProperty = true;
            this.hjLabel4.Location = new System.Drawing.Point(125, 119);
            this.hjLabel4.Name = "hjLabel4";
            this.hjLabel4.Size = new System.Drawing.Size(24, 14);
            this.hjLabel4.TabIndex = 83;
            this.hjLabel4.Text = "->";
            // 
            // t_UpMinute
            // 
            this.t_UpMinute.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.t_UpMinute.ColumnName = null;
            this.t_UpMinute.ControlText = "60";
            this.t_UpMinute.DataType = HJDataType.String;
            this.t_UpMinute.ImeMode = ImeMode.On;
            this.t_UpMinute.Location = new System.Drawing.Point(149, 119);
            this.t_UpMinute.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.t_UpMinute.Name = "t_UpMinute";
            this.t_UpMinute.Size = new System.Drawing.Size(40, 21);
            this.t_UpMinute.TabIndex = 82;
            this.t_UpMinute.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // hjLabel3
            // 
            this.hjLabel3.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel3.ColumnName = null;
            this.hjLabel3.ControlText = "通话时长(分)";
            this.hjLabel3.DataType = HJDataType.String;
            this.hjLabel3.DefaultProperty = true;
            this.hjLabel3.Location = new System.Drawing.Point(11, 119);
            this.hjLabel3.Name = "hjLabel3";
            this.hjLabel3.Size = new System.Drawing.Size(82, 14);
            this.hjLabel3.TabIndex = 81;
            this.hjLabel3.Text = "通话时长(分)";
            // 
            // t_DownMinute
            // 
            this.t_DownMinute.ColumnName = null;
            this.t_DownMinute.ControlText = "0";
            this.t_DownMinute.DataType = HJDataType.String;
            this.t_DownMinute.ImeMode = ImeMode.On;
            this.t_DownMinute.Location = new System.Drawing.Point(93, 119);
            this.t_DownMinute.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.t_DownMinute.Name = "t_DownMinute";
            this.t_DownMinute.Size = new System.Drawing.Size(30, 21);
            this.t_DownMinute.TabIndex = 80;
            // 
            // DateTo
            // 
            this.DateTo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.DateTo.Cursor = Cursors.Default;
            this.DateTo.CustomFormat = "\"yyyy年MM月dd日\"";
            this.DateTo.Location = new System.Drawing.Point(74, 175);
            this.DateTo.Name = "DateTo";
            this.DateTo.Size = new System.Drawing.Size(110, 21);
            this.DateTo.TabIndex = 79;
            this.DateTo.Value = new System.DateTime(2008, 11, 8, 0, 0, 0, 0);
            // 
            // DateFrom
            // 
            this.DateFrom.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.DateFrom.Cursor = Cursors.Default;
            this.DateFrom.CustomFormat = "\"yyyy年MM月dd日\"";
            this.DateFrom.Location = new System.Drawing.Point(74, 151);
            this.DateFrom.Name = "DateFrom";
            this.DateFrom.Size = new System.Drawing.Size(110, 21);
            this.DateFrom.TabIndex = 78;
            this.DateFrom.Value = new System.DateTime(2008, 11, 6, 0, 0, 0, 0);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(39, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 14);
            this.label6.TabIndex = 77;
            this.label6.Text = "至";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(39, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 14);
            this.label5.TabIndex = 76;
            this.label5.Text = "由";
            // 
            // comBoxInvite
            // 
            this.comBoxInvite.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BorderColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comBoxInvite.Appearance = appearance8;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.Control;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comBoxInvite.ButtonAppearance = appearance9;
            this.comBoxInvite.ColumnName = null;
            this.comBoxInvite.ControlText = "";
            this.comBoxInvite.DataType = HJDataType.String;
            this.comBoxInvite.DefaultProperty = true;
            this.comBoxInvite.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BackColor2 = System.Drawing.Color.White;
            this.comBoxInvite.ItemAppearance = appearance10;
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "客服邀请";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "访客请求";
            this.comBoxInvite.Items.Add(valueListItem1);
            this.comBoxInvite.Items.Add(valueListItem2);
            this.comBoxInvite.Location = new System.Drawing.Point(74, 10);
            this.comBoxInvite.Name = "comBoxInvite";
            this.comBoxInvite.Size = new System.Drawing.Size(110, 21);
            this.comBoxInvite.TabIndex = 6;
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            appearance11.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxOperator.Appearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.Control;
            appearance12.BackColor2 = System.Drawing.SystemColors.Control;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxOperator.ButtonAppearance = appearance12;
            this.comboBoxOperator.ColumnName = null;
            this.comboBoxOperator.ControlText = "";
            this.comboBoxOperator.DataType = HJDataType.String;
            this.comboBoxOperator.DefaultProperty = true;
            this.comboBoxOperator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.White;
            this.comboBoxOperator.ItemAppearance = appearance13;
            this.comboBoxOperator.Location = new System.Drawing.Point(74, 36);
            this.comboBoxOperator.Name = "comboBoxOperator";
            this.comboBoxOperator.Size = new System.Drawing.Size(110, 21);
            this.comboBoxOperator.TabIndex = 5;
            // 
            // lblDept
            // 
            this.lblDept.BackColor = System.Drawing.Color.Transparent;
            this.lblDept.ColumnName = null;
            this.lblDept.ControlText = "请求类型";
            this.lblDept.DataType = HJDataType.String;
            this.lblDept.DefaultProperty = true;
            this.lblDept.Location = new System.Drawing.Point(10, 12);
            this.lblDept.Name = "lblDept";
            this.lblDept.Size = new System.Drawing.Size(62, 14);
            this.lblDept.TabIndex = 1;
            this.lblDept.Text = "请求类型";
            // 
            // lblOperator
            // 
            this.lblOperator.BackColor = System.Drawing.Color.Transparent;
            this.lblOperator.ColumnName = null;
            this.lblOperator.ControlText = "客    服";
            this.lblOperator.DataType = HJDataType.String;
            this.lblOperator.DefaultProperty = true;
            this.lblOperator.Location = new System.Drawing.Point(10, 38);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(62, 14);
            this.lblOperator.TabIndex = 1;
            this.lblOperator.Text = "客    服";
            // 
            // btnRetrieve
            // 
            appearance14.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance14.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance14.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance14.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnRetrieve.Appearance = appearance14;
            this.btnRetrieve.ControlContainer = null;
            this.btnRetrieve.DefaultProperty = true;
            this.btnRetrieve.FlatMode = true;
            appearance15.BackColor = System.Drawing.Color.White;
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance15.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance15.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnRetrieve.HotTrackAppearance = appearance15;
            this.btnRetrieve.ImeMode = ImeMode.On;
            this.btnRetrieve.Location = new System.Drawing.Point(14, 208);
            this.btnRetrieve.Name = "btnRetrieve";
            appearance16.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnRetrieve.PressedAppearance = appearance16;
            this.btnRetrieve.ShowFocusRect = false;
            this.btnRetrieve.Size = new System.Drawing.Size(80, 24);
            this.btnRetrieve.SupportThemes = false;
            this.btnRetrieve.TabIndex = 3;
            this.btnRetrieve.Text = "提交查询";
            this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
            // 
            // ultraExplorerContainerDownload
            // 
            this.ultraExplorerContainerDownload.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ultraExplorerContainerDownload.Controls.Add(this.btnDownload);
            this.ultraExplorerContainerDownload.Controls.Add(this.comboBoxDateDownload);
            this.ultraExplorerContainerDownload.Controls.Add(this.hjLabel2);
            this.ultraExplorerContainerDownload.Controls.Add(this.btnDownloadAll);
            this.ultraExplorerContainerDownload.Location = new System.Drawing.Point(2, 327);
            this.ultraExplorerContainerDownload.Name = "ultraExplorerContainerDownload";
            this.ultraExplorerContainerDownload.Size = new System.Drawing.Size(204, 210);
            this.ultraExplorerContainerDownload.TabIndex = 2;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            appearance17.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance17.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance17.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDownload.Appearance = appearance17;
            this.btnDownload.ControlContainer = null;
            this.btnDownload.DefaultProperty = true;
            this.btnDownload.FlatMode = true;
            appearance18.BackColor = System.Drawing.Color.White;
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance18.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance18.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnDownload.HotTrackAppearance = appearance18;
            this.btnDownload.ImeMode = ImeMode.On;
            this.btnDownload.Location = new System.Drawing.Point(158, 6);
            this.btnDownload.Name = "btnDownload";
            appearance19.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnDownload.PressedAppearance = appearance19;
            this.btnDownload.ShowFocusRect = false;
            this.btnDownload.Size = new System.Drawing.Size(44, 24);
            this.btnDownload.SupportThemes = false;
            this.btnDownload.TabIndex = 3;
            this.btnDownload.Text = "导出";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // comboBoxDateDownload
            // 
            appearance20.BackColor = System.Drawing.Color.White;
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxDateDownload.Appearance = appearance20;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.Control;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxDateDownload.ButtonAppearance = appearance21;
            this.comboBoxDateDownload.ColumnName = null;
            this.comboBoxDateDownload.ControlText = "";
            this.comboBoxDateDownload.DataType = HJDataType.String;
            this.comboBoxDateDownload.DefaultProperty = true;
            this.comboBoxDateDownload.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.BackColor2 = System.Drawing.Color.White;
            this.comboBoxDateDownload.ItemAppearance = appearance22;
            this.comboBoxDateDownload.Location = new System.Drawing.Point(52, 8);
            this.comboBoxDateDownload.Name = "comboBoxDateDownload";
            this.comboBoxDateDownload.Size = new System.Drawing.Size(104, 21);
            this.comboBoxDateDownload.TabIndex = 2;
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "日期";
            this.hjLabel2.DataType = HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(10, 12);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(40, 14);
            this.hjLabel2.TabIndex = 1;
            this.hjLabel2.Text = "日期";
            // 
            // btnDownloadAll
            // 
            this.btnDownloadAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            appearance23.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            appearance23.BackColor2 = System.Drawing.Color.FromArgb(180, 175, 190);
            appearance23.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance23.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance23.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnDownloadAll.Appearance = appearance23;
            this.btnDownloadAll.ControlContainer = null;
            this.btnDownloadAll.DefaultProperty = true;
            this.btnDownloadAll.FlatMode = true;
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance24.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance24.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnDownloadAll.HotTrackAppearance = appearance24;
            this.btnDownloadAll.ImeMode = ImeMode.On;
            this.btnDownloadAll.Location = new System.Drawing.Point(82, 38);
            this.btnDownloadAll.Name = "btnDownloadAll";
            appearance25.BorderColor = System.Drawing.Color.FromArgb(116, 149, 203);
            appearance25.BorderColor3DBase = System.Drawing.Color.FromArgb(116, 149, 203);
            this.btnDownloadAll.PressedAppearance = appearance25;
            this.btnDownloadAll.ShowFocusRect = false;
            this.btnDownloadAll.Size = new System.Drawing.Size(80, 24);
            this.btnDownloadAll.SupportThemes = false;
            this.btnDownloadAll.TabIndex = 3;
            this.btnDownloadAll.Text = "导出全部";
            this.btnDownloadAll.Click += new System.EventHandler(this.btnDownloadAll_Click);
            // 
            // controlExplorerBar1
            // 
            appearance26.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            appearance26.BackColor2 = System.Drawing.Color.FromArgb(247, 248, 253);
            this.controlExplorerBar1.Appearance = appearance26;
            this.controlExplorerBar1.Controls.Add(this.ultraExplorerContainerShowType);
            this.controlExplorerBar1.Controls.Add(this.ultraExplorerContainerDownload);
            this.controlExplorerBar1.Dock = DockStyle.Fill;
            ultraExplorerBarGroup1.Container = this.ultraExplorerContainerShowType;
            ultraExplorerBarGroup1.Settings.ContainerHeight = 258;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Bottom = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Left = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Right = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Top = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Bottom = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Left = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Right = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Top = 0;
            ultraExplorerBarGroup1.Text = "显示方式";
            ultraExplorerBarGroup2.Container = this.ultraExplorerContainerDownload;
            ultraExplorerBarGroup2.Settings.ContainerHeight = 210;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Bottom = 0;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Left = 1;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Right = 1;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Top = 2;
            ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Bottom = 0;
            ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Left = 0;
            ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Right = 0;
            ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Top = 0;
            ultraExplorerBarGroup2.Text = "下载对话记录";
            this.controlExplorerBar1.Groups.AddRange(new UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2});
            appearance27.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            appearance27.BackColor2 = System.Drawing.Color.FromArgb(247, 248, 253);
            this.controlExplorerBar1.GroupSettings.AppearancesSmall.Appearance = appearance27;
            appearance28.BackColor = System.Drawing.Color.FromArgb(175, 200, 245);
            appearance28.BackColor2 = System.Drawing.Color.FromArgb(90, 135, 215);
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.controlExplorerBar1.GroupSettings.AppearancesSmall.HeaderAppearance = appearance28;
            this.controlExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            this.controlExplorerBar1.GroupSpacing = 5;
            this.controlExplorerBar1.Location = new System.Drawing.Point(0, 0);
            this.controlExplorerBar1.Margins.Bottom = 0;
            this.controlExplorerBar1.Margins.Left = 1;
            this.controlExplorerBar1.Margins.Right = 1;
            this.controlExplorerBar1.Margins.Top = 2;
            this.controlExplorerBar1.Name = "controlExplorerBar1";
            this.controlExplorerBar1.Scrollbars = Infragistics.Win.UltraWinExplorerBar.ScrollbarStyle.Scrollbar;
            this.controlExplorerBar1.ShowDefaultContextMenu = false;
            this.controlExplorerBar1.Size = new System.Drawing.Size(208, 418);
            this.controlExplorerBar1.SupportThemes = false;
            this.controlExplorerBar1.TabIndex = 0;
            this.controlExplorerBar1.ViewStyle = UltraExplorerBarViewStyle.XPExplorerBar;
            // 
            // ChatRecordControl
            // 
            this.Controls.Add(this.controlExplorerBar1);
            this.Name = "ChatRecordControl";
            this.Size = new System.Drawing.Size(208, 418);
            this.ultraExplorerContainerShowType.ResumeLayout(false);
            ((ISupportInitialize)(this.txtKeyName)).EndInit();
            ((ISupportInitialize)(this.txtKeyword)).EndInit();
            ((ISupportInitialize)(this.t_UpMinute)).EndInit();
            ((ISupportInitialize)(this.t_DownMinute)).EndInit();
            ((ISupportInitialize)(this.comBoxInvite)).EndInit();
            ((ISupportInitialize)(this.comboBoxOperator)).EndInit();
            this.ultraExplorerContainerDownload.ResumeLayout(false);
            ((ISupportInitialize)(this.comboBoxDateDownload)).EndInit();
            ((ISupportInitialize)(this.controlExplorerBar1)).EndInit();
            this.controlExplorerBar1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public override HJOutLook.IOutLookSubject Subject
        {
            // Stores the value cast to ChatRecordSubject and subscribes to its controller's
            // EnabledChanged; each assignment adds another subscription.
            set
            {
                base.Subject = value;
                this.subject = value as ChatRecordSubject;
                this.subject.ChatRecordController.EnabledChanged += new EnabledChangedEventHandler(ChatRecordController_EnabledChanged);
            }
        }

        /// <summary>
        /// Copies the controller's enabled flag onto the whole panel.
        /// </summary>
        private void ChatRecordController_EnabledChanged(bool isEnabled)
        {
            this.Enabled = isEnabled;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ControlCommandCenter.Instance.ChangeControlState(this, ControlStateEnum.Enabled, 37);
        }
        

        #region Event

        /// <summary>
        /// 控件首次激活时初始化
        /// </summary>
        /// <param name="firstActived"></param>
        private void ChatRecordControl_ControlActiveChanged(bool firstActived)
        {
            // Runs only on the first activation. It fills the combo boxes, applies role rules,
            // sets the default filters and subscribes to the asynchronous completion events.
            // Because this happens once, later activations do not add duplicate handlers.
            if (firstActived)
            {
                InitializeDateComBox();
                this.comboBoxOperator.DefaultRowText = ResourceHelper.Instance.GetString("SMainUIChatRecordDefaultFilter");
                this.comboBoxOperator.InitializeOperator();
                Authorizationed();
                // The save dialog exists only from this point on, and the Excel export reply uses
                // it.
                this.saveFileDialog1 = new SaveFileDialog();
                // Puts the default filter row at index 0, ahead of the two designer items, using
                // the access center's DefaultRowID as its value.
                this.comBoxInvite.Items.Insert(0, DataAccessHelper.Instance.AccessCenter.DefaultRowID, ResourceHelper.Instance.GetString("SMainUIChatRecordDefaultFilter"));
                this.comBoxInvite.SelectedIndex = 0;
                this.comboBoxDateDownload.SelectedIndex = 0;
                // Starts the operator filter on the current user, even for roles that may change
                // it.
                this.comboBoxOperator.Value = HJCommon.HJSession.Instance.Credential.UserId;
                // The default range runs from yesterday to today, a one-day span that passes all
                // three date checks.
                this.DateTo.Value = System.DateTime.Now.Date;
                this.DateFrom.Value = System.DateTime.Now.Date.AddDays(-1);

                FunctionUtility.Instance.CurrentUserRoleChanged += new FunctionUtility.CurrentUserRoleChangedEventHandler(Instance_CurrentUserRoleChanged);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadPackedChatFileCompleted += new DownloadPackedChatFileCompletedEventHandler(IhjBusinessControl_DownloadPackedChatFileCompleted);
                BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadChatRecordsCompleted += new WebDownloadChatRecordsCompletedEventHandler(IhjBusinessWeb_WebDownloadChatRecordsCompleted);
                BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebGetChatRecordCountCompleted += new WebGetChatRecordCountCompletedEventHandler(IhjBusinessWeb_WebGetChatRecordCountCompleted);
                BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebGetChatRecordToExcelCompleted += new WebGetChatRecordToExcelEventHandle(IhjBusinessWeb_WebGetChatRecordToExcelCompleted);
            }
        }

        /// <summary>
        /// 根据当前用户角色设置界面权限
        /// </summary>
        private void Authorizationed()
        {
            // Ordinary operators cannot change the operator filter, and only system administrators
            // get the download group and the Excel button. When the filter is locked it is forced
            // back to the current user, so GetOperatorList sends only that user's id.
            this.comboBoxOperator.Enabled = FunctionUtility.Instance.currUserRole != FunctionUtility.EnumCurrUserRole.普通客服;
            this.ultraExplorerContainerDownload.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
            this.btnExcel.Enabled = FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员;
            if (!this.comboBoxOperator.Enabled)
                this.comboBoxOperator.Value = HJCommon.HJSession.Instance.Credential.UserId;
        }

        /// <summary>
        /// Reapplies the role rules whenever the current user's role changes.
        /// </summary>
        private void Instance_CurrentUserRoleChanged(FunctionUtility.EnumCurrUserRole newRole)
        {
            Authorizationed();
        }

        /// <summary>
        /// 点击查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            (MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView as FrmChatRecordMain).PageGrid.SelectedPageChanged -= new HJPageDataGrid.SelectedPageChangedEventHanlder(PageGrid_SelectedPageChanged);

            // The paging handler has just been detached, so page changes fetch nothing until a new
            // count arrives. The count reply attaches it again, and removing before adding keeps
            // at most one subscription.
            DateTime fromDate = this.DateFrom.Value;
            DateTime toDate = this.DateTo.Value;


            // Convert.ToInt32 rounds TotalDays to the nearest whole number, so a span of -0.4 days
            // rounds to 0 and passes this check.
            TimeSpan ts = toDate - fromDate;
            if (Convert.ToInt32(ts.TotalDays) < 0)
            {
                MsgBoxHelper.ShowErrorMessage("起始日期不能大于结束日期！");
                return;
            }
            // Compares calendar dates only: an end date of tomorrow gives 1 and is rejected, while
            // today gives 0 and passes.
            ts = toDate.Date - System.DateTime.Now.Date;
            if (Convert.ToInt32(ts.TotalDays) > 0)
            {
                MsgBoxHelper.ShowErrorMessage("日期区间不能跨越当天日期！");
                return;
            }

            // From day 1 to day 11 is 10 days and passes; to day 12 is 11 days and is rejected.
            ts = toDate - fromDate;
            if (Convert.ToInt32(ts.TotalDays) > 10)
            {
                MsgBoxHelper.ShowInformation("日期区间不能超过10天，请重新选择！");
                return;
            }

            //子程序调用
            this.Section.ActiveView.StartWorking(ResourceHelper.Instance.GetString("SMainUIDownloadChatRecordCount"), 120);

            // Asynchronous count request. The reply lands in
            // IhjBusinessWeb_WebGetChatRecordCountCompleted, which stops the busy state started
            // above.
            BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebGetChatRecordCount(
                GetInviteType(),
                GetOperatorList(),
                fromDate.ToString("yyyy-MM-dd"),
                toDate.ToString("yyyy-MM-dd"),
                string.Empty,
                new string[] { },
                (t_DownMinute.Value * 60).ToString(),
                (t_UpMinute.Value * 60).ToString(),
                txtKeyword.Text.Trim(), txtKeyName.Text.Trim());             
        }

        /// <summary>
        /// Maps the invite combo text to a service code: visitor request gives "0", operator
        /// invitation gives "1", and any other text, such as the default row, yields an empty
        /// string.
        /// </summary>
        private string GetInviteType()
        {
            string s = string.Empty;
            switch (comBoxInvite.Text)
            {
                case "访客请求":
                    s = "0";
                    break;
                case "客服邀请":
                    s = "1";
                    break;
                default:
                    break;
            }
            return s;
        }

        /// <summary>
        /// Returns null when nothing is selected and a single id for a chosen operator. For the
        /// default row, a system administrator gets {"0"} and any other role gets the value of
        /// every other item. With items [default, A, B] that is an array of 2 holding A and B; the
        /// array size requires exactly one item to carry the default text.
        /// </summary>
        private string[] GetOperatorList()
        {
            string[] operators = null;

            if (this.comboBoxOperator.Value != null)
            {
                if (this.comboBoxOperator.Text == this.comboBoxOperator.DefaultRowText)
                {
                    if (FunctionUtility.Instance.currUserRole == FunctionUtility.EnumCurrUserRole.系统管理员)
                    {
                        operators = new string[] { "0" };
                    }
                    else
                    {
                        int index = 0;
                        operators = new string[this.comboBoxOperator.Items.Count - 1];
                        for (int i = 0; i < this.comboBoxOperator.Items.Count; i++)
                        {
                            if (comboBoxOperator.Items[i].DisplayText != comboBoxOperator.DefaultRowText)
                            {
                                operators[index] = comboBoxOperator.Items[i].DataValue.ToString();
                                index++;
                            }
                        }
                    }
                }
                else
                {
                    operators = new string[] { this.comboBoxOperator.Value.ToString() };
                }
            }
            return operators;
        }

        /// <summary>
        /// ChatRecordDataGrid收到PageGrid选中页数据变化事件
        /// </summary>
        /// <param name="pageindex"></param>
        private void PageGrid_SelectedPageChanged(int pageindex)
        {
            //子程序调用
            subject.ActiveView.OpenDownLoadPrograssBar(120, false);
            
            // Repeats the query button's three date checks on the current picker values.
            DateTime fromDate = this.DateFrom.Value;
            DateTime toDate = this.DateTo.Value;


            TimeSpan ts = toDate - fromDate;
            if (Convert.ToInt32(ts.TotalDays) < 0)
            {
                MsgBoxHelper.ShowErrorMessage("起始日期不能大于结束日期！");
                return;
            }
            ts = toDate.Date - System.DateTime.Now.Date;
            if (Convert.ToInt32(ts.TotalDays) > 0)
            {
                MsgBoxHelper.ShowErrorMessage("日期区间不能跨越当天日期！");
                return;
            }

            ts = toDate - fromDate;
            if (Convert.ToInt32(ts.TotalDays) > 10)
            {
                MsgBoxHelper.ShowInformation("日期区间不能超过10天，请重新选择！");
                return;
            }

            // Zero-based start offset: with StepLenth "20", page 1 starts at 0 and page 3 at 40.
            // StepLenth is also sent as the page size.
            int StartRecord = (pageindex - 1) * Convert.ToInt32(HJSystemParams.SystemParams.Instance.StepLenth);
            BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadChatRecordList(
                GetInviteType(),
                GetOperatorList(),
                DateFrom.Value.ToString("yyyy-MM-dd"),
                DateTo.Value.ToString("yyyy-MM-dd"),
                string.Empty,
                new string[] { },
                (t_DownMinute.Value * 60).ToString(),
                (t_UpMinute.Value * 60).ToString(),
                StartRecord.ToString(),
                HJSystemParams.SystemParams.Instance.StepLenth, txtKeyword.Text.Trim(), txtKeyName.Text.Trim()); 
        }

        /// <summary>
        /// Requests the packed chat file for the selected date string; the completion handler opens
        /// the returned address or shows the error.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            //子程序调用
            this.Section.ActiveView.StartWorking(ResourceHelper.Instance.GetString("SMainUIDownloadChatRecord"), 120);

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadPackedChatFile(this.comboBoxDateDownload.Text.Trim());
        }

        /// <summary>
        /// An empty date string requests the packed file without a date; the value passed to
        /// StartWorking is 600 here rather than 120.
        /// </summary>
        private void btnDownloadAll_Click(object sender, EventArgs e)
        {
            //子程序调用
            this.Section.ActiveView.StartWorking(ResourceHelper.Instance.GetString("SMainUIDownloadChatRecord"), 600);

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadPackedChatFile("");
        }

        #endregion        

        #region S区===SectionChatRecord模块业务逻辑层==========
        
        #region M区===初始化功能==========
        /// <summary>
        /// 初始化下载的时间
        /// </summary>
        private void InitializeDateComBox()
        {

            // Lists each date from one month ago through today, newest first because each one is
            // inserted at index 0. Looping 32 times covers the longest case: if today is the 31st
            // and the previous month has 28 days, AddMonths(-1) lands on the 28th, and i = 31
            // reaches today. Dates past now are skipped, so shorter months simply stop adding.
            DateTime now = System.DateTime.Now.AddMonths(-1);
            for (int i = 0; i < 32; i++)
            {
                if (now.AddDays(i) <= System.DateTime.Now)
                {
                    string shortdate = FunctionUtility.Instance.FormatShortDateTime(now.AddDays(i));
                    this.comboBoxDateDownload.Items.Insert(0, shortdate, shortdate);
                }
            }
        }

        #endregion

        /// <summary>
        /// 下载对话记录压缩包完成后事件
        /// </summary>
        /// <param name="errMsg">错误信息</param>
        /// <param name="packURL">压缩包地址</param>
        private void IhjBusinessControl_DownloadPackedChatFileCompleted(string errMsg, string packURL)
        {
            // Ends the busy state started by either download button. An empty errMsg means packURL
            // is opened with StartExplore; otherwise the message is shown.
            this.Section.ActiveView.StopWorking();
            if(FunctionUtility.Instance.IsNullOrEmpty(errMsg))
                FunctionUtility.Instance.StartExplore(packURL);
            else
                MsgBoxHelper.ShowErrorMessage(errMsg);
        }

        /// <summary>
        /// 获取对话记录总条数完成后事件
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="count"></param>
        private void IhjBusinessWeb_WebGetChatRecordCountCompleted(string errMsg, int count)
        {
            // Count reply, which stops the busy indicator first. Only count is inspected: a
            // positive count prepares the page grid and fetches page 1, while zero or less clears
            // the grid caption and the local records.
            Section.ActiveView.StopWorking();

            if (count > 0)
            {
                // The pickers are read again here, so the checks and the first-page request use
                // whatever the controls hold when the reply arrives.
                DateTime fromDate = this.DateFrom.Value;
                DateTime toDate = this.DateTo.Value;

                TimeSpan ts = toDate - fromDate;
                if (Convert.ToInt32(ts.TotalDays) < 0)
                {
                    MsgBoxHelper.ShowErrorMessage("起始日期不能大于结束日期！");
                    return;
                }
                ts = toDate.Date - System.DateTime.Now.Date;
                if (Convert.ToInt32(ts.TotalDays) > 0)
                {
                    MsgBoxHelper.ShowErrorMessage("日期区间不能跨越当天日期！");
                    return;
                }

                ts = toDate - fromDate;
                if (Convert.ToInt32(ts.TotalDays) > 10)
                {
                    MsgBoxHelper.ShowInformation("日期区间不能超过10天，请重新选择！");
                    return;
                }

                //子程序调用
                this.Section.ActiveView.StartWorking(ResourceHelper.Instance.GetString("SMainUIDownloadChatRecord"), 120);

                (MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView as FrmChatRecordMain).PageGrid.CurrentIndex = 1;
                (MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView as FrmChatRecordMain).PageGrid.UpdateCaption(count);
                (MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView as FrmChatRecordMain).PageGrid.SelectedPageChanged += new HJPageDataGrid.SelectedPageChangedEventHanlder(PageGrid_SelectedPageChanged);
                (MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView as FrmChatRecordMain).PageGrid.DataCount = count;

                // Before this call the grid was reset to page 1 with the new total and the paging
                // handler was attached. The first page is requested directly with start record
                // "0", and its reply goes to IhjBusinessWeb_WebDownloadChatRecordsCompleted.
                BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadChatRecordList(
                    GetInviteType(),
                    GetOperatorList(),
                    DateFrom.Value.ToString("yyyy-MM-dd"),
                    DateTo.Value.ToString("yyyy-MM-dd"),
                    string.Empty,
                    new string[] { },
                    (t_DownMinute.Value * 60).ToString(),
                    (t_UpMinute.Value * 60).ToString(),
                    "0",
                    HJSystemParams.SystemParams.Instance.StepLenth, txtKeyword.Text.Trim(), txtKeyName.Text.Trim());           

            }
            else//没有查询到数据
            {
                //清空pagegrid
                (MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView as FrmChatRecordMain).PageGrid.UpdateCaption(0);

                //清空LocalChatRecords的记录
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.Clear();

        
                MsgBoxHelper.ShowInformation("没有查询到符合条件的记录!");
            }
        }

        /// <summary>
        /// Page reply: replaces the contents of the shared LocalChatRecords set, then calls the
        /// view's DataGrid_AfterSelectChange with nulls so it refreshes. A non-empty errMsg leaves
        /// the local records untouched and shows a no-records message.
        /// </summary>
        private void IhjBusinessWeb_WebDownloadChatRecordsCompleted(string errMsg, HJCommon.DataAccess.DataSetChatRecords chatRecords, string inviteType, string chatDate)
        {
            Section.ActiveView.StopWorking();

            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                // Clearing before merging leaves only the current page in the shared set instead
                // of appending to earlier pages.
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.Clear();
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalChatRecords.Merge(chatRecords);

                subject.ActiveView.DataGrid_AfterSelectChange(null, null);
            }
            else
                MsgBoxHelper.ShowInformation("没有查询到符合条件的记录！");
        }

        /// <summary>
        /// Export data reply. ClosePrograssBar1 runs first, re-enabling the panel and closing the
        /// fetch progress bar. Any errMsg other than string.Empty, null included, or null records
        /// ends the export here.
        /// </summary>
        private void IhjBusinessWeb_WebGetChatRecordToExcelCompleted(string errMsg,HJCommon.DataAccess.DataSetChatRecords chatRecords)
        {
            ClosePrograssBar1();

            if (errMsg !=string.Empty || chatRecords ==null)
            {
                MsgBoxHelper.ShowInformation("获取数据为空！");
                return;
            }

            // Clearing FileName keeps the dialog from proposing the previous export path.
            saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                        
                // A file already at the chosen path is deleted before SaveAs writes the new
                // workbook there.
                if (File.Exists(saveFileDialog1.FileName))
                    File.Delete(saveFileDialog1.FileName);

                if (!FunctionUtility.Instance.IsNullOrEmpty(saveFileDialog1.FileName))
                {
                    // The path and records go into fields for the worker, and the panel stays
                    // disabled until ClosePrograssBar1 runs again on the UI thread.
                    excelFileName=saveFileDialog1.FileName;
                    base.Enabled = false;
                    this.chatRecords = chatRecords;
                    //excel操作是个比较耗时的操作，在线程中进行
                    //子程序调用
                    subject.ActiveView.OpenPrograssBar("", "导出Excel", "", 1000);

                    // A background thread, so it does not keep the process alive on exit.
                    thread = new Thread(new ThreadStart(ExcelOutput));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }
        /// <summary>
        /// Export request: the same date checks, then a progress bar and a request for up to
        /// 1000000 records starting at "0". Unlike the other requests, the sixth argument is an
        /// array holding one empty string. The reply reaches
        /// IhjBusinessWeb_WebGetChatRecordToExcelCompleted.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            string errMsg = "";

            DateTime fromDate = this.DateFrom.Value;
            DateTime toDate = this.DateTo.Value;


            TimeSpan ts = toDate - fromDate;
            if (Convert.ToInt32(ts.TotalDays) < 0)
            {
                MsgBoxHelper.ShowErrorMessage("起始日期不能大于结束日期！");
                return;
            }
            ts = toDate.Date - System.DateTime.Now.Date;
            if (Convert.ToInt32(ts.TotalDays) > 0)
            {
                MsgBoxHelper.ShowErrorMessage("日期区间不能跨越当天日期！");
                return;
            }

            ts = toDate - fromDate;
            if (Convert.ToInt32(ts.TotalDays) > 10)
            {
                MsgBoxHelper.ShowInformation("时间跨度大于10天，请重新选择起始时间");
                return;
            }

            //子程序调用
            subject.ActiveView.OpenPrograssBar("", "正在获取数据...", "", 1000);
            BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebGetChatRecordToExcel(
                this.GetInviteType(),
                this.GetOperatorList(),
                fromDate.ToString("yyyy-MM-dd"),
                toDate.ToString("yyyy-MM-dd"),
                string.Empty,
                new string[] { "" },
                (t_DownMinute.Value * 60).ToString(),
                (t_UpMinute.Value * 60).ToString(),
                "0",
                "1000000",
                txtKeyword.Text.Trim(), txtKeyName.Text.Trim());
                
            
        }

        #endregion SectionChatRecord模块业务逻辑层

  

        /// <summary>
        /// Worker-thread body. It opens the template workbook through Excel automation, writes a
        /// summary, headers and one row per record, saves to excelFileName and quits Excel. UI
        /// cleanup goes through Invoke with ClosePrograssBar on success, on empty data and on
        /// exceptions.
        /// </summary>
        private void ExcelOutput()
        {
            string errshow = "";
            Excel.Application excel = null;
            try
            {
                // With null or empty records nothing is written, and only the progress bar is
                // closed.
                if (chatRecords != null && chatRecords.ChatRecords.Rows.Count > 0)
                {
                    excel = new ApplicationClass();
                    object oMissing = System.Reflection.Missing.Value;

                    // The template is read from an Office subfolder of the startup path; if it is
                    // absent there, a copy next to the executable is copied in first.
                    string TempleteFile = System.Windows.Forms.Application.StartupPath + "\\Office\\ChatRecordTemplete.xls";
                    if (!File.Exists(TempleteFile))
                        if(File.Exists(System.Windows.Forms.Application.StartupPath + "\\ChatRecordTemplete.xls"))
                            File.Copy(System.Windows.Forms.Application.StartupPath + "\\ChatRecordTemplete.xls", TempleteFile, true);
                        else
                            MsgBoxHelper.ShowErrorMessage("不存在对话记录模板文件！");
                        
                    Excel.Workbook workbook = excel.Workbooks.Open(TempleteFile, oMissing, oMissing, oMissing, oMissing, oMissing
                        , oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                    Excel.Worksheet worksheet = workbook.Worksheets[1] as Excel.Worksheet;

                    
                    Excel.Range range = null;
                    // Cell B3 (row 3, column 2) receives the date range and the record count.
                    range = worksheet.get_Range(worksheet.Cells[3, 2], worksheet.Cells[3, 2]);
                    range.Value2 = string.Format("从 {0}  到  {1}    共{2}条记录", this.DateFrom.Value.ToString("yyyy-MM-dd"),
                        this.DateTo.Value.ToString("yyyy-MM-dd"), chatRecords.ChatRecords.Count);

                    int i = 0;

                    // headers and columns are parallel arrays. Header i goes to row 4, column i+1
                    // (A to I), and column name i is read from each record into the same sheet
                    // column.
                    string[] headers = new string[] { "日期", "记录编号", "对话开始时间","对话结束时间", "对话时长", "客服", "请求类型", "指定对象", "对话内容" };
                    string[] columns = new string[] { "UIDate", "cr_id", "cr_chat_start_time", "cr_chat_end_time", "UIHowlong", "UIOpName", "UIChatType", "UIDepName", "cr_chat_content" };
                    //excel表头
                    for (i = 0; i < headers.Length; i++)
                    {
                        range = worksheet.get_Range(worksheet.Cells[4, i + 1], worksheet.Cells[4, i + 1]);
                        range.Value2 = headers[i];
                    }

                    // Data starts below the header row, so 3 records fill rows 5, 6 and 7.
                    int rangeRow = 4;
                    
                    //循环写入数据
                    for (i = 0; i < chatRecords.ChatRecords.Count; i++)
                    {                        
                        rangeRow++;//每次循环增加一行
                        //写入每行对话记录

                        for(int j=0;j<columns.Length;j++)
                        {
                            range =worksheet.get_Range(worksheet.Cells[rangeRow,j+1], worksheet.Cells[rangeRow,j+1]);
                            // Each field is converted with ConvertToString and written to its own
                            // single-cell range.
                            range.Value2 = FunctionUtility.Instance.ConvertToString(chatRecords.ChatRecords[i][columns[j]]);
                        }
                    }

                    // SaveAs writes the filled workbook to the chosen path; the template file
                    // itself is not saved.
                    workbook.SaveAs(this.excelFileName, oMissing, oMissing,
                        oMissing, oMissing, oMissing, Excel.XlSaveAsAccessMode.xlNoChange,
                        oMissing, oMissing, oMissing, oMissing);


                    range = null;
                    worksheet = null;
                    workbook = null;
                    excel.Quit();
                    excel = null;

               
                   

                 // Closing the progress bar and re-enabling the panel touch controls, so that work
                 // is sent to the UI thread before the success message.
                 this.Invoke(new ClosePrograssBar(ClosePrograssBar1));
                    MsgBoxHelper.ShowInformation("导出成功!");
                }
                else
                    this.Invoke(new ClosePrograssBar(ClosePrograssBar1));
            }
            catch (Exception er)
            {
                // On failure, Excel is quit if it was started, the UI is restored through Invoke,
                // and the error is logged and reported.
                Console.WriteLine(er.ToString());
                if (excel != null)
                {
                    excel.Quit();
                    excel = null;
                }
               this.Invoke(new ClosePrograssBar(ClosePrograssBar1));
                /**
                错误处理
                  * **/
                HJCommon.WriteLog.Instance.AppendErrorLog(er.ToString());
                errshow = ResourceHelper.Instance.GetString("SChatRecordExportExcelFailure");
                MsgBoxHelper.ShowInformation(errshow);
            }
            finally
            {
                // Clears the thread reference whatever the outcome.
                thread = null;
            }

        }

        /// <summary>
        /// 关闭进度条
        /// </summary>
        private void ClosePrograssBar1()
        {
            // Undoes the disable done before an export and closes the view's progress bar. It is
            // called directly from the export reply on the UI thread and through Invoke from
            // ExcelOutput.
            base.Enabled = true;

            //子程序调用
            subject.ActiveView.ClosePrograssBar();
        }
    }
}
