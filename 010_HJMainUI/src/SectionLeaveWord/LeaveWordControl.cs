/*
 * Provides the leave-word query panel: a subject filter, a status filter and a date range that
 * pull paged leave-word records from the web service into the shared local dataset, plus an Excel
 * export of the rows that view currently holds. A query runs in two asynchronous steps. The submit
 * button asks for a record count, the count handler sizes the page grid and requests the first
 * page, and each page change requests its own slice. Download results replace the local dataset.
 * The control stays disabled behind a progress bar until a completion handler, a timeout, or the
 * export worker's UI-thread callback re-enables it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using HJCommon.Helper;
using HJMainUI.CommonClass;
namespace HJMainUI.SectionLeaveWord
{
	public class LeaveWordControl : HJMainUI.HJOutLook.SectionControl
	{
		private HJMainUI.HJOutLook.ControlExplorerBar controlExplorerBar1;
		private HJMainUI.HJOutLook.ControlExplorerBar controlExplorerBar2;
		private HJMainUI.HJOutLook.ControlExplorerBar controlExplorerBar3;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
		private HJMainUI.HJControls.HJRadioButton rbAll;
		/// <summary>
		/// Typed view of the Subject assigned by the host; it is null if the assigned subject is
		/// not a LeaveWordSubject, and OnLoad and every handler dereference it.
		/// </summary>
		LeaveWordSubject subject;
		private HJMainUI.HJControls.HJBaseButton hjBaseButton2;
		private HJMainUI.HJControls.HJBaseButton hjBaseButton1;
		private HJMainUI.HJControls.HJDateTimePicker dateTimePickerEndDate;
		private HJMainUI.HJControls.HJLabel hjLabel2;
		private HJMainUI.HJControls.HJDateTimePicker dateTimePickerBegindate;
		private HJMainUI.HJControls.HJLabel hjLabel1;
		private HJMainUI.HJControls.HJLabel hjLabel3;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private HJMainUI.HJControls.HJComBox LWType;
		private HJMainUI.HJControls.HJLabel hjLabel5;
		private HJMainUI.HJControls.HJTextBox t_Title;
		private HJMainUI.HJControls.HJLabel hjLabel4;
        private bool _firstActived = false;
        /// <summary>
        /// Worker thread for the Excel export; a new one replaces it on each export.
        /// </summary>
        private System.Threading.Thread thread = null;

		public LeaveWordControl()
		{
			InitializeComponent();

			this.controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XPExplorerBar;
			this.controlExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBar;

			// Shifts every visible child up 26 pixels to close the gap left by the hidden rbAll
			// radio button; hidden controls keep their designer positions.
			foreach(Control control in this.ultraExplorerBarContainerControl1.Controls)
			{
				if(control.Visible == true)
					control.Top -= 26;
			}

            this.initType();

		    // The web object raises these results asynchronously; they continue the query flow
		    // started by the submit button and the page grid.
		    HJCommon.Helper.BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadLeaveWordCompleted += new HJCommon.HJBusiness.WebDownloadLeaveWordCompletedEventHandler(this.IhjBusinessWeb_WebDownloadLeaveWordCompleted);
		    HJCommon.Helper.BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebGetLeaveWordCountCompleted += new HJCommon.HJBusiness.WebGetLeaveWordCountCompletedEventHandler(this.IhjBusinessWeb_WebGetLeaveWordCountCompleted);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
         Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
         Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
         this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
         this.LWType = new HJMainUI.HJControls.HJComBox();
         this.hjLabel5 = new HJMainUI.HJControls.HJLabel();
         this.t_Title = new HJMainUI.HJControls.HJTextBox();
         this.hjLabel4 = new HJMainUI.HJControls.HJLabel();
         this.hjLabel3 = new HJMainUI.HJControls.HJLabel();
         this.hjBaseButton2 = new HJMainUI.HJControls.HJBaseButton();
         this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
         this.dateTimePickerEndDate = new HJMainUI.HJControls.HJDateTimePicker();
         this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
         this.dateTimePickerBegindate = new HJMainUI.HJControls.HJDateTimePicker();
         this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
         this.rbAll = new HJMainUI.HJControls.HJRadioButton();
         this.controlExplorerBar1 = new HJMainUI.HJOutLook.ControlExplorerBar();
         this.controlExplorerBar2 = new HJMainUI.HJOutLook.ControlExplorerBar();
         this.controlExplorerBar3 = new HJMainUI.HJOutLook.ControlExplorerBar();
         this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
         this.ultraExplorerBarContainerControl1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.LWType)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.t_Title)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerEndDate)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerBegindate)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar3)).BeginInit();
         this.controlExplorerBar3.SuspendLayout();
         this.SuspendLayout();
         // 
         // ultraExplorerBarContainerControl1
         // 
         this.ultraExplorerBarContainerControl1.Controls.Add(this.LWType);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.hjLabel5);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.t_Title);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.hjLabel4);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.hjLabel3);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.hjBaseButton2);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.hjBaseButton1);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.dateTimePickerEndDate);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.hjLabel2);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.dateTimePickerBegindate);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.hjLabel1);
         this.ultraExplorerBarContainerControl1.Controls.Add(this.rbAll);
         this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(4, 30);
         this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
         this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(216, 322);
         this.ultraExplorerBarContainerControl1.TabIndex = 0;
         // 
         // LWType
         // 
         this.LWType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         appearance1.BackColor = System.Drawing.Color.White;
         appearance1.BorderColor = System.Drawing.SystemColors.Control;
         appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
         this.LWType.Appearance = appearance1;
         appearance15.BackColor = System.Drawing.SystemColors.Control;
         appearance15.BackColor2 = System.Drawing.SystemColors.Control;
         appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         this.LWType.ButtonAppearance = appearance15;
         this.LWType.ColumnName = null;
         this.LWType.ControlText = "---不限---";
         this.LWType.DataType = HJMainUI.HJControls.HJDataType.String;
         this.LWType.DefaultProperty = true;
         this.LWType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
         appearance46.BackColor = System.Drawing.Color.White;
         appearance46.BackColor2 = System.Drawing.Color.White;
         this.LWType.ItemAppearance = appearance46;
         this.LWType.Location = new System.Drawing.Point(20, 106);
         this.LWType.Name = "LWType";
         this.LWType.Size = new System.Drawing.Size(140, 21);
         this.LWType.TabIndex = 74;
         this.LWType.Text = "---不限---";
         // 
         // hjLabel5
         // 
         this.hjLabel5.BackColor = System.Drawing.Color.Transparent;
         this.hjLabel5.ColumnName = null;
         this.hjLabel5.ControlText = "留言状态：";
         this.hjLabel5.DataType = HJMainUI.HJControls.HJDataType.String;
         this.hjLabel5.DefaultProperty = true;
         this.hjLabel5.Location = new System.Drawing.Point(14, 82);
         this.hjLabel5.Name = "hjLabel5";
         this.hjLabel5.Size = new System.Drawing.Size(66, 16);
         this.hjLabel5.TabIndex = 73;
         this.hjLabel5.Text = "留言状态：";
         // 
         // t_Title
         // 
         this.t_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         appearance43.BorderColor = System.Drawing.SystemColors.Control;
         appearance43.BorderColor3DBase = System.Drawing.SystemColors.Control;
         this.t_Title.Appearance = appearance43;
         this.t_Title.CheckSpecialChar = false;
         this.t_Title.ColumnName = null;
         this.t_Title.ControlText = "";
         this.t_Title.DataType = HJMainUI.HJControls.HJDataType.String;
         this.t_Title.DefaultProperty = true;
         this.t_Title.EmptyErrMessage = "该项不允许为空！";
         this.t_Title.ImeMode = System.Windows.Forms.ImeMode.On;
         this.t_Title.IsCheckingEmpty = false;
         this.t_Title.Location = new System.Drawing.Point(20, 54);
         this.t_Title.Name = "t_Title";
         appearance23.BorderColor = System.Drawing.SystemColors.Control;
         appearance23.BorderColor3DBase = System.Drawing.SystemColors.Control;
         this.t_Title.NullTextAppearance = appearance23;
         this.t_Title.Size = new System.Drawing.Size(140, 21);
         this.t_Title.TabIndex = 72;
         // 
         // hjLabel4
         // 
         this.hjLabel4.BackColor = System.Drawing.Color.Transparent;
         this.hjLabel4.ColumnName = null;
         this.hjLabel4.ControlText = "留言主题：";
         this.hjLabel4.DataType = HJMainUI.HJControls.HJDataType.String;
         this.hjLabel4.DefaultProperty = true;
         this.hjLabel4.Location = new System.Drawing.Point(12, 34);
         this.hjLabel4.Name = "hjLabel4";
         this.hjLabel4.Size = new System.Drawing.Size(68, 16);
         this.hjLabel4.TabIndex = 71;
         this.hjLabel4.Text = "留言主题：";
         // 
         // hjLabel3
         // 
         this.hjLabel3.BackColor = System.Drawing.Color.Transparent;
         this.hjLabel3.ColumnName = null;
         this.hjLabel3.ControlText = "留言查询起止日期";
         this.hjLabel3.DataType = HJMainUI.HJControls.HJDataType.String;
         this.hjLabel3.DefaultProperty = true;
         this.hjLabel3.Location = new System.Drawing.Point(8, 134);
         this.hjLabel3.Name = "hjLabel3";
         this.hjLabel3.Size = new System.Drawing.Size(148, 16);
         this.hjLabel3.TabIndex = 27;
         this.hjLabel3.Text = "留言查询起止日期";
         // 
         // hjBaseButton2
         // 
         this.hjBaseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
         appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
         appearance2.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
         appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
         this.hjBaseButton2.Appearance = appearance2;
         this.hjBaseButton2.ControlContainer = null;
         this.hjBaseButton2.DefaultProperty = true;
         this.hjBaseButton2.FlatMode = true;
         appearance3.BackColor = System.Drawing.Color.White;
         appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         this.hjBaseButton2.HotTrackAppearance = appearance3;
         this.hjBaseButton2.ImeMode = System.Windows.Forms.ImeMode.On;
         this.hjBaseButton2.Location = new System.Drawing.Point(106, 202);
         this.hjBaseButton2.Name = "hjBaseButton2";
         appearance53.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance53.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         this.hjBaseButton2.PressedAppearance = appearance53;
         this.hjBaseButton2.ShowFocusRect = false;
         this.hjBaseButton2.Size = new System.Drawing.Size(108, 24);
         this.hjBaseButton2.SupportThemes = false;
         this.hjBaseButton2.TabIndex = 26;
         this.hjBaseButton2.Text = "导出为Excel文件";
         this.hjBaseButton2.Click += new System.EventHandler(this.hjBaseButton2_Click);
         // 
         // hjBaseButton1
         // 
         this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         appearance64.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
         appearance64.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
         appearance64.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
         appearance64.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         appearance64.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance64.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance64.TextVAlign = Infragistics.Win.VAlign.Middle;
         this.hjBaseButton1.Appearance = appearance64;
         this.hjBaseButton1.ControlContainer = null;
         this.hjBaseButton1.DefaultProperty = true;
         this.hjBaseButton1.FlatMode = true;
         appearance66.BackColor = System.Drawing.Color.White;
         appearance66.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance66.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance66.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         this.hjBaseButton1.HotTrackAppearance = appearance66;
         this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
         this.hjBaseButton1.Location = new System.Drawing.Point(40, 202);
         this.hjBaseButton1.Name = "hjBaseButton1";
         appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         appearance12.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
         this.hjBaseButton1.PressedAppearance = appearance12;
         this.hjBaseButton1.ShowFocusRect = false;
         this.hjBaseButton1.Size = new System.Drawing.Size(64, 24);
         this.hjBaseButton1.SupportThemes = false;
         this.hjBaseButton1.TabIndex = 25;
         this.hjBaseButton1.Text = "提 交";
         this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
         // 
         // dateTimePickerEndDate
         // 
         appearance25.BorderColor = System.Drawing.SystemColors.Control;
         appearance25.BorderColor3DBase = System.Drawing.SystemColors.Control;
         this.dateTimePickerEndDate.Appearance = appearance25;
         appearance72.BackColor = System.Drawing.SystemColors.Control;
         appearance72.BackColor2 = System.Drawing.SystemColors.Control;
         appearance72.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         this.dateTimePickerEndDate.ButtonAppearance = appearance72;
         this.dateTimePickerEndDate.ColumnName = null;
         this.dateTimePickerEndDate.ControlText = "2006-8-8 0:00:00";
         this.dateTimePickerEndDate.DataType = HJMainUI.HJControls.HJDataType.String;
         this.dateTimePickerEndDate.DateTime = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
         this.dateTimePickerEndDate.DefaultProperty = true;
         this.dateTimePickerEndDate.Location = new System.Drawing.Point(46, 178);
         this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
         this.dateTimePickerEndDate.PromptChar = ' ';
         this.dateTimePickerEndDate.Size = new System.Drawing.Size(112, 21);
         this.dateTimePickerEndDate.SupportThemes = false;
         this.dateTimePickerEndDate.TabIndex = 24;
         this.dateTimePickerEndDate.Value = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
         // 
         // hjLabel2
         // 
         this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
         this.hjLabel2.ColumnName = null;
         this.hjLabel2.ControlText = "至";
         this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
         this.hjLabel2.DefaultProperty = true;
         this.hjLabel2.Location = new System.Drawing.Point(24, 182);
         this.hjLabel2.Name = "hjLabel2";
         this.hjLabel2.Size = new System.Drawing.Size(20, 16);
         this.hjLabel2.TabIndex = 23;
         this.hjLabel2.Text = "至";
         // 
         // dateTimePickerBegindate
         // 
         appearance56.BorderColor = System.Drawing.SystemColors.Control;
         appearance56.BorderColor3DBase = System.Drawing.SystemColors.Control;
         this.dateTimePickerBegindate.Appearance = appearance56;
         appearance63.BackColor = System.Drawing.SystemColors.Control;
         appearance63.BackColor2 = System.Drawing.SystemColors.Control;
         appearance63.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         this.dateTimePickerBegindate.ButtonAppearance = appearance63;
         this.dateTimePickerBegindate.ColumnName = null;
         this.dateTimePickerBegindate.ControlText = "2006-8-8 0:00:00";
         this.dateTimePickerBegindate.DataType = HJMainUI.HJControls.HJDataType.String;
         this.dateTimePickerBegindate.DateTime = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
         this.dateTimePickerBegindate.DefaultProperty = true;
         this.dateTimePickerBegindate.Location = new System.Drawing.Point(46, 154);
         this.dateTimePickerBegindate.Name = "dateTimePickerBegindate";
         this.dateTimePickerBegindate.PromptChar = ' ';
         this.dateTimePickerBegindate.Size = new System.Drawing.Size(112, 21);
         this.dateTimePickerBegindate.SupportThemes = false;
         this.dateTimePickerBegindate.TabIndex = 22;
         this.dateTimePickerBegindate.Value = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
         // 
         // hjLabel1
         // 
         this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
         this.hjLabel1.ColumnName = null;
         this.hjLabel1.ControlText = "由";
         this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
         this.hjLabel1.DefaultProperty = true;
         this.hjLabel1.Location = new System.Drawing.Point(24, 158);
         this.hjLabel1.Name = "hjLabel1";
         this.hjLabel1.Size = new System.Drawing.Size(20, 16);
         this.hjLabel1.TabIndex = 21;
         this.hjLabel1.Text = "由";
         // 
         // rbAll
         // 
         this.rbAll.BackColor = System.Drawing.Color.Transparent;
         this.rbAll.Checked = true;
         this.rbAll.CheckedValue = "true";
         this.rbAll.ColumnName = null;
         this.rbAll.ControlText = "true";
         this.rbAll.DataType = HJMainUI.HJControls.HJDataType.String;
         this.rbAll.Location = new System.Drawing.Point(10, 8);
         this.rbAll.Name = "rbAll";
         this.rbAll.Size = new System.Drawing.Size(86, 18);
         this.rbAll.TabIndex = 0;
         this.rbAll.TabStop = true;
         this.rbAll.Text = "网站留言";
         this.rbAll.Visible = false;
         // 
         // controlExplorerBar1
         // 
         appearance61.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         appearance61.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         this.controlExplorerBar1.Appearance = appearance61;
         this.controlExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
         appearance68.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         appearance68.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         this.controlExplorerBar1.GroupSettings.AppearancesSmall.Appearance = appearance68;
         appearance70.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
         appearance70.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(135)), ((System.Byte)(215)));
         appearance70.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         this.controlExplorerBar1.GroupSettings.AppearancesSmall.HeaderAppearance = appearance70;
         this.controlExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
         this.controlExplorerBar1.GroupSpacing = 1;
         this.controlExplorerBar1.Location = new System.Drawing.Point(0, 0);
         this.controlExplorerBar1.Margins.Bottom = 0;
         this.controlExplorerBar1.Margins.Left = 1;
         this.controlExplorerBar1.Margins.Right = 1;
         this.controlExplorerBar1.Margins.Top = 2;
         this.controlExplorerBar1.Name = "controlExplorerBar1";
         this.controlExplorerBar1.ShowDefaultContextMenu = false;
         this.controlExplorerBar1.Size = new System.Drawing.Size(224, 432);
         this.controlExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Listbar;
         this.controlExplorerBar1.SupportThemes = false;
         this.controlExplorerBar1.TabIndex = 0;
         this.controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.VisualStudio2005;
         // 
         // controlExplorerBar2
         // 
         appearance65.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         appearance65.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         this.controlExplorerBar2.Appearance = appearance65;
         this.controlExplorerBar2.Dock = System.Windows.Forms.DockStyle.Fill;
         appearance71.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         appearance71.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         this.controlExplorerBar2.GroupSettings.AppearancesSmall.Appearance = appearance71;
         appearance73.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
         appearance73.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(135)), ((System.Byte)(215)));
         appearance73.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         this.controlExplorerBar2.GroupSettings.AppearancesSmall.HeaderAppearance = appearance73;
         this.controlExplorerBar2.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
         this.controlExplorerBar2.GroupSpacing = 1;
         this.controlExplorerBar2.Location = new System.Drawing.Point(0, 0);
         this.controlExplorerBar2.Margins.Bottom = 0;
         this.controlExplorerBar2.Margins.Left = 1;
         this.controlExplorerBar2.Margins.Right = 1;
         this.controlExplorerBar2.Margins.Top = 2;
         this.controlExplorerBar2.Name = "controlExplorerBar2";
         this.controlExplorerBar2.ShowDefaultContextMenu = false;
         this.controlExplorerBar2.Size = new System.Drawing.Size(224, 432);
         this.controlExplorerBar2.SupportThemes = false;
         this.controlExplorerBar2.TabIndex = 1;
         // 
         // controlExplorerBar3
         // 
         appearance74.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         appearance74.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         this.controlExplorerBar3.Appearance = appearance74;
         this.controlExplorerBar3.Controls.Add(this.ultraExplorerBarContainerControl1);
         this.controlExplorerBar3.Dock = System.Windows.Forms.DockStyle.Fill;
         ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
         ultraExplorerBarGroup1.Settings.ContainerHeight = 322;
         ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Bottom = 3;
         ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Left = 3;
         ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Right = 3;
         ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Top = 3;
         ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Bottom = 0;
         ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Left = 0;
         ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Right = 0;
         ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Top = 0;
         ultraExplorerBarGroup1.Text = "显示方式";
         this.controlExplorerBar3.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
         appearance75.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         appearance75.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
         this.controlExplorerBar3.GroupSettings.AppearancesSmall.Appearance = appearance75;
         appearance76.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
         appearance76.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(135)), ((System.Byte)(215)));
         appearance76.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
         this.controlExplorerBar3.GroupSettings.AppearancesSmall.HeaderAppearance = appearance76;
         this.controlExplorerBar3.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
         this.controlExplorerBar3.GroupSpacing = 1;
         this.controlExplorerBar3.Location = new System.Drawing.Point(0, 0);
         this.controlExplorerBar3.Margins.Bottom = 0;
         this.controlExplorerBar3.Margins.Left = 1;
         this.controlExplorerBar3.Margins.Right = 1;
         this.controlExplorerBar3.Margins.Top = 2;
         this.controlExplorerBar3.Name = "controlExplorerBar3";
         this.controlExplorerBar3.ShowDefaultContextMenu = false;
         this.controlExplorerBar3.Size = new System.Drawing.Size(224, 432);
         this.controlExplorerBar3.SupportThemes = false;
         this.controlExplorerBar3.TabIndex = 2;
         // 
         // saveFileDialog1
         // 
         this.saveFileDialog1.Filter = "Excel文件|*.xls";
         // 
         // LeaveWordControl
         // 
         this.Controls.Add(this.controlExplorerBar3);
         this.Controls.Add(this.controlExplorerBar1);
         this.Controls.Add(this.controlExplorerBar2);
         this.Name = "LeaveWordControl";
         this.Size = new System.Drawing.Size(224, 432);
         this.ultraExplorerBarContainerControl1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.LWType)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.t_Title)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerEndDate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerBegindate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar3)).EndInit();
         this.controlExplorerBar3.ResumeLayout(false);
         this.ResumeLayout(false);

            }
		#endregion

		public override HJMainUI.HJOutLook.IOutLookSubject Subject
		{
			set
			{
				base.Subject = value;
				// The `as` cast yields null for any other subject type, so the handlers below
				// would throw on their first use of subject.
				subject = value as LeaveWordSubject;
			}
		}


        private void IhjBusinessControl_DownloadLeaveWordCompleted(string errMsg, HJCommon.DataAccess.DataSetLeaveWord dsLeaveWord)
        {
            this.Enabled = true;
            this.subject.ActiveView.ClosePrograssBar();
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg) && !subject.ActiveView.IsOverTime)
            {
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Clear();
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Merge(dsLeaveWord);

                subject.ActiveView.ResumeSelf();
            }

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordAdded += new HJCommon.HJBusiness.BroadCastLeaveWordAddedEventHandler(this.IhjBusinessControl_BroadCastLeaveWordAdded);
        }

        /// <summary>
        /// Appends each broadcast leave-word row to the local dataset. The query paths detach this
        /// handler while a download is pending and re-attach it once the data has been replaced.
        /// </summary>
        private void IhjBusinessControl_BroadCastLeaveWordAdded(HJCommon.DataAccess.DataSetLeaveWord.LeaveWordRow newRow)
        {
            DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.AddLeaveWordRow(newRow);
        }

		/// <summary>
		/// Subject must already be set before load, because the ActiveView event wiring below goes
		/// through it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
            
            this.subject.ActiveView.PrograssBarOverTime +=new HJMainUI.HJControls.PrograssOverTimeEventHandler(ActiveView_PrograssBarOverTime);
			this.subject.ActiveView.VisibleChanged +=new EventHandler(ActiveView_VisibleChanged);

                      // Default range runs from yesterday to today, which passes both date checks
                      // in the submit handler.
                      dateTimePickerBegindate.Value = DateTime.Today.AddDays(-1);
                      dateTimePickerEndDate.Value = DateTime.Today;
			
			ControlCommandCenter.Instance.ChangeControlState(this,ControlStateEnum.Enabled,17);

			// Repeats the ChangeControlState call made just above after every Enabled change,
			// through LeaveWordControl_EnabledChanged.
			this.EnabledChanged += new EventHandler(LeaveWordControl_EnabledChanged);
			
			ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton1, ControlStateEnum.Enabled, 18);
			ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton2, ControlStateEnum.Enabled, 19);
		}

		/// <summary>
		/// Re-enables the panel when the view's progress bar times out, so a reply that never
		/// arrives does not lock the panel.
		/// </summary>
		private void ActiveView_PrograssBarOverTime(System.Windows.Forms.Control control)
		{
			this.Enabled = true;
		}

        private void ActiveView_VisibleChanged(object sender, EventArgs e)
        {
            if (this.subject.ActiveView.Visible && _firstActived)
            {
                this.Enabled = false;
                this.subject.ActiveView.OpenDownLoadPrograssBar(120, new bool[] { false });
                string startDate, endDate;
                startDate = FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerBegindate.Value);
                endDate = FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerEndDate.Value);

                this.rbAll.Checked = true;
            }
        }

		private void hjBaseButton1_Click(object sender, EventArgs e)
		{
                        // Whole-day difference rounded by Convert.ToInt32, so only a begin date
                        // after the end date is rejected; for example, begin 8/9 and end 8/8 give
                        // -1 and stop here.
                        if (System.Convert.ToInt32((Convert.ToDateTime(dateTimePickerEndDate.Value) - Convert.ToDateTime(dateTimePickerBegindate.Value)).TotalDays) < 0) 
			{
				MsgBoxHelper.ShowErrorMessage("起始日期不能大于结束日期！");
				return ;
			}

            // Days from the end date to today; an end date of tomorrow gives -1 and is refused.
            TimeSpan ts = System.DateTime.Now.Date - Convert.ToDateTime(dateTimePickerEndDate.Value);

                        if (Convert.ToInt32(ts.TotalDays) < 0)
			{
				MsgBoxHelper.ShowErrorMessage("结束日期不能大于当天日期！");
				return ;
			}
			((FrmLeaveWord)MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView).PageGrid.SelectedPageChanged -= new HJPageDataGrid.SelectedPageChangedEventHanlder(PageGrid_SelectedPageChanged);

			// The panel stays disabled until a count or download handler, or the progress-bar
			// timeout, enables it again.
			this.Enabled = false;
			this.subject.ActiveView.OpenDownLoadPrograssBar(120, new bool[]{false});
			string startDate, endDate;

            startDate = FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerBegindate.Value);
            endDate = FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerEndDate.Value);

			string webType="",departName="";
			// The designer sets rbAll checked and hidden, so webType is "0" unless other code
			// unchecks it.
			webType = rbAll.Checked? "0" : string.Empty;

			// Live broadcasts are detached while the query runs, so added rows are not merged into
			// data about to be cleared; the completion handlers re-attach them.
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordAdded -= new HJCommon.HJBusiness.BroadCastLeaveWordAddedEventHandler(this.IhjBusinessControl_BroadCastLeaveWordAdded);
            // Only the count is requested here; the rows follow from
            // IhjBusinessWeb_WebGetLeaveWordCountCompleted, which sends the same filters.
            HJCommon.Helper.BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebGetLeaveWordCount(webType, string.Empty, startDate,
                endDate, t_Title.Text.Trim(), this.LWType.Value.ToString());
	    }

        /// <summary>
        /// Target path chosen in the save dialog, read later by the export worker thread.
        /// </summary>
        private string excelFileName = "";
        private void hjBaseButton2_Click(object sender, EventArgs e)
        {
            if (LeaveWordData.Instance.Dv.Count > 0)
            {
                // Clearing the name first means a cancelled dialog leaves it empty, and the
                // empty-name check below then skips the export.
                this.saveFileDialog1.FileName = "";
                this.saveFileDialog1.ShowDialog();

                if (!FunctionUtility.Instance.IsNullOrEmpty(saveFileDialog1.FileName))
                {
                    excelFileName = this.saveFileDialog1.FileName;

                    this.Enabled = false;

                    this.subject.ActiveView.OpenPrograssBar("", ResourceHelper.Instance.GetString("LeaveWordOutputExcel"), "", 1000);

                    // Excel automation runs on a background thread so the UI keeps painting the
                    // progress bar; IsBackground lets the process exit without waiting for it.
                    thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ExcelOutput));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }


        /// <summary>
        /// Runs on the worker thread. It fills a copy of the template workbook with every row of
        /// LeaveWordData.Instance.Dv and saves it under excelFileName. UI work goes back through
        /// Invoke, and on failure Excel is still quit and the panel re-enabled.
        /// </summary>
        private void ExcelOutput()
        {
            string resultInfo = string.Empty;
            Excel.Application excelApplication = null;

            try
            {
                if (LeaveWordData.Instance.Dv.Count > 0)
                {
                    excelApplication = new Excel.ApplicationClass();

                    object missing = System.Reflection.Missing.Value;

                    // The template must exist in the Office folder under the application start-up
                    // directory; if opening it throws, the catch block reports failure.
                    string filePath = Application.StartupPath + "\\Office\\LeaveWordTemplete.xls";
                    Excel.Workbook workBook = excelApplication.Workbooks.Open(filePath, missing, missing, missing,
                        missing, missing, missing, missing, missing, missing, missing, missing, missing);

                    Excel.Worksheet workSheet = workBook.Worksheets[1] as Excel.Worksheet;
                    Excel.Range range = null;


                    // Cell row 3, column 2 receives today's date, formatted as a short date.
                    range = workSheet.get_Range(workSheet.Cells[3, 2], workSheet.Cells[3, 2]);
                    range.Value2 = FunctionUtility.Instance.FormatShortDateTime(DateTime.Today.ToString());

                    int index = 0;

                    // columnNames and fieldNames are parallel arrays; header i and data column i+1
                    // both come from index i, so any change must keep both the same length and
                    // order.
                    string[] columnNames = new string[] { "电子邮件","联系电话", "留言人名称", "主题", "留言人公司名称", "类型","留言时间", "留言内容" };
                    string[] fieldNames = new string[] { "email","ContactTel", "VisitorName", "Subject","LeaveCompany","ReceiveType", "LeaveDate", "Content" };
                   
                    index = 0;
                    for (; index < columnNames.Length; index++)
                    {
                        range = workSheet.get_Range(workSheet.Cells[4, index + 1], workSheet.Cells[4, index + 1]);
                        range.Value2 = columnNames[index];
                    }

                    System.Data.DataRowView row = null;
                    // Data starts under the header row 4 and is incremented before each write, so
                    // Dv row 0 lands on sheet row 5 and Dv row 2 on row 7.
                    int rowIndex = 4;
                    index = 0;

                    for (; index < LeaveWordData.Instance.Dv.Count; index++)
                    {
                        row = LeaveWordData.Instance.Dv[index];
                        rowIndex++;
                        for (int columnIndex = 0; columnIndex < fieldNames.Length; columnIndex++)
                        {
                            range = workSheet.get_Range(workSheet.Cells[rowIndex, columnIndex + 1], workSheet.Cells[rowIndex, columnIndex + 1]);
                            range.Value2 = FunctionUtility.Instance.ConvertToString(row[fieldNames[columnIndex]]);
                        }
                    }

                    // Saves to the user's chosen path, leaving the template file unchanged on
                    // disk.
                    workBook.SaveAs(this.excelFileName, missing, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing);

                    resultInfo = HJCommon.Helper.ResourceHelper.Instance.GetString("SLeaveWordExportExcelSuccess");

                    range = null;
                    workSheet = null;
                    workBook = null;
                    excelApplication.Quit();
                    excelApplication = null;

                    // Invoke marshals the re-enable and progress-bar close onto the UI thread that
                    // owns the control.
                    this.Invoke(new ClosePrograssBar(this.ClosePrograssBar1));
                    HJCommon.Helper.MsgBoxHelper.ShowInformation(resultInfo);
                }
            }
            catch
            {
                // Quits Excel on any exception so no automation instance is left running.
                if (excelApplication != null)
                {
                    excelApplication.Quit();
                    excelApplication = null;
                }
                this.Invoke(new ClosePrograssBar(this.ClosePrograssBar1));
                resultInfo = HJCommon.Helper.ResourceHelper.Instance.GetString("SLeaveWordExportExcelFailure");
                HJCommon.Helper.MsgBoxHelper.ShowInformation(resultInfo);
            }
        }

        /// <summary>
        /// Signature used with Invoke so the worker thread can run ClosePrograssBar1 on the UI
        /// thread.
        /// </summary>
        delegate void ClosePrograssBar();
        private void ClosePrograssBar1()
        {
            this.Enabled = true;
            this.subject.ActiveView.ClosePrograssBar();
        }

		private void LeaveWordControl_EnabledChanged(object sender, EventArgs e)
		{
			ControlCommandCenter.Instance.ChangeControlState(this,ControlStateEnum.Enabled,17);
		}

		#region GetLeaveWord

        /// <summary>
        /// Final step of a page download. It re-enables the panel and, only on an empty error and
        /// no progress-bar timeout, replaces the local leave-word set with the downloaded page and
        /// asks the view to refresh.
        /// </summary>
        private void IhjBusinessWeb_WebDownloadLeaveWordCompleted(string errMsg, HJCommon.DataAccess.DataSetLeaveWord dsLeaveWord)
        {
            this.Enabled = true;
            this.subject.ActiveView.ClosePrograssBar();

            // A reply that arrives after the progress bar timed out is discarded, even when it has
            // no error.
            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg) && !subject.ActiveView.IsOverTime)
            {
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Clear();
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Merge(dsLeaveWord);

                subject.ActiveView.ResumeSelf();
            }
            else
            {
                MsgBoxHelper.ShowInformation("获取数据为空，数据已经被修改，请重新点击按钮查询！");
            }

            // Removing before adding keeps exactly one broadcast subscription, however many
            // downloads complete.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordAdded -= new HJCommon.HJBusiness.BroadCastLeaveWordAddedEventHandler(this.IhjBusinessControl_BroadCastLeaveWordAdded);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordAdded += new HJCommon.HJBusiness.BroadCastLeaveWordAddedEventHandler(this.IhjBusinessControl_BroadCastLeaveWordAdded);
        }

        /// <summary>
        /// Second step of a query, reached after WebGetLeaveWordCount. With no matches it clears
        /// local data and resets the grid. Otherwise it sizes the page grid and fetches page one
        /// from offset "0".
        /// </summary>
        private void IhjBusinessWeb_WebGetLeaveWordCountCompleted(string errMsg, int count)
        {
            if (count < 1)
            {
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.Clear();
                ((FrmLeaveWord)MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView).PageGrid.DataCount = 0;
                ((FrmLeaveWord)MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView).PageGrid.CurrentIndex = 1;

                // Closes the progress bar and re-enables the panel here, since no download
                // follows.
                ClosePrograssBar1();
                // Remove-then-add restores the broadcast subscription that the submit handler
                // detached, without duplicating it.
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordAdded -= new HJCommon.HJBusiness.BroadCastLeaveWordAddedEventHandler(this.IhjBusinessControl_BroadCastLeaveWordAdded);
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastLeaveWordAdded += new HJCommon.HJBusiness.BroadCastLeaveWordAddedEventHandler(this.IhjBusinessControl_BroadCastLeaveWordAdded);
            }
            else
            {
                ((FrmLeaveWord)MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView).PageGrid.SelectedPageChanged += new HJPageDataGrid.SelectedPageChangedEventHanlder(PageGrid_SelectedPageChanged);
                ((FrmLeaveWord)MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView).PageGrid.DataCount = count;
                ((FrmLeaveWord)MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView).PageGrid.CurrentIndex = 1;

                // The page grid's page-change handler was attached just above. The submit handler
                // detaches it before each new query, so it stays attached only once.
                HJCommon.Helper.BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadLeaveWord(rbAll.Checked ? "0" : string.Empty, string.Empty,
                    FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerBegindate.Value), FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerEndDate.Value)
                    , "0", HJSystemParams.SystemParams.Instance.StepLenth, this.t_Title.Text.Trim(), LWType.Value.ToString());
            }
        }

        /// <summary>
        /// Requests one page from the same filters as the submit handler; pageindex is 1-based.
        /// </summary>
        private void PageGrid_SelectedPageChanged(int pageindex)
        {
            this.Enabled = false;
            this.subject.ActiveView.OpenDownLoadPrograssBar(120, new bool[] { false });

            // Offset is StepLenth times the pages before this one; for example, a StepLenth of 20
            // and page 3 give 20 × 2 = 40.
            int startIndex = (Convert.ToInt32(HJSystemParams.SystemParams.Instance.StepLenth) * (pageindex - 1));

            System.Console.WriteLine("Current Page:" + pageindex);
            HJCommon.Helper.BusinessWebHelper.BusinessWebHelperInstance.IhjBusinessWeb.WebDownloadLeaveWord(rbAll.Checked ? "0" : string.Empty, string.Empty,
                FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerBegindate.Value), FunctionUtility.Instance.FormatShortDateTime(this.dateTimePickerEndDate.Value),
                startIndex.ToString(), HJSystemParams.SystemParams.Instance.StepLenth, this.t_Title.Text.Trim(), LWType.Value.ToString());

        }

        #endregion GetLeaveWord

        /// <summary>
        /// Fills the status filter with value/label pairs; the selected value is sent as the last
        /// argument of every web query.
        /// </summary>
        private void initType()
        {
          LWType.Items.Clear();
    			
          // The empty-string value is the no-filter entry, selected by default below.
          LWType.Items.Add(string.Empty,"----不限----");
          LWType.Items.Add("0", "新留言");
          LWType.Items.Add("1", "未处理");
          LWType.Items.Add("2", "已回复");
          LWType.Items.Add("3", "已处理");
          LWType.Items.Add("4", "无效");
          LWType.SelectedIndex =0;
        }
    }
}
