namespace HJMainUI.SectionTelphone
{
    public class TelphoneControl : HJOutLook.SectionControl
    {
        private TelphoneSubject subject;
        private HJOutLook.ControlExplorerBar controlExplorerBar1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl2;
        private HJControls.HJLinkLabel llblTelSetting;
        private HJControls.HJLinkLabel lblOperTelSetting;
        private HJControls.HJUserRoleControl.HJTelphone hjTelphone1;
        private HJControls.HJLinkLabel hjLinkLabel1;
        private HJControls.HJLinkLabel hjLinkLabel2;
        private HJControls.HJLinkLabel hjLinkLabel3;
        private HJControls.HJBaseButton btnQuery;
        private System.Windows.Forms.DateTimePicker dtStart;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private HJControls.HJLinkLabel lblQuery;

        #region 属性

        public override HJOutLook.IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                subject = value as TelphoneSubject;
            }
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        #region 构造函数

        public TelphoneControl()
        {
            InitializeComponent();

            controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XP;
            controlExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBar;

            this.ControlActiveChanged += new HJOutLook.SectionActivedChangedEventHandler(SystemSettingControl_ControlActiveChanged);
        }

        #endregion

        #region 事件

        private void SystemSettingControl_ControlActiveChanged(bool firstActived)
        {
            if (firstActived)
            {
                ActiveRecordSettingContainer(false);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadVoipPhoneCompleted += new
                    HJCommon.HJBusiness.DownloadVoipPhoneCompletedEventHandler(IhjBusinessControl_DownloadVoipPhoneCompleted);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastVoipOperatorAdd += new
                    HJCommon.HJBusiness.BroadCastVoipOperatorAddEventHandler(IhjBusinessControl_BroadCastVoipOperatorAdd);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastVoipOperatorModify += new 
                    HJCommon.HJBusiness.BroadCastVoipOperatorModifyEventHandler(IhjBusinessControl_BroadCastVoipOperatorModify);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastVoipOperatorDelete += new
                    HJCommon.HJBusiness.BroadCastVoipOperatorDeleteEventHandler(IhjBusinessControl_BroadCastVoipOperatorDelete);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastVoipTelAdd += new
                    HJCommon.HJBusiness.BroadCastVoipTelAddEventHandler(IhjBusinessControl_BroadCastVoipTelAdd);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastVoipTelModify += new 
                    HJCommon.HJBusiness.BroadCastVoipTelModifyEventHandler(IhjBusinessControl_BroadCastVoipTelModify);

                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastVoipTelDelete += new
                    HJCommon.HJBusiness.BroadCastVoipTelDeleteEventHandler(IhjBusinessControl_BroadCastVoipTelDelete);

                this.subject.ActiveView.StartDownLoadWorking(60);
                HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadVoipPhone();
            }
        }

