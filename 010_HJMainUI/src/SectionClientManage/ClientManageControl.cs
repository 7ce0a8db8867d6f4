/*
 * Filters client records and exports them to Excel from a side panel. The filter button sends the
 * chosen country, province and city, the two text box values, a date type and a date range to the
 * business layer, tagged "ClientList". The reply arrives through the DownloadClientInfor event,
 * which replaces the shared local client table and asks the active view to refresh. The export
 * button writes that same local table into an Excel template on a background thread, then uses
 * Invoke to close the progress bar. The control is disabled while either operation runs and is
 * re-enabled by the reply handler, the export's close call or the progress bar's overtime event.
 */
using System;
using System.Data;
using System.Threading;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;
using HJMainUI.HJControls.HJAreaCombox;
using HJMainUI.HJControls;
using HJCommon.DataAccess;
using HJMainUI.HJOutLook;
using HJMainUI.CommonClass;
using HJCommon.Helper;

namespace HJMainUI.SectionClientManage
{
	public class ClientManageControl : SectionControl
	{
        /// <summary>
        /// Lets the export thread run ClosePrograssBar1 through Invoke, so UI members are touched
        /// only on the UI thread.
        /// </summary>
        private delegate void ClosePrograssBar();

		#region 控件资源声明

		private HJMainUI.HJOutLook.ControlExplorerBar controlExplorerBar1;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private HJMainUI.HJControls.HJAreaCombox.HJCountryCombox hjCountryCombox1;
		private HJMainUI.HJControls.HJAreaCombox.HJCityCombox hjCityCombox1;
        /// <summary>
        /// Set only by the Subject setter; OnLoad and every handler dereference it, so it must be
        /// assigned before the control loads.
        /// </summary>
        private OutlookClientSubject subject;
		private HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox hjProvinceCombox1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private HJMainUI.HJControls.HJTextBox hjTextBox1;
		private HJMainUI.HJControls.HJTextBox hjTextBox2;
		private HJMainUI.HJControls.HJBaseButton hjBaseButton2;
		private HJMainUI.HJControls.HJBaseButton hjBaseButton1;
		private HJMainUI.HJControls.HJDateTimePicker dateTimePickerEndDate;
		private HJMainUI.HJControls.HJLabel hjLabel2;
		private HJMainUI.HJControls.HJDateTimePicker dateTimePickerBegindate;
		private HJMainUI.HJControls.HJLabel hjLabel1;
		private HJMainUI.HJControls.HJRadioButton hjRadioButton2;
		private HJMainUI.HJControls.HJRadioButton hjRadioButton1;
        
        /// <summary>
        /// Export worker, kept so the finalizer can abort it if it is still running.
        /// </summary>
        Thread thread = null;
        /// <summary>
        /// Target path from the save dialog, written on the UI thread before the worker starts and
        /// read by ExcelOutput.
        /// </summary>
        string excelFileName = "";

		#endregion

		private System.ComponentModel.Container components = null;

