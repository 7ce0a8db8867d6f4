namespace HJMainUI.SectionProvisionMessage
{
    partial class ProvisionControl
    {
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.lblProvisionMessage = new HJMainUI.HJControls.HJLinkLabel();
            this.lblProvisionPage = new HJMainUI.HJControls.HJLinkLabel();
            this.lblProvisionFile = new HJMainUI.HJControls.HJLinkLabel();
            this.ultraExplorerBarContainerControlFilter = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.comboBoxOperator = new HJMainUI.HJControls.HJUserRoleControl.HJManagedOperator();
            this.comboBoxDept = new HJMainUI.HJControls.HJUserRoleControl.HJOpDepartCombox();
            this.rbAll = new HJMainUI.HJControls.HJRadioButton();
            this.rbPersonal = new HJMainUI.HJControls.HJRadioButton();
            this.rbDept = new HJMainUI.HJControls.HJRadioButton();
            this.rbSystem = new HJMainUI.HJControls.HJRadioButton();
            this.controlExplorerBar1 = new HJMainUI.HJOutLook.ControlExplorerBar();
            this.ultraExplorerBarContainerControl1.SuspendLayout();
            this.ultraExplorerBarContainerControlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).BeginInit();
            this.controlExplorerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraExplorerBarContainerControl1
            // 
            this.ultraExplorerBarContainerControl1.Controls.Add(this.lblProvisionMessage);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.lblProvisionPage);
            this.ultraExplorerBarContainerControl1.Controls.Add(this.lblProvisionFile);
            this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(7, 34);
            this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
            this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(202, 102);
            this.ultraExplorerBarContainerControl1.TabIndex = 0;
            // 
            // lblProvisionMessage
            // 
            this.lblProvisionMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblProvisionMessage.Font = new System.Drawing.Font("宋体", 10F);
            this.lblProvisionMessage.IsDefault = false;
            this.lblProvisionMessage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblProvisionMessage.LinkColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionMessage.Location = new System.Drawing.Point(14, 14);
            this.lblProvisionMessage.MouseUpBackColor = System.Drawing.Color.FromArgb(218, 233, 254);
            this.lblProvisionMessage.Name = "lblProvisionMessage";
            this.lblProvisionMessage.SelectedBackColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionMessage.SelectedColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblProvisionMessage.Size = new System.Drawing.Size(70, 16);
            this.lblProvisionMessage.TabIndex = 0;
            this.lblProvisionMessage.TabStop = true;
            this.lblProvisionMessage.Text = "预存消息";
            this.lblProvisionMessage.VisitedLinkColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblProvisionMessage_LinkClicked);
            // 
            // lblProvisionPage
            // 
            this.lblProvisionPage.BackColor = System.Drawing.Color.Transparent;
            this.lblProvisionPage.Font = new System.Drawing.Font("宋体", 10F);
            this.lblProvisionPage.IsDefault = true;
            this.lblProvisionPage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblProvisionPage.LinkColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionPage.Location = new System.Drawing.Point(14, 34);
            this.lblProvisionPage.MouseUpBackColor = System.Drawing.Color.FromArgb(218, 233, 254);
            this.lblProvisionPage.Name = "lblProvisionPage";
            this.lblProvisionPage.SelectedBackColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionPage.SelectedColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblProvisionPage.Size = new System.Drawing.Size(70, 16);
            this.lblProvisionPage.TabIndex = 0;
            this.lblProvisionPage.TabStop = true;
            this.lblProvisionPage.Text = "预存网页";
            this.lblProvisionPage.VisitedLinkColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblProvisionPage_LinkClicked);
            // 
            // lblProvisionFile
            // 
            this.lblProvisionFile.BackColor = System.Drawing.Color.Transparent;
            this.lblProvisionFile.Font = new System.Drawing.Font("宋体", 10F);
            this.lblProvisionFile.IsDefault = false;
            this.lblProvisionFile.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblProvisionFile.LinkColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionFile.Location = new System.Drawing.Point(14, 54);
            this.lblProvisionFile.MouseUpBackColor = System.Drawing.Color.FromArgb(218, 233, 254);
            this.lblProvisionFile.Name = "lblProvisionFile";
            this.lblProvisionFile.SelectedBackColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionFile.SelectedColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblProvisionFile.Size = new System.Drawing.Size(70, 16);
            this.lblProvisionFile.TabIndex = 0;
            this.lblProvisionFile.TabStop = true;
            this.lblProvisionFile.Text = "预存文件";
            this.lblProvisionFile.VisitedLinkColor = System.Drawing.Color.FromArgb(17, 68, 157);
            this.lblProvisionFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblProvisionFile_LinkClicked);
            // 
            // ultraExplorerBarContainerControlFilter
            // 
            this.ultraExplorerBarContainerControlFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraExplorerBarContainerControlFilter.Controls.Add(this.comboBoxOperator);
            this.ultraExplorerBarContainerControlFilter.Controls.Add(this.comboBoxDept);
            this.ultraExplorerBarContainerControlFilter.Controls.Add(this.rbAll);
            this.ultraExplorerBarContainerControlFilter.Controls.Add(this.rbPersonal);
            this.ultraExplorerBarContainerControlFilter.Controls.Add(this.rbDept);
            this.ultraExplorerBarContainerControlFilter.Controls.Add(this.rbSystem);
            this.ultraExplorerBarContainerControlFilter.Location = new System.Drawing.Point(7, 173);
            this.ultraExplorerBarContainerControlFilter.Name = "ultraExplorerBarContainerControlFilter";
            this.ultraExplorerBarContainerControlFilter.Size = new System.Drawing.Size(202, 187);
            this.ultraExplorerBarContainerControlFilter.TabIndex = 1;
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxOperator.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxOperator.ButtonAppearance = appearance2;
            this.comboBoxOperator.ColumnName = null;
            this.comboBoxOperator.ControlText = "";
            this.comboBoxOperator.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxOperator.DefaultProperty = true;
            this.comboBoxOperator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.White;
            this.comboBoxOperator.ItemAppearance = appearance3;
            this.comboBoxOperator.Location = new System.Drawing.Point(98, 36);
            this.comboBoxOperator.Name = "comboBoxOperator";
            this.comboBoxOperator.Size = new System.Drawing.Size(100, 21);
            this.comboBoxOperator.TabIndex = 2;
            this.comboBoxOperator.SelectionChanged += new System.EventHandler(this.comboBoxOperator_SelectionChanged);
            // 
            // comboBoxDept
            // 
            this.comboBoxDept.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxDept.Appearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Control;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxDept.ButtonAppearance = appearance5;
            this.comboBoxDept.ColumnName = null;
            this.comboBoxDept.ControlText = "";
            this.comboBoxDept.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxDept.DefaultProperty = true;
            this.comboBoxDept.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance6.BackColor = System.Drawing.Color.White;
            appearance6.BackColor2 = System.Drawing.Color.White;
            this.comboBoxDept.ItemAppearance = appearance6;
            this.comboBoxDept.Location = new System.Drawing.Point(98, 62);
            this.comboBoxDept.Name = "comboBoxDept";
            this.comboBoxDept.Size = new System.Drawing.Size(100, 21);
            this.comboBoxDept.TabIndex = 1;
            this.comboBoxDept.SelectionChanged += new System.EventHandler(this.comboBoxDept_SelectionChanged);
            // 
            // rbAll
            // 
            this.rbAll.BackColor = System.Drawing.Color.Transparent;
            this.rbAll.CheckedValue = "";
            this.rbAll.ColumnName = null;
            this.rbAll.ControlText = "false";
            this.rbAll.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbAll.Location = new System.Drawing.Point(14, 12);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(84, 18);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "所有预存";
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // rbPersonal
            // 
            this.rbPersonal.BackColor = System.Drawing.Color.Transparent;
            this.rbPersonal.CheckedValue = "";
            this.rbPersonal.ColumnName = null;
            this.rbPersonal.ControlText = "false";
            this.rbPersonal.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbPersonal.Location = new System.Drawing.Point(14, 38);
            this.rbPersonal.Name = "rbPersonal";
            this.rbPersonal.Size = new System.Drawing.Size(84, 18);
            this.rbPersonal.TabIndex = 0;
            this.rbPersonal.TabStop = true;
            this.rbPersonal.Text = "个人预存";
            this.rbPersonal.CheckedChanged += new System.EventHandler(this.rbPersonal_CheckedChanged);
            // 
            // rbDept
            // 
            this.rbDept.BackColor = System.Drawing.Color.Transparent;
            this.rbDept.CheckedValue = "";
            this.rbDept.ColumnName = null;
            this.rbDept.ControlText = "false";
            this.rbDept.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbDept.Location = new System.Drawing.Point(14, 64);
            this.rbDept.Name = "rbDept";
            this.rbDept.Size = new System.Drawing.Size(84, 18);
            this.rbDept.TabIndex = 0;
            this.rbDept.TabStop = true;
            this.rbDept.Text = "类别预存";
            this.rbDept.CheckedChanged += new System.EventHandler(this.rbDept_CheckedChanged);
            // 
            // rbSystem
            // 
            this.rbSystem.BackColor = System.Drawing.Color.Transparent;
            this.rbSystem.CheckedValue = "";
            this.rbSystem.ColumnName = null;
            this.rbSystem.ControlText = "false";
            this.rbSystem.DataType = HJMainUI.HJControls.HJDataType.String;
            this.rbSystem.Location = new System.Drawing.Point(14, 90);
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Size = new System.Drawing.Size(84, 18);
            this.rbSystem.TabIndex = 0;
            this.rbSystem.TabStop = true;
            this.rbSystem.Text = "系统预存";
            this.rbSystem.CheckedChanged += new System.EventHandler(this.rbSystem_CheckedChanged);
            // 
            // controlExplorerBar1
            // 
            appearance7.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(247, 248, 253);
            this.controlExplorerBar1.Appearance = appearance7;
            this.controlExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl1);
            this.controlExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControlFilter);
            this.controlExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
            ultraExplorerBarGroup1.Settings.ContainerHeight = 102;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Bottom = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Left = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Right = 3;
            ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Top = 3;
            ultraExplorerBarGroup1.Text = "分类预存";
            ultraExplorerBarGroup2.Container = this.ultraExplorerBarContainerControlFilter;
            ultraExplorerBarGroup2.Settings.ContainerHeight = 187;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Bottom = 3;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Left = 3;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Right = 3;
            ultraExplorerBarGroup2.Settings.ItemAreaInnerMargins.Top = 3;
            ultraExplorerBarGroup2.Text = "显示方式";
            this.controlExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2});
            appearance8.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(247, 248, 253);
            this.controlExplorerBar1.GroupSettings.AppearancesSmall.Appearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.FromArgb(175, 200, 245);
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(90, 135, 215);
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.controlExplorerBar1.GroupSettings.AppearancesSmall.HeaderAppearance = appearance9;
            this.controlExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
            this.controlExplorerBar1.GroupSpacing = 1;
            this.controlExplorerBar1.Location = new System.Drawing.Point(0, 0);
            this.controlExplorerBar1.Margins.Bottom = 0;
            this.controlExplorerBar1.Margins.Left = 1;
            this.controlExplorerBar1.Margins.Right = 1;
            this.controlExplorerBar1.Margins.Top = 2;
            this.controlExplorerBar1.Name = "controlExplorerBar1";
            this.controlExplorerBar1.ShowDefaultContextMenu = false;
            this.controlExplorerBar1.Size = new System.Drawing.Size(216, 392);
            this.controlExplorerBar1.SupportThemes = false;
            this.controlExplorerBar1.TabIndex = 0;
            this.controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.VisualStudio2005;
            // 
            // ProvisionControl
            // 
            this.Controls.Add(this.controlExplorerBar1);
            this.Name = "ProvisionControl";
            this.Size = new System.Drawing.Size(216, 392);
            this.ultraExplorerBarContainerControl1.ResumeLayout(false);
            this.ultraExplorerBarContainerControlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).EndInit();
            this.controlExplorerBar1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private HJMainUI.HJOutLook.ControlExplorerBar controlExplorerBar1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
        private HJMainUI.HJControls.HJLinkLabel lblProvisionMessage;
        private HJMainUI.HJControls.HJLinkLabel lblProvisionPage;
        private HJMainUI.HJControls.HJLinkLabel lblProvisionFile;
        private HJMainUI.HJControls.HJRadioButton rbAll;
        private HJMainUI.HJControls.HJRadioButton rbPersonal;
        private HJMainUI.HJControls.HJRadioButton rbDept;
        private HJMainUI.HJControls.HJRadioButton rbSystem;
        private HJMainUI.HJControls.HJUserRoleControl.HJManagedOperator comboBoxOperator;
        private HJMainUI.HJControls.HJUserRoleControl.HJOpDepartCombox comboBoxDept;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControlFilter;
    }
}