        private void IhjBusinessControl_BroadCastVoipOperatorAdd(string id, string opid, string Number800)
        {
            HJCommon.DataAccess.DataSetOperatorTelphone.OperatorTelphoneRow newOperatorTelphone = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.NewOperatorTelphoneRow();
            newOperatorTelphone.ID = id;
            newOperatorTelphone.OperID = opid;
            newOperatorTelphone.Number800 = Number800;
            newOperatorTelphone.Telphone = FunctionUtility.Instance.GetTelephoneBy800Number(newOperatorTelphone.Number800);
            newOperatorTelphone.OperName = HJCommon.Helper.AuthorizationHelper.Instance.GetUserNameByID(newOperatorTelphone.OperID);
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.AddOperatorTelphoneRow(newOperatorTelphone);
        }
        private void IhjBusinessControl_BroadCastVoipOperatorModify(string id, string opid, string Number800)
        {
            HJCommon.DataAccess.DataSetOperatorTelphone.OperatorTelphoneRow operatorTelphone = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.FindByID(id);
            if (operatorTelphone != null)
            {
                operatorTelphone.Number800 = Number800;
                operatorTelphone.Telphone = FunctionUtility.Instance.GetTelephoneBy800Number(operatorTelphone.Number800);
            }
        }
        private void IhjBusinessControl_BroadCastVoipOperatorDelete(string id)
        {
            HJCommon.DataAccess.DataSetOperatorTelphone.OperatorTelphoneRow operatorTelphone = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.FindByID(id);
            if (operatorTelphone != null)
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone.RemoveOperatorTelphoneRow(operatorTelphone);
        }
        private void IhjBusinessControl_BroadCastVoipTelAdd(string telNumber, string number800, string telType, string modifiedTime)
        {
            HJCommon.DataAccess.DataSetVoipPhone.TelphoneRow newTel = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.NewTelphoneRow();
            newTel.Telphone = telNumber;
            newTel.Number800 = number800;
            newTel.TelType = telType;
            newTel.ModifiedTime = modifiedTime;
            if (newTel.TelType == "0")
                newTel.TypeName = "手机";
            else
                newTel.TypeName = "座机";
            HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.AddTelphoneRow(newTel);
            FunctionUtility.Instance.OnCurrentTelphoneChanged("0", newTel);
        }
        private void IhjBusinessControl_BroadCastVoipTelModify(string telNumber, string number800, string telType, string modifiedTime)
        {
            string filter = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Number800Column.ColumnName + " = '" + number800 + "'";
            System.Data.DataRow[] rw = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Select(filter);
            if (rw.Length > 0)
            {
                HJCommon.DataAccess.DataSetVoipPhone.TelphoneRow telPhone = rw[0] as HJCommon.DataAccess.DataSetVoipPhone.TelphoneRow;
                telPhone.Telphone = telNumber;
                telPhone.Number800 = number800;
                telPhone.TelType = telType;
                telPhone.ModifiedTime = modifiedTime;
                if (telPhone.TelType == "0")
                    telPhone.TypeName = "手机";
                else
                    telPhone.TypeName = "座机";
                FunctionUtility.Instance.OnCurrentTelphoneChanged("1", telPhone);
            }
        }
        private void IhjBusinessControl_BroadCastVoipTelDelete(string number800)
        {
            string filter = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Number800Column.ColumnName + " = '" + number800 + "'";
            System.Data.DataRow[] rw = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.Select(filter);
            if (rw.Length > 0)
            {
                HJCommon.DataAccess.DataSetVoipPhone.TelphoneRow telPhone = rw[0] as HJCommon.DataAccess.DataSetVoipPhone.TelphoneRow;
                FunctionUtility.Instance.OnCurrentTelphoneChanged("2", telPhone);
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.RemoveTelphoneRow(telPhone);
            }
        }