		public ClientManageControl()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            saveFileDialog1.Filter = "Excel文件|*.xls";
            controlExplorerBar1.ViewStyle = UltraExplorerBarViewStyle.VisualStudio2005;
            controlExplorerBar1.Style = UltraExplorerBarStyle.Default;
            controlExplorerBar1.SupportThemes = false;
            dateTimePickerEndDate.Value = DateTime.Today;
            // The default range is the last seven days, e.g. today the 10th gives the 3rd to the
            // 10th, which passes the filter's at-least-one-day check.
            dateTimePickerBegindate.Value = DateTime.Today.AddDays(-7);
            // The business-layer event is shared, so this handler receives every completed
            // download and must filter by module tag.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadClientInfor += new HJCommon.HJBusiness.DownloadClientInforCompletedEventHandler(IhjBusinessControl_DownloadClientInfor);
            //设置按钮状态
            ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton1,ControlStateEnum.Enabled, 75);
            ControlCommandCenter.Instance.ChangeControlState(this.hjBaseButton2,ControlStateEnum.Enabled, 76);
		}

        private void IhjBusinessControl_DownloadClientInfor(string errMsg, HJCommon.DataAccess.DataSetClientInfor.ClientInforDataTable clientInfor, string module)
        {
            // Only replies carrying the tag that hjBaseButton1_Click sends are handled; other
            // modules raise the same event.
            if (module.Equals("ClientList"))
            {
                // A reply that arrives after the progress bar timed out is dropped, and the local
                // table keeps its earlier rows.
                if (this.subject.ActiveView.IsOverTime == false)
                {
                    this.Enabled = true;
                    this.subject.ActiveView.ClosePrograssBar();
                    if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
                    {                        
                        // Clear before Merge so the table holds only the new result rather than a
                        // union with earlier rows.
                        DataAccessHelper.Instance.AccessCenter.LocalClientInfor.Clear();                        
                        DataAccessHelper.Instance.AccessCenter.LocalClientInfor.Merge(clientInfor);
                        this.subject.ActiveView.ResumeSelf();
                    }
                    else
                    {
                        MsgBoxHelper.ShowInformation(errMsg);
                    }
                }
            }
        }
        ~ClientManageControl()
        {
            // Only a thread whose state is exactly Running is aborted; a thread in any other
            // state, such as waiting, is left alone.
            if (this.thread != null && this.thread.ThreadState == System.Threading.ThreadState.Running)
            {
                thread.Abort();
                thread = null;
            }
        }

		/// <summary> 
        /// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.hjBaseButton2 = new HJMainUI.HJControls.HJBaseButton();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.dateTimePickerEndDate = new HJMainUI.HJControls.HJDateTimePicker();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.dateTimePickerBegindate = new HJMainUI.HJControls.HJDateTimePicker();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.hjRadioButton2 = new HJMainUI.HJControls.HJRadioButton();
            this.hjRadioButton1 = new HJMainUI.HJControls.HJRadioButton();
            this.hjTextBox2 = new HJMainUI.HJControls.HJTextBox();
            this.hjTextBox1 = new HJMainUI.HJControls.HJTextBox();
            this.hjProvinceCombox1 = new HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox();
            this.hjCountryCombox1 = new HJMainUI.HJControls.HJAreaCombox.HJCountryCombox();
            this.hjCityCombox1 = new HJMainUI.HJControls.HJAreaCombox.HJCityCombox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.controlExplorerBar1 = new HJMainUI.HJOutLook.ControlExplorerBar();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ultraExplorerBarContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerEndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerBegindate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjTextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjProvinceCombox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjCountryCombox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjCityCombox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).BeginInit();
            this.controlExplorerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraExplorerBarContainerControl1
            // 
            this.ultraExplorerBarContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjBaseButton2);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjBaseButton1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.dateTimePickerEndDate);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjLabel2);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.dateTimePickerBegindate);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjLabel1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjRadioButton2);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjRadioButton1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjTextBox2);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjTextBox1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjProvinceCombox1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjCityCombox1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.hjCountryCombox1);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.label5);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.label4);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.label3);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.label2);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.label1);
            this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(5, 28);
            this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
            this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(230, 383);
            this.ultraExplorerBarContainerControl1.TabIndex = 0;
            // 
            // hjBaseButton2
            // 
            this.hjBaseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton2.Appearance = appearance1;
            this.hjBaseButton2.ControlContainer = null;
            this.hjBaseButton2.DefaultProperty = true;
            this.hjBaseButton2.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton2.HotTrackAppearance = appearance5;
            this.hjBaseButton2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton2.Location = new System.Drawing.Point(120, 204);
            this.hjBaseButton2.Name = "hjBaseButton2";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton2.PressedAppearance = appearance6;
            this.hjBaseButton2.ShowFocusRect = false;
            this.hjBaseButton2.Size = new System.Drawing.Size(108, 24);
            this.hjBaseButton2.SupportThemes = false;
            this.hjBaseButton2.TabIndex = 20;
            this.hjBaseButton2.Text = "导出为Excel文件";
            this.hjBaseButton2.Click += new System.EventHandler(this.hjBaseButton2_Click);
            // 
            // hjBaseButton1
            // 
            this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance7.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance7;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.FlatMode = true;
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance9.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.HotTrackAppearance = appearance9;
            this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton1.Location = new System.Drawing.Point(54, 204);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance10.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.PressedAppearance = appearance10;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(64, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 19;
            this.hjBaseButton1.Text = "筛选数据";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            // 
            // dateTimePickerEndDate
            // 
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            appearance11.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.dateTimePickerEndDate.Appearance = appearance11;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.Control;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.dateTimePickerEndDate.ButtonAppearance = appearance13;
            this.dateTimePickerEndDate.ColumnName = null;
            this.dateTimePickerEndDate.ControlText = "2006-8-8 0:00:00";
            this.dateTimePickerEndDate.DataType = HJMainUI.HJControls.HJDataType.String;
            this.dateTimePickerEndDate.DateTime = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
            this.dateTimePickerEndDate.DefaultProperty = true;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(40, 180);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.PromptChar = ' ';
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerEndDate.SupportThemes = false;
            this.dateTimePickerEndDate.TabIndex = 18;
            this.dateTimePickerEndDate.Value = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
            // 
            // hjLabel2
            // 
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "至";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(18, 182);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(20, 16);
            this.hjLabel2.TabIndex = 17;
            this.hjLabel2.Text = "至";
            // 
            // dateTimePickerBegindate
            // 
            appearance15.BorderColor = System.Drawing.SystemColors.Control;
            appearance15.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.dateTimePickerBegindate.Appearance = appearance15;
            appearance16.BackColor = System.Drawing.SystemColors.Control;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.dateTimePickerBegindate.ButtonAppearance = appearance16;
            this.dateTimePickerBegindate.ColumnName = null;
            this.dateTimePickerBegindate.ControlText = "2006-8-8 0:00:00";
            this.dateTimePickerBegindate.DataType = HJMainUI.HJControls.HJDataType.String;
            this.dateTimePickerBegindate.DateTime = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
            this.dateTimePickerBegindate.DefaultProperty = true;
            this.dateTimePickerBegindate.Location = new System.Drawing.Point(40, 156);
            this.dateTimePickerBegindate.Name = "dateTimePickerBegindate";
            this.dateTimePickerBegindate.PromptChar = ' ';
            this.dateTimePickerBegindate.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerBegindate.SupportThemes = false;
            this.dateTimePickerBegindate.TabIndex = 16;
            this.dateTimePickerBegindate.Value = new System.DateTime(2006, 8, 8, 0, 0, 0, 0);
            // 
            // hjLabel1
            // 
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "由";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(18, 158);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(20, 16);
            this.hjLabel1.TabIndex = 15;
            this.hjLabel1.Text = "由";
            // 
            // hjRadioButton2
            // 
            this.hjRadioButton2.BackColor = System.Drawing.Color.Transparent;
            this.hjRadioButton2.CheckedValue = "";
            this.hjRadioButton2.ColumnName = null;
            this.hjRadioButton2.ControlText = "false";
            this.hjRadioButton2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjRadioButton2.Location = new System.Drawing.Point(100, 132);
            this.hjRadioButton2.Name = "hjRadioButton2";
            this.hjRadioButton2.Size = new System.Drawing.Size(90, 20);
            this.hjRadioButton2.TabIndex = 14;
            this.hjRadioButton2.Text = "修改日期";
            // 
            // hjRadioButton1
            // 
            this.hjRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.hjRadioButton1.Checked = true;
            this.hjRadioButton1.CheckedValue = "true";
            this.hjRadioButton1.ColumnName = null;
            this.hjRadioButton1.ControlText = "true";
            this.hjRadioButton1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjRadioButton1.Location = new System.Drawing.Point(4, 132);
            this.hjRadioButton1.Name = "hjRadioButton1";
            this.hjRadioButton1.Size = new System.Drawing.Size(94, 20);
            this.hjRadioButton1.TabIndex = 13;
            this.hjRadioButton1.TabStop = true;
            this.hjRadioButton1.Text = "创建日期";
            // 
            // hjTextBox2
            // 
            this.hjTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance17.BorderColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjTextBox2.Appearance = appearance17;
            this.hjTextBox2.CheckSpecialChar = true;
            this.hjTextBox2.ColumnName = null;
            this.hjTextBox2.ControlText = "";
            this.hjTextBox2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjTextBox2.DefaultProperty = true;
            this.hjTextBox2.EmptyErrMessage = "该项不允许为空！";
            this.hjTextBox2.IsCheckingEmpty = false;
            this.hjTextBox2.Location = new System.Drawing.Point(68, 106);
            this.hjTextBox2.MaxLength = 20;
            this.hjTextBox2.Name = "hjTextBox2";
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            appearance19.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjTextBox2.NullTextAppearance = appearance19;
            this.hjTextBox2.Size = new System.Drawing.Size(158, 21);
            this.hjTextBox2.TabIndex = 12;
            // 
            // hjTextBox1
            // 
            this.hjTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjTextBox1.Appearance = appearance20;
            this.hjTextBox1.CheckSpecialChar = true;
            this.hjTextBox1.ColumnName = null;
            this.hjTextBox1.ControlText = "";
            this.hjTextBox1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjTextBox1.DefaultProperty = true;
            this.hjTextBox1.EmptyErrMessage = "该项不允许为空！";
            this.hjTextBox1.IsCheckingEmpty = false;
            this.hjTextBox1.Location = new System.Drawing.Point(68, 82);
            this.hjTextBox1.MaxLength = 20;
            this.hjTextBox1.Name = "hjTextBox1";
            appearance21.BorderColor = System.Drawing.SystemColors.Control;
            appearance21.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjTextBox1.NullTextAppearance = appearance21;
            this.hjTextBox1.Size = new System.Drawing.Size(158, 21);
            this.hjTextBox1.TabIndex = 11;
            // 
            // hjProvinceCombox1
            // 
            this.hjProvinceCombox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.BorderColor = System.Drawing.SystemColors.Control;
            appearance22.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjProvinceCombox1.Appearance = appearance22;
            appearance24.BackColor = System.Drawing.SystemColors.Control;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjProvinceCombox1.ButtonAppearance = appearance24;
            this.hjProvinceCombox1.ColumnName = null;
            this.hjProvinceCombox1.ControlText = "";
            this.hjProvinceCombox1.CountryCombox = this.hjCountryCombox1;
            this.hjProvinceCombox1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjProvinceCombox1.DefaultProperty = true;
            this.hjProvinceCombox1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.hjProvinceCombox1.EmptyString = " ";
            this.hjProvinceCombox1.IncludeEmpty = true;
            appearance25.BackColor = System.Drawing.Color.White;
            appearance25.BackColor2 = System.Drawing.Color.White;
            this.hjProvinceCombox1.ItemAppearance = appearance25;
            this.hjProvinceCombox1.Location = new System.Drawing.Point(68, 30);
            this.hjProvinceCombox1.Name = "hjProvinceCombox1";
            this.hjProvinceCombox1.Size = new System.Drawing.Size(158, 21);
            this.hjProvinceCombox1.TabIndex = 10;
            // 
            // hjCountryCombox1
            // 
            this.hjCountryCombox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance26.BackColor = System.Drawing.Color.White;
            appearance26.BorderColor = System.Drawing.SystemColors.Control;
            appearance26.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjCountryCombox1.Appearance = appearance26;
            appearance27.BackColor = System.Drawing.SystemColors.Control;
            appearance27.BackColor2 = System.Drawing.SystemColors.Control;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjCountryCombox1.ButtonAppearance = appearance27;
            this.hjCountryCombox1.ColumnName = null;
            this.hjCountryCombox1.ControlText = "";
            this.hjCountryCombox1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjCountryCombox1.DefaultProperty = true;
            this.hjCountryCombox1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.hjCountryCombox1.EmptyString = " ";
            this.hjCountryCombox1.IncludeEmpty = true;
            appearance28.BackColor = System.Drawing.Color.White;
            appearance28.BackColor2 = System.Drawing.Color.White;
            this.hjCountryCombox1.ItemAppearance = appearance28;
            this.hjCountryCombox1.Location = new System.Drawing.Point(68, 4);
            this.hjCountryCombox1.Name = "hjCountryCombox1";
            this.hjCountryCombox1.Size = new System.Drawing.Size(158, 21);
            this.hjCountryCombox1.TabIndex = 5;
            // 
            // hjCityCombox1
            // 
            this.hjCityCombox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance29.BackColor = System.Drawing.Color.White;
            appearance29.BorderColor = System.Drawing.SystemColors.Control;
            appearance29.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjCityCombox1.Appearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Control;
            appearance30.BackColor2 = System.Drawing.SystemColors.Control;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjCityCombox1.ButtonAppearance = appearance30;
            this.hjCityCombox1.ColumnName = null;
            this.hjCityCombox1.ControlText = "";
            this.hjCityCombox1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjCityCombox1.DefaultProperty = true;
            this.hjCityCombox1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.hjCityCombox1.EmptyString = " ";
            this.hjCityCombox1.IncludeEmpty = true;
            appearance31.BackColor = System.Drawing.Color.White;
            appearance31.BackColor2 = System.Drawing.Color.White;
            this.hjCityCombox1.ItemAppearance = appearance31;
            this.hjCityCombox1.Location = new System.Drawing.Point(68, 56);
            this.hjCityCombox1.Name = "hjCityCombox1";
            this.hjCityCombox1.ProvinceCombox = this.hjProvinceCombox1;
            this.hjCityCombox1.Size = new System.Drawing.Size(158, 21);
            this.hjCityCombox1.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(4, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "修 改 人:";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(4, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "创 建 人:";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(4, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "所属城市:";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(4, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "所属地区:";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "所属国家:";
            // 
            // controlExplorerBar1
            // 
            appearance32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            appearance32.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.controlExplorerBar1.Appearance = appearance32;
            this.controlExplorerBar1.ColumnSpacing = 1;
            this.controlExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl1);
            this.controlExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
            appearance33.BackColor = System.Drawing.Color.Transparent;
            appearance33.BackColor2 = System.Drawing.Color.Transparent;
            ultraExplorerBarGroup1.Settings.AppearancesLarge.Appearance = appearance33;
            ultraExplorerBarGroup1.Settings.BorderStyleItemArea = Infragistics.Win.UIElementBorderStyle.None;
            ultraExplorerBarGroup1.Settings.ContainerHeight = 136;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Bottom = 0;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Left = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Right = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Top = 3;
            ultraExplorerBarGroup1.Text = "显示方式";
            this.controlExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            appearance35.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.controlExplorerBar1.GroupSettings.AppearancesSmall.Appearance = appearance35;
            appearance38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(245)))));
            appearance38.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.controlExplorerBar1.GroupSettings.AppearancesSmall.HeaderAppearance = appearance38;
            this.controlExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.Office2003;
            this.controlExplorerBar1.GroupSpacing = 1;
            this.controlExplorerBar1.Location = new System.Drawing.Point(0, 0);
            this.controlExplorerBar1.Margins.Bottom = 0;
            this.controlExplorerBar1.Margins.Left = 1;
            this.controlExplorerBar1.Margins.Right = 1;
            this.controlExplorerBar1.Margins.Top = 0;
            this.controlExplorerBar1.Name = "controlExplorerBar1";
            this.controlExplorerBar1.ShowDefaultContextMenu = false;
            this.controlExplorerBar1.Size = new System.Drawing.Size(240, 414);
            this.controlExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBar;
            this.controlExplorerBar1.SupportThemes = false;
            this.controlExplorerBar1.TabIndex = 0;
            this.controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.VisualStudio2005;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Excel文件|*.xls";
            // 
            // ClientManageControl
            // 
            this.Controls.Add(this.controlExplorerBar1);
            this.Name = "ClientManageControl";
            this.Size = new System.Drawing.Size(240, 414);
            this.ultraExplorerBarContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerEndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerBegindate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjTextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjProvinceCombox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjCountryCombox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjCityCombox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).EndInit();
            this.controlExplorerBar1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region 控件操作

        /// <summary>
        /// 筛选数据
        /// </summary>
        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            // The picker value is round-tripped through a string, so parsing follows the current
            // culture.
            DateTime begindate = DateTime.Parse(this.dateTimePickerBegindate.Value.ToString());
            DateTime endDate = DateTime.Parse(this.dateTimePickerEndDate.Value.ToString());
            // Days truncates toward zero, so a range must span at least one whole day: begin the
            // 1st and end the 1st gives 0 and is rejected, and a reversed range gives a negative
            // value.
            if ((endDate-begindate).Days<=0)
            {
                string sg = HJCommon.Helper.ResourceHelper.Instance.GetString("ClientInforFindShow");
                HJCommon.Helper.MsgBoxHelper.ShowInformation(sg);                
                dateTimePickerEndDate.Focus();
            }
            else
            {
                //国家
                string country = "";
                //地区
                string province = "";
                //城市
                string city = "";
                //姓名
                string realName = "";
                //公司名
                string company = "";
                //时间类型
                string type = "";

                // Each area combo supplies its AreaCode instead of its display text.
                country = this.hjCountryCombox1.AreaCode;
                province = this.hjProvinceCombox1.AreaCode;
                city = this.hjCityCombox1.AreaCode;
                realName = this.hjTextBox1.Text.Trim();
                company = this.hjTextBox2.Text.Trim();

                // "1" selects creation date and "2" selects modification date. If neither button
                // is checked, type stays an empty string; if both are checked, the second
                // assignment wins.
                if (this.hjRadioButton1.Checked)
                {
                    type = "1";
                }
                if (this.hjRadioButton2.Checked)
                {
                    type = "2";
                }
                // The result is handled in IhjBusinessControl_DownloadClientInfor, which matches
                // it by this "ClientList" tag. Dates are sent in the short format produced by
                // FormatShortDateTime.
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadClientListInfor(country,province,city,realName,company,type, HJMainUI.FunctionUtility.Instance.FormatShortDateTime(begindate.ToString()), HJMainUI.FunctionUtility.Instance.FormatShortDateTime(endDate.ToString()), "ClientList");
                this.Enabled = false;
                // The reply handler checks IsOverTime before applying a reply, and
                // PrograssBarOverTime re-enables the control.
                subject.ActiveView.OpenPrograssBar(ResourceHelper.Instance.GetString("ClientDownLoadTitle"), ResourceHelper.Instance.GetString("ClientDownLoadSubject"), ResourceHelper.Instance.GetString("ClientDownLoadInfor"), 120);
            }
        }

        /// <summary>
        /// 导出为Excel文件
        /// </summary>
        private void hjBaseButton2_Click(object sender, EventArgs e)
        {
            // Export does nothing when the local client table has no rows.
            if (!HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows.Count.Equals(0))
            {
                //保存excel文件
                this.saveFileDialog1.FileName = "";
                // FileName is cleared first, so a cancelled dialog leaves it empty and the check
                // below stops the export; the dialog result itself is not examined.
                this.saveFileDialog1.ShowDialog();
                if (!FunctionUtility.Instance.IsNullOrEmpty(this.saveFileDialog1.FileName))
                {
                    this.excelFileName = this.saveFileDialog1.FileName;
                    this.Enabled = false;
                    this.subject.ActiveView.OpenPrograssBar("", HJCommon.Helper.ResourceHelper.Instance.GetString("ClientOutputExcel"), "", 1000);
                    this.thread = new System.Threading.Thread(new ThreadStart(this.ExcelOutput));
                    // A background thread does not keep the process alive when the application
                    // exits.
                    thread.IsBackground = true;
                    this.thread.Start();
                }
            }
        }
        
        private void ExcelOutput()
        {
            String message = "";
            Excel.Application ExcelApp = null;
            try
            {
                // The row count is checked again on the worker thread before Excel is started.
                if (!DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows.Count.Equals(0))
                {
                    ExcelApp = new Excel.ApplicationClass();

                    object missing = System.Reflection.Missing.Value;

                    // The template is opened from the Office folder under the startup path and
                    // saved under a new name, so the template file is not overwritten.
                    String readFileName = Application.StartupPath + "\\Office\\ClientListTemplete.xls";
                    Excel.Workbook ExcelWk = ExcelApp.Workbooks.Open(readFileName, missing, missing, missing,
                        missing, missing, missing, missing, missing, missing, missing, missing, missing);

                    Excel.Worksheet Worksheet1;
                    Worksheet1 = ExcelWk.Worksheets[1] as Excel.Worksheet;
                    Excel.Range r = null;

                    //输出时间
                    r = (Excel.Range)Worksheet1.get_Range(Worksheet1.Cells[3, 2], Worksheet1.Cells[3, 2]);
                    // The export date goes into row 3, column 2.
                    r.Value2 = FunctionUtility.Instance.FormatShortDateTime(DateTime.Today.ToString());

                    //写title项
                    int i = 0;
                    // title and values are parallel arrays: title[k] is the header for column
                    // values[k] and lands in column k+1. Both hold 23 entries and must stay the
                    // same length and order.
                    String[] title = { "姓名", "性别", "公司", "职称", "国家", "地区", "城市", "地址", "邮编", "网址", "电话1", "QQ", "传真", "电话2", "邮件", "MSN", "访客ID", "备注", "访客昵称", "创建人", "修改人", "创建日期", "修改日期" };
                    String[] values = { "RealName", "Sex", "CompanyName", "Duty", "Country", "Province", "City", "Address", "PostCode", "Url", "Tel1", "QQ", "Tax", "Tel2", "Email", "MSN", "SNID", "Remark", "VisitorName", "CreateMan", "UpdateMan", "CreateDate", "UpdateDate" };
                    for (i = 0; i < title.Length; i++)
                    {
                        // Headers go into row 4.
                        r = (Excel.Range)Worksheet1.get_Range(Worksheet1.Cells[4, i + 1], Worksheet1.Cells[4, i + 1]);
                        r.Value2 = title[i];
                    }

                    //写数据项
                    int iTemp = 4;
                    // iTemp starts at 4 and is incremented before writing, so table row i lands on
                    // sheet row i+5: three rows fill rows 5 to 7.
                    for (i = 0; i < DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows.Count; i++)
                    {
                        iTemp++;
                        for (int j = 0; j < values.Length; j++)
                        {
                            r = (Excel.Range)Worksheet1.get_Range(Worksheet1.Cells[iTemp, j + 1], Worksheet1.Cells[iTemp, j + 1]);
                            // Each field is written as text via ConvertToString, and every name in
                            // values must be a column of the table.
                            r.Value2 = FunctionUtility.Instance.ConvertToString(DataAccessHelper.Instance.AccessCenter.LocalClientInfor.ClientInfor.Rows[i][values[j]]);
                        }
                    }

                    // Save settings other than the access mode are left as Missing, so the file
                    // keeps Excel's defaults.
                    ExcelWk.SaveAs(excelFileName, missing, missing, missing,
                        missing, missing, Excel.XlSaveAsAccessMode.xlNoChange, missing, missing,
                        missing, missing);

                    message = ResourceHelper.Instance.GetString("SClientExportExcelSuccess");

                    r = null;
                    Worksheet1 = null;
                    ExcelWk = null;

                    // Excel is quit on success too, so no Excel process is left running after a
                    // completed export.
                    ExcelApp.Quit();
                    ExcelApp = null;
                    // The bar is closed and the control re-enabled before the success message is
                    // shown.
                    this.Invoke(new ClosePrograssBar(this.ClosePrograssBar1));

                    MsgBoxHelper.ShowInformation(message);

                }
            }
            catch
            {
                // Any failure, such as a missing template or a failed save, ends here. Quit is
                // tried in its own try so an error there does not stop the cleanup that follows.
                if (ExcelApp != null)
                {
                    try
                    {
                        ExcelApp.Quit();
                    }
                    catch
                    {
                    }
                    ExcelApp = null;
                }
                // The same Invoke path as on success re-enables the control before the failure
                // message.
                this.Invoke(new ClosePrograssBar(this.ClosePrograssBar1));
                message = HJCommon.Helper.ResourceHelper.Instance.GetString("SClientExportExcelFailure");
                MsgBoxHelper.ShowInformation(message);
            }

        }

        #endregion

        #region 加载事件及其他

        // 关闭进度条
        private void ClosePrograssBar1()
        {
            // Runs on the UI thread, either through Invoke from the export worker or directly.
            this.Enabled = true;
            this.subject.ActiveView.ClosePrograssBar();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The subscription happens at load, so the subject must already be set by then.
            this.subject.ActiveView.PrograssBarOverTime += new HJMainUI.HJControls.PrograssOverTimeEventHandler(ActiveView_PrograssBarOverTime);
            //设置视图菜单按钮事件
            ControlCommandCenter.Instance.ChangeControlState(this,ControlStateEnum.Enabled, 74);
        }

        void ActiveView_PrograssBarOverTime(System.Windows.Forms.Control control)
        {
            // Only re-enables the control; IsOverTime makes the reply handler ignore a late reply.
            this.Enabled = true;            
        }

        public override IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                // If the value is not an OutlookClientSubject, the cast yields null while the base
                // still stores the value.
                this.subject = value as OutlookClientSubject;
            }
        }

        #endregion

    }
}