        private void llblTelSetting_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            subject.CurrSetting = EnumVoipSetting.电话设置;
            ActiveRecordSettingContainer(false);
        }

        private void lblOperTelSetting_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            subject.CurrSetting = EnumVoipSetting.座席设置;
            ActiveRecordSettingContainer(false);
        }

        private void lblQuery_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            subject.CurrSetting = EnumVoipSetting.通话查询;
            ActiveRecordSettingContainer(true);
        }


        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            if (dtStart.Value > dtEnd.Value)
            {
                System.Windows.Forms.MessageBox.Show("起始时间大于终止时间", "错误");
                dtStart.Focus();
            }
            else
            {
                subject.QueryStartDate = dtStart.Value.ToShortDateString() + " 00:00:00";
                subject.QueryEndDate = dtEnd.Value.ToShortDateString() + " 23:59:59";

                if (this.hjTelphone1.Value.ToString() != HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID)
                {
                    subject.ActiveView.StartDownLoadWorking(60);
                    subject.QuerySubject = "电话:" + this.hjTelphone1.Text;
                    HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadOperatorVoipRecord("1", this.hjTelphone1.Value.ToString(),
                        FunctionUtility.Instance.FormatLongDateTime(dtStart.Value.ToShortDateString() + " 00:00:00"), FunctionUtility.Instance.FormatLongDateTime(dtEnd.Value.ToShortDateString() + " 23:59:59"));
                }
                else
                {
                    subject.ActiveView.StartDownLoadWorking(60);
                    subject.QuerySubject = "所有电话";
                    HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadCompanyVoipRecord(FunctionUtility.Instance.FormatLongDateTime(dtStart.Value.ToShortDateString() + " 00:00:00"),
                        FunctionUtility.Instance.FormatLongDateTime(dtEnd.Value.ToShortDateString() + " 23:59:59"));
                }
            }
        }

        #endregion

        #region  方法

        private void ActiveRecordSettingContainer(bool active)
        {
            this.ultraExplorerBarContainerControl2.Enabled = active;
            this.controlExplorerBar1.Groups["TelRecord"].Expanded = active;
            this.controlExplorerBar1.Groups["TelRecord"].Visible = active;
        }


        private void IhjBusinessControl_DownloadVoipPhoneCompleted(string errMsg, HJCommon.DataAccess.DataSetVoipPhone dsPhone, HJCommon.DataAccess.DataSetOperatorTelphone dsOperTel)
        {
            subject.ActiveView.StopWorking();
            if (errMsg != "")
                HJCommon.Helper.MsgBoxHelper.ShowErrorMessage(errMsg);
            else
            {
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Merge(dsPhone);
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.Merge(dsOperTel);
                this.hjTelphone1.DefaultRowText = "--所有电话--";
                this.hjTelphone1.InitializeTelphone();
            }
        }

        #endregion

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.llblTelSetting = new HJMainUI.HJControls.HJLinkLabel();
			this.lblOperTelSetting = new HJMainUI.HJControls.HJLinkLabel();
			this.lblQuery = new HJMainUI.HJControls.HJLinkLabel();
			this.ultraExplorerBarContainerControl2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.btnQuery = new HJMainUI.HJControls.HJBaseButton();
			this.dtStart = new System.Windows.Forms.DateTimePicker();
			this.hjTelphone1 = new HJMainUI.HJControls.HJUserRoleControl.HJTelphone();
			this.hjLinkLabel1 = new HJMainUI.HJControls.HJLinkLabel();
			this.hjLinkLabel2 = new HJMainUI.HJControls.HJLinkLabel();
			this.hjLinkLabel3 = new HJMainUI.HJControls.HJLinkLabel();
			this.dtEnd = new System.Windows.Forms.DateTimePicker();
			this.controlExplorerBar1 = new HJMainUI.HJOutLook.ControlExplorerBar();
			this.ultraExplorerBarContainerControl1.SuspendLayout();
			this.ultraExplorerBarContainerControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hjTelphone1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).BeginInit();
			this.controlExplorerBar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraExplorerBarContainerControl1
			// 
			this.ultraExplorerBarContainerControl1.Controls.Add(this.llblTelSetting);
			this.ultraExplorerBarContainerControl1.Controls.Add(this.lblOperTelSetting);
			this.ultraExplorerBarContainerControl1.Controls.Add(this.lblQuery);
			this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(5, 30);
			this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
			this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(238, 106);
			this.ultraExplorerBarContainerControl1.TabIndex = 0;
			// 
			// llblTelSetting
			// 
			this.llblTelSetting.BackColor = System.Drawing.Color.Transparent;
			this.llblTelSetting.Font = new System.Drawing.Font("宋体", 10F);
			this.llblTelSetting.IsDefault = true;
			this.llblTelSetting.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.llblTelSetting.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.llblTelSetting.Location = new System.Drawing.Point(16, 18);
			this.llblTelSetting.MouseUpBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
			this.llblTelSetting.Name = "llblTelSetting";
			this.llblTelSetting.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.llblTelSetting.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.llblTelSetting.Size = new System.Drawing.Size(72, 16);
			this.llblTelSetting.TabIndex = 1;
			this.llblTelSetting.TabStop = true;
			this.llblTelSetting.Text = "电话设置";
			this.llblTelSetting.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.llblTelSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblTelSetting_LinkClicked);
			// 
			// lblOperTelSetting
			// 
			this.lblOperTelSetting.BackColor = System.Drawing.Color.Transparent;
			this.lblOperTelSetting.Font = new System.Drawing.Font("宋体", 10F);
			this.lblOperTelSetting.IsDefault = false;
			this.lblOperTelSetting.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lblOperTelSetting.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.lblOperTelSetting.Location = new System.Drawing.Point(16, 46);
			this.lblOperTelSetting.MouseUpBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
			this.lblOperTelSetting.Name = "lblOperTelSetting";
			this.lblOperTelSetting.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.lblOperTelSetting.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblOperTelSetting.Size = new System.Drawing.Size(72, 16);
			this.lblOperTelSetting.TabIndex = 1;
			this.lblOperTelSetting.TabStop = true;
			this.lblOperTelSetting.Text = "座席设置";
			this.lblOperTelSetting.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.lblOperTelSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblOperTelSetting_LinkClicked);
			// 
			// lblQuery
			// 
			this.lblQuery.BackColor = System.Drawing.Color.Transparent;
			this.lblQuery.Font = new System.Drawing.Font("宋体", 10F);
			this.lblQuery.IsDefault = false;
			this.lblQuery.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lblQuery.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.lblQuery.Location = new System.Drawing.Point(16, 74);
			this.lblQuery.MouseUpBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
			this.lblQuery.Name = "lblQuery";
			this.lblQuery.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.lblQuery.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lblQuery.Size = new System.Drawing.Size(72, 16);
			this.lblQuery.TabIndex = 1;
			this.lblQuery.TabStop = true;
			this.lblQuery.Text = "通话查询";
			this.lblQuery.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.lblQuery.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblQuery_LinkClicked);
			// 
			// ultraExplorerBarContainerControl2
			// 
			this.ultraExplorerBarContainerControl2.Controls.Add(this.btnQuery);
			this.ultraExplorerBarContainerControl2.Controls.Add(this.dtStart);
			this.ultraExplorerBarContainerControl2.Controls.Add(this.hjTelphone1);
			this.ultraExplorerBarContainerControl2.Controls.Add(this.hjLinkLabel1);
			this.ultraExplorerBarContainerControl2.Controls.Add(this.hjLinkLabel2);
			this.ultraExplorerBarContainerControl2.Controls.Add(this.hjLinkLabel3);
			this.ultraExplorerBarContainerControl2.Controls.Add(this.dtEnd);
			this.ultraExplorerBarContainerControl2.Location = new System.Drawing.Point(4, 177);
			this.ultraExplorerBarContainerControl2.Name = "ultraExplorerBarContainerControl2";
			this.ultraExplorerBarContainerControl2.Size = new System.Drawing.Size(240, 191);
			this.ultraExplorerBarContainerControl2.TabIndex = 1;
			// 
			// btnQuery
			// 
			this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
			appearance3.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
			appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnQuery.Appearance = appearance3;
			this.btnQuery.ControlContainer = null;
			this.btnQuery.DefaultProperty = true;
			this.btnQuery.FlatMode = true;
			appearance6.BackColor = System.Drawing.Color.White;
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
			appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
			appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
			this.btnQuery.HotTrackAppearance = appearance6;
			this.btnQuery.ImeMode = System.Windows.Forms.ImeMode.On;
			this.btnQuery.Location = new System.Drawing.Point(142, 126);
			this.btnQuery.Name = "btnQuery";
			appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
			appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
			this.btnQuery.PressedAppearance = appearance7;
			this.btnQuery.ShowFocusRect = false;
			this.btnQuery.Size = new System.Drawing.Size(86, 24);
			this.btnQuery.SupportThemes = false;
			this.btnQuery.TabIndex = 26;
			this.btnQuery.Text = "提 交";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// dtStart
			// 
			this.dtStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dtStart.Location = new System.Drawing.Point(84, 52);
			this.dtStart.Name = "dtStart";
			this.dtStart.Size = new System.Drawing.Size(150, 21);
			this.dtStart.TabIndex = 6;
			// 
			// hjTelphone1
			// 
			this.hjTelphone1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			appearance8.BackColor = System.Drawing.Color.White;
			appearance8.BorderColor = System.Drawing.SystemColors.Control;
			appearance8.BorderColor3DBase = System.Drawing.SystemColors.Control;
			this.hjTelphone1.Appearance = appearance8;
			appearance12.BackColor = System.Drawing.SystemColors.Control;
			appearance12.BackColor2 = System.Drawing.SystemColors.Control;
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjTelphone1.ButtonAppearance = appearance12;
			this.hjTelphone1.ColumnName = null;
			this.hjTelphone1.ControlText = "hjTelphone1";
			this.hjTelphone1.DataType = HJMainUI.HJControls.HJDataType.String;
			this.hjTelphone1.DefaultProperty = true;
			this.hjTelphone1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			appearance13.BackColor = System.Drawing.Color.White;
			appearance13.BackColor2 = System.Drawing.Color.White;
			this.hjTelphone1.ItemAppearance = appearance13;
			this.hjTelphone1.Location = new System.Drawing.Point(84, 16);
			this.hjTelphone1.Name = "hjTelphone1";
			this.hjTelphone1.Size = new System.Drawing.Size(150, 21);
			this.hjTelphone1.TabIndex = 5;
			this.hjTelphone1.Text = "hjTelphone1";
			// 
			// hjLinkLabel1
			// 
			this.hjLinkLabel1.BackColor = System.Drawing.Color.Transparent;
			this.hjLinkLabel1.Enabled = false;
			this.hjLinkLabel1.Font = new System.Drawing.Font("宋体", 10F);
			this.hjLinkLabel1.IsDefault = false;
			this.hjLinkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.hjLinkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.hjLinkLabel1.Location = new System.Drawing.Point(20, 20);
			this.hjLinkLabel1.MouseUpBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
			this.hjLinkLabel1.Name = "hjLinkLabel1";
			this.hjLinkLabel1.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.hjLinkLabel1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.hjLinkLabel1.Size = new System.Drawing.Size(60, 16);
			this.hjLinkLabel1.TabIndex = 1;
			this.hjLinkLabel1.TabStop = true;
			this.hjLinkLabel1.Text = "电话号码";
			this.hjLinkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			// 
			// hjLinkLabel2
			// 
			this.hjLinkLabel2.BackColor = System.Drawing.Color.Transparent;
			this.hjLinkLabel2.Enabled = false;
			this.hjLinkLabel2.Font = new System.Drawing.Font("宋体", 10F);
			this.hjLinkLabel2.IsDefault = false;
			this.hjLinkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.hjLinkLabel2.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.hjLinkLabel2.Location = new System.Drawing.Point(58, 56);
			this.hjLinkLabel2.MouseUpBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
			this.hjLinkLabel2.Name = "hjLinkLabel2";
			this.hjLinkLabel2.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.hjLinkLabel2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.hjLinkLabel2.Size = new System.Drawing.Size(20, 16);
			this.hjLinkLabel2.TabIndex = 1;
			this.hjLinkLabel2.TabStop = true;
			this.hjLinkLabel2.Text = "由";
			this.hjLinkLabel2.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			// 
			// hjLinkLabel3
			// 
			this.hjLinkLabel3.BackColor = System.Drawing.Color.Transparent;
			this.hjLinkLabel3.Enabled = false;
			this.hjLinkLabel3.Font = new System.Drawing.Font("宋体", 10F);
			this.hjLinkLabel3.IsDefault = false;
			this.hjLinkLabel3.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.hjLinkLabel3.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.hjLinkLabel3.Location = new System.Drawing.Point(58, 86);
			this.hjLinkLabel3.MouseUpBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
			this.hjLinkLabel3.Name = "hjLinkLabel3";
			this.hjLinkLabel3.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			this.hjLinkLabel3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.hjLinkLabel3.Size = new System.Drawing.Size(20, 16);
			this.hjLinkLabel3.TabIndex = 1;
			this.hjLinkLabel3.TabStop = true;
			this.hjLinkLabel3.Text = "至";
			this.hjLinkLabel3.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
			// 
			// dtEnd
			// 
			this.dtEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dtEnd.Location = new System.Drawing.Point(84, 86);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new System.Drawing.Size(150, 21);
			this.dtEnd.TabIndex = 6;
			// 
			// controlExplorerBar1
			// 
			appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
			appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
			this.controlExplorerBar1.Appearance = appearance14;
			this.controlExplorerBar1.ColumnSpacing = 3;
			this.controlExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl1);
			this.controlExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl2);
			this.controlExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
			ultraExplorerBarGroup1.Settings.ContainerHeight = 106;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Bottom = 3;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Left = 3;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Right = 3;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Top = 3;
			ultraExplorerBarGroup1.Text = "电话设置";
			ultraExplorerBarGroup2.Container = this.ultraExplorerBarContainerControl2;
			ultraExplorerBarGroup2.Key = "TelRecord";
			ultraExplorerBarGroup2.Settings.ContainerHeight = 191;
			ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Bottom = 3;
			ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Left = 3;
			ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Right = 3;
			ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Top = 3;
			ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Bottom = 0;
			ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Left = 0;
			ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Right = 0;
			ultraExplorerBarGroup2.Settings.ItemAreaOuterMargins.Top = 0;
			ultraExplorerBarGroup2.Text = "通话查询";
			this.controlExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2});
			appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
			appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
			this.controlExplorerBar1.GroupSettings.AppearancesSmall.Appearance = appearance20;
			appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(245)))));
			appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
			appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.controlExplorerBar1.GroupSettings.AppearancesSmall.HeaderAppearance = appearance21;
			this.controlExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
			this.controlExplorerBar1.GroupSpacing = 1;
			this.controlExplorerBar1.Location = new System.Drawing.Point(0, 0);
			this.controlExplorerBar1.Margins.Bottom = 0;
			this.controlExplorerBar1.Margins.Left = 1;
			this.controlExplorerBar1.Margins.Right = 1;
			this.controlExplorerBar1.Margins.Top = 2;
			this.controlExplorerBar1.Name = "controlExplorerBar1";
			this.controlExplorerBar1.ShowDefaultContextMenu = false;
			this.controlExplorerBar1.Size = new System.Drawing.Size(248, 552);
			this.controlExplorerBar1.SupportThemes = false;
			this.controlExplorerBar1.TabIndex = 3;
			// 
			// TelphoneControl
			// 
			this.Controls.Add(this.controlExplorerBar1);
			this.Name = "TelphoneControl";
			this.Size = new System.Drawing.Size(248, 552);
			this.ultraExplorerBarContainerControl1.ResumeLayout(false);
			this.ultraExplorerBarContainerControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hjTelphone1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).EndInit();
			this.controlExplorerBar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

    }
}
