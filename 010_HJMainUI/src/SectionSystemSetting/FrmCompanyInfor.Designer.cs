namespace HJMainUI.SectionSystemSetting
{
    partial class FrmCompanyInfor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxIndustry = new HJMainUI.HJControls.HJAreaCombox.HJIndustry();
            this.comboBoxCity = new HJMainUI.HJControls.HJAreaCombox.HJCityCombox();
            this.comboBoxProvince = new HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox();
            this.comboBoxCountry = new HJMainUI.HJControls.HJAreaCombox.HJCountryCombox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxRemark = new HJMainUI.HJControls.HJTextBox();
            this.textBoxPostCode = new HJMainUI.HJControls.HJTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxCompanyAddress = new HJMainUI.HJControls.HJTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCompanyUrl = new HJMainUI.HJControls.HJTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxCompanyName = new HJMainUI.HJControls.HJTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelCompanyId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCompanyUrl2 = new HJMainUI.HJControls.HJTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxFax = new HJMainUI.HJControls.HJTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxMsn = new HJMainUI.HJControls.HJTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxQQ = new HJMainUI.HJControls.HJTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxEmail = new HJMainUI.HJControls.HJTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxMobile = new HJMainUI.HJControls.HJTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxTel3 = new HJMainUI.HJControls.HJTextBox();
            this.textBoxTel2 = new HJMainUI.HJControls.HJTextBox();
            this.textBoxTel1 = new HJMainUI.HJControls.HJTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxConnectMan = new HJMainUI.HJControls.HJTextBox();
            this.buttonSave = new HJMainUI.HJControls.HJBaseButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxIndustry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPostCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyUrl2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMsn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxQQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMobile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxConnectMan)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxIndustry);
            this.groupBox1.Controls.Add(this.comboBoxCity);
            this.groupBox1.Controls.Add(this.comboBoxProvince);
            this.groupBox1.Controls.Add(this.comboBoxCountry);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.textBoxRemark);
            this.groupBox1.Controls.Add(this.textBoxPostCode);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxCompanyAddress);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBoxCompanyUrl);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxCompanyName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelCompanyId);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtCompanyUrl2);
            this.groupBox1.Location = new System.Drawing.Point(14, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(594, 296);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "公司信息";
            // 
            // comboBoxIndustry
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxIndustry.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxIndustry.ButtonAppearance = appearance2;
            this.comboBoxIndustry.ColumnName = null;
            this.comboBoxIndustry.ControlText = "hjIndustry1";
            this.comboBoxIndustry.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxIndustry.DefaultProperty = true;
            this.comboBoxIndustry.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxIndustry.EmptyString = " ";
            this.comboBoxIndustry.IncludeEmpty = true;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.White;
            this.comboBoxIndustry.ItemAppearance = appearance3;
            this.comboBoxIndustry.Location = new System.Drawing.Point(84, 116);
            this.comboBoxIndustry.Name = "comboBoxIndustry";
            this.comboBoxIndustry.ReadOnly = true;
            this.comboBoxIndustry.Size = new System.Drawing.Size(302, 21);
            this.comboBoxIndustry.TabIndex = 50;
            this.comboBoxIndustry.Text = "hjIndustry1";
            // 
            // comboBoxCity
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxCity.Appearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Control;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxCity.ButtonAppearance = appearance5;
            this.comboBoxCity.ColumnName = null;
            this.comboBoxCity.ControlText = "hjCityCombox1";
            this.comboBoxCity.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxCity.DefaultProperty = true;
            this.comboBoxCity.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxCity.EmptyString = " ";
            this.comboBoxCity.IncludeEmpty = true;
            appearance6.BackColor = System.Drawing.Color.White;
            appearance6.BackColor2 = System.Drawing.Color.White;
            this.comboBoxCity.ItemAppearance = appearance6;
            this.comboBoxCity.Location = new System.Drawing.Point(414, 152);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.ProvinceCombox = this.comboBoxProvince;
            this.comboBoxCity.ReadOnly = true;
            this.comboBoxCity.Size = new System.Drawing.Size(114, 21);
            this.comboBoxCity.TabIndex = 49;
            this.comboBoxCity.Text = "hjCityCombox1";
            // 
            // comboBoxProvince
            // 
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BorderColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxProvince.Appearance = appearance7;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxProvince.ButtonAppearance = appearance8;
            this.comboBoxProvince.ColumnName = null;
            this.comboBoxProvince.ControlText = "hjProvinceCombox1";
            this.comboBoxProvince.CountryCombox = this.comboBoxCountry;
            this.comboBoxProvince.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxProvince.DefaultProperty = true;
            this.comboBoxProvince.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxProvince.EmptyString = " ";
            this.comboBoxProvince.IncludeEmpty = true;
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.BackColor2 = System.Drawing.Color.White;
            this.comboBoxProvince.ItemAppearance = appearance9;
            this.comboBoxProvince.Location = new System.Drawing.Point(260, 152);
            this.comboBoxProvince.Name = "comboBoxProvince";
            this.comboBoxProvince.ReadOnly = true;
            this.comboBoxProvince.Size = new System.Drawing.Size(120, 21);
            this.comboBoxProvince.TabIndex = 48;
            this.comboBoxProvince.Text = "hjProvinceCombox1";
            // 
            // comboBoxCountry
            // 
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BorderColor = System.Drawing.SystemColors.Control;
            appearance10.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxCountry.Appearance = appearance10;
            appearance11.BackColor = System.Drawing.SystemColors.Control;
            appearance11.BackColor2 = System.Drawing.SystemColors.Control;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxCountry.ButtonAppearance = appearance11;
            this.comboBoxCountry.ColumnName = null;
            this.comboBoxCountry.ControlText = "";
            this.comboBoxCountry.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxCountry.DefaultProperty = true;
            this.comboBoxCountry.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxCountry.EmptyString = " ";
            this.comboBoxCountry.IncludeEmpty = true;
            appearance12.BackColor = System.Drawing.Color.White;
            appearance12.BackColor2 = System.Drawing.Color.White;
            this.comboBoxCountry.ItemAppearance = appearance12;
            this.comboBoxCountry.Location = new System.Drawing.Point(84, 152);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.ReadOnly = true;
            this.comboBoxCountry.TabIndex = 47;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(49, 246);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 17);
            this.label12.TabIndex = 46;
            this.label12.Text = "备注";
            // 
            // textBoxRemark
            // 
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxRemark.Appearance = appearance13;
            this.textBoxRemark.CheckSpecialChar = true;
            this.textBoxRemark.ColumnName = null;
            this.textBoxRemark.ControlText = "";
            this.textBoxRemark.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxRemark.DefaultProperty = true;
            this.textBoxRemark.EmptyErrMessage = "Can't Empty";
            this.textBoxRemark.IsCheckingEmpty = false;
            this.textBoxRemark.Location = new System.Drawing.Point(84, 210);
            this.textBoxRemark.MaxLength = 500;
            this.textBoxRemark.Multiline = true;
            this.textBoxRemark.Name = "textBoxRemark";
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            appearance14.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxRemark.NullTextAppearance = appearance14;
            this.textBoxRemark.ReadOnly = true;
            this.textBoxRemark.Size = new System.Drawing.Size(443, 76);
            this.textBoxRemark.TabIndex = 45;
            // 
            // textBoxPostCode
            // 
            appearance15.BorderColor = System.Drawing.SystemColors.Control;
            appearance15.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxPostCode.Appearance = appearance15;
            this.textBoxPostCode.CheckSpecialChar = true;
            this.textBoxPostCode.ColumnName = null;
            this.textBoxPostCode.ControlText = "";
            this.textBoxPostCode.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxPostCode.DefaultProperty = true;
            this.textBoxPostCode.EmptyErrMessage = "Can't Empty";
            this.textBoxPostCode.IsCheckingEmpty = false;
            this.textBoxPostCode.Location = new System.Drawing.Point(414, 184);
            this.textBoxPostCode.MaxLength = 10;
            this.textBoxPostCode.Name = "textBoxPostCode";
            appearance16.BorderColor = System.Drawing.SystemColors.Control;
            appearance16.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxPostCode.NullTextAppearance = appearance16;
            this.textBoxPostCode.ReadOnly = true;
            this.textBoxPostCode.Size = new System.Drawing.Size(114, 21);
            this.textBoxPostCode.TabIndex = 44;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(386, 184);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 17);
            this.label8.TabIndex = 43;
            this.label8.Text = "邮编";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 184);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 17);
            this.label5.TabIndex = 41;
            this.label5.Text = "公司地址";
            // 
            // textBoxCompanyAddress
            // 
            appearance17.BorderColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompanyAddress.Appearance = appearance17;
            this.textBoxCompanyAddress.CheckSpecialChar = true;
            this.textBoxCompanyAddress.ColumnName = null;
            this.textBoxCompanyAddress.ControlText = "";
            this.textBoxCompanyAddress.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxCompanyAddress.DefaultProperty = true;
            this.textBoxCompanyAddress.EmptyErrMessage = "Can't Empty";
            this.textBoxCompanyAddress.IsCheckingEmpty = false;
            this.textBoxCompanyAddress.Location = new System.Drawing.Point(84, 184);
            this.textBoxCompanyAddress.MaxLength = 100;
            this.textBoxCompanyAddress.Name = "textBoxCompanyAddress";
            appearance18.BorderColor = System.Drawing.SystemColors.Control;
            appearance18.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompanyAddress.NullTextAppearance = appearance18;
            this.textBoxCompanyAddress.ReadOnly = true;
            this.textBoxCompanyAddress.Size = new System.Drawing.Size(295, 21);
            this.textBoxCompanyAddress.TabIndex = 42;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(385, 154);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 17);
            this.label10.TabIndex = 39;
            this.label10.Text = "城市";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 154);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 17);
            this.label7.TabIndex = 35;
            this.label7.Text = "所属国家";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(230, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 17);
            this.label9.TabIndex = 37;
            this.label9.Text = "地区";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 17);
            this.label6.TabIndex = 33;
            this.label6.Text = "所属行业";
            // 
            // textBoxCompanyUrl
            // 
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            appearance19.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompanyUrl.Appearance = appearance19;
            this.textBoxCompanyUrl.CheckSpecialChar = true;
            this.textBoxCompanyUrl.ColumnName = null;
            this.textBoxCompanyUrl.ControlText = "";
            this.textBoxCompanyUrl.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxCompanyUrl.DefaultProperty = true;
            this.textBoxCompanyUrl.EmptyErrMessage = "Can't Empty";
            this.textBoxCompanyUrl.IsCheckingEmpty = false;
            this.textBoxCompanyUrl.Location = new System.Drawing.Point(85, 60);
            this.textBoxCompanyUrl.MaxLength = 50;
            this.textBoxCompanyUrl.Name = "textBoxCompanyUrl";
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompanyUrl.NullTextAppearance = appearance20;
            this.textBoxCompanyUrl.ReadOnly = true;
            this.textBoxCompanyUrl.Size = new System.Drawing.Size(445, 21);
            this.textBoxCompanyUrl.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 17);
            this.label4.TabIndex = 31;
            this.label4.Text = "公司域名";
            // 
            // textBoxCompanyName
            // 
            appearance21.BorderColor = System.Drawing.SystemColors.Control;
            appearance21.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompanyName.Appearance = appearance21;
            this.textBoxCompanyName.CheckSpecialChar = true;
            this.textBoxCompanyName.ColumnName = null;
            this.textBoxCompanyName.ControlText = "";
            this.textBoxCompanyName.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxCompanyName.DefaultProperty = true;
            this.textBoxCompanyName.EmptyErrMessage = "Can't Empty";
            this.textBoxCompanyName.IsCheckingEmpty = true;
            this.textBoxCompanyName.Location = new System.Drawing.Point(276, 28);
            this.textBoxCompanyName.MaxLength = 50;
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            appearance22.BorderColor = System.Drawing.SystemColors.Control;
            appearance22.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompanyName.NullTextAppearance = appearance22;
            this.textBoxCompanyName.ReadOnly = true;
            this.textBoxCompanyName.Size = new System.Drawing.Size(254, 21);
            this.textBoxCompanyName.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(220, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 17);
            this.label3.TabIndex = 29;
            this.label3.Text = "公司名称";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 17);
            this.label1.TabIndex = 27;
            this.label1.Text = "公司ID";
            // 
            // labelCompanyId
            // 
            this.labelCompanyId.AutoSize = true;
            this.labelCompanyId.Location = new System.Drawing.Point(82, 28);
            this.labelCompanyId.Name = "labelCompanyId";
            this.labelCompanyId.Size = new System.Drawing.Size(91, 17);
            this.labelCompanyId.TabIndex = 28;
            this.labelCompanyId.Text = "labelCompanyId";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 31;
            this.label2.Text = "第二域名";
            // 
            // txtCompanyUrl2
            // 
            appearance23.BorderColor = System.Drawing.SystemColors.Control;
            appearance23.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtCompanyUrl2.Appearance = appearance23;
            this.txtCompanyUrl2.CheckSpecialChar = true;
            this.txtCompanyUrl2.ColumnName = null;
            this.txtCompanyUrl2.ControlText = "";
            this.txtCompanyUrl2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtCompanyUrl2.DefaultProperty = true;
            this.txtCompanyUrl2.EmptyErrMessage = "Can't Empty";
            this.txtCompanyUrl2.IsCheckingEmpty = false;
            this.txtCompanyUrl2.Location = new System.Drawing.Point(85, 90);
            this.txtCompanyUrl2.MaxLength = 50;
            this.txtCompanyUrl2.Name = "txtCompanyUrl2";
            appearance24.BorderColor = System.Drawing.SystemColors.Control;
            appearance24.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtCompanyUrl2.NullTextAppearance = appearance24;
            this.txtCompanyUrl2.ReadOnly = true;
            this.txtCompanyUrl2.Size = new System.Drawing.Size(445, 21);
            this.txtCompanyUrl2.TabIndex = 32;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxFax);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.textBoxMsn);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.textBoxQQ);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.textBoxEmail);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.textBoxMobile);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.textBoxTel3);
            this.groupBox2.Controls.Add(this.textBoxTel2);
            this.groupBox2.Controls.Add(this.textBoxTel1);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.textBoxConnectMan);
            this.groupBox2.Location = new System.Drawing.Point(14, 314);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(594, 167);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "联系信息";
            // 
            // textBoxFax
            // 
            this.textBoxFax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance25.BorderColor = System.Drawing.SystemColors.Control;
            appearance25.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxFax.Appearance = appearance25;
            this.textBoxFax.CheckSpecialChar = true;
            this.textBoxFax.ColumnName = null;
            this.textBoxFax.ControlText = "";
            this.textBoxFax.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxFax.DefaultProperty = true;
            this.textBoxFax.EmptyErrMessage = "Can't Empty";
            this.textBoxFax.IsCheckingEmpty = false;
            this.textBoxFax.Location = new System.Drawing.Point(85, 114);
            this.textBoxFax.MaxLength = 20;
            this.textBoxFax.Name = "textBoxFax";
            appearance26.BorderColor = System.Drawing.SystemColors.Control;
            appearance26.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxFax.NullTextAppearance = appearance26;
            this.textBoxFax.ReadOnly = true;
            this.textBoxFax.Size = new System.Drawing.Size(161, 21);
            this.textBoxFax.TabIndex = 42;
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(38, 118);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(42, 17);
            this.label18.TabIndex = 41;
            this.label18.Text = "传\u3000真";
            // 
            // textBoxMsn
            // 
            this.textBoxMsn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance27.BorderColor = System.Drawing.SystemColors.Control;
            appearance27.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxMsn.Appearance = appearance27;
            this.textBoxMsn.CheckSpecialChar = true;
            this.textBoxMsn.ColumnName = null;
            this.textBoxMsn.ControlText = "";
            this.textBoxMsn.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxMsn.DefaultProperty = true;
            this.textBoxMsn.EmptyErrMessage = "Can't Empty";
            this.textBoxMsn.IsCheckingEmpty = false;
            this.textBoxMsn.Location = new System.Drawing.Point(314, 83);
            this.textBoxMsn.MaxLength = 50;
            this.textBoxMsn.Name = "textBoxMsn";
            appearance28.BorderColor = System.Drawing.SystemColors.Control;
            appearance28.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxMsn.NullTextAppearance = appearance28;
            this.textBoxMsn.ReadOnly = true;
            this.textBoxMsn.Size = new System.Drawing.Size(200, 21);
            this.textBoxMsn.TabIndex = 40;
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(286, 87);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(23, 17);
            this.label17.TabIndex = 39;
            this.label17.Text = "MSN";
            // 
            // textBoxQQ
            // 
            this.textBoxQQ.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance29.BorderColor = System.Drawing.SystemColors.Control;
            appearance29.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxQQ.Appearance = appearance29;
            this.textBoxQQ.CheckSpecialChar = true;
            this.textBoxQQ.ColumnName = null;
            this.textBoxQQ.ControlText = "";
            this.textBoxQQ.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxQQ.DefaultProperty = true;
            this.textBoxQQ.EmptyErrMessage = "Can't Empty";
            this.textBoxQQ.IsCheckingEmpty = false;
            this.textBoxQQ.Location = new System.Drawing.Point(84, 82);
            this.textBoxQQ.MaxLength = 20;
            this.textBoxQQ.Name = "textBoxQQ";
            appearance30.BorderColor = System.Drawing.SystemColors.Control;
            appearance30.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxQQ.NullTextAppearance = appearance30;
            this.textBoxQQ.ReadOnly = true;
            this.textBoxQQ.Size = new System.Drawing.Size(161, 21);
            this.textBoxQQ.TabIndex = 38;
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(61, 86);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(17, 17);
            this.label16.TabIndex = 37;
            this.label16.Text = "QQ";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance31.BorderColor = System.Drawing.SystemColors.Control;
            appearance31.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxEmail.Appearance = appearance31;
            this.textBoxEmail.CheckSpecialChar = true;
            this.textBoxEmail.ColumnName = null;
            this.textBoxEmail.ControlText = "";
            this.textBoxEmail.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxEmail.DefaultProperty = true;
            this.textBoxEmail.EmptyErrMessage = "Can't Empty";
            this.textBoxEmail.IsCheckingEmpty = false;
            this.textBoxEmail.Location = new System.Drawing.Point(314, 50);
            this.textBoxEmail.MaxLength = 50;
            this.textBoxEmail.Name = "textBoxEmail";
            appearance32.BorderColor = System.Drawing.SystemColors.Control;
            appearance32.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxEmail.NullTextAppearance = appearance32;
            this.textBoxEmail.ReadOnly = true;
            this.textBoxEmail.Size = new System.Drawing.Size(200, 21);
            this.textBoxEmail.TabIndex = 36;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(259, 54);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 17);
            this.label15.TabIndex = 35;
            this.label15.Text = "电子邮件";
            // 
            // textBoxMobile
            // 
            this.textBoxMobile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance33.BorderColor = System.Drawing.SystemColors.Control;
            appearance33.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxMobile.Appearance = appearance33;
            this.textBoxMobile.CheckSpecialChar = true;
            this.textBoxMobile.ColumnName = null;
            this.textBoxMobile.ControlText = "";
            this.textBoxMobile.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxMobile.DefaultProperty = true;
            this.textBoxMobile.EmptyErrMessage = "Can't Empty";
            this.textBoxMobile.IsCheckingEmpty = false;
            this.textBoxMobile.Location = new System.Drawing.Point(85, 51);
            this.textBoxMobile.MaxLength = 12;
            this.textBoxMobile.Name = "textBoxMobile";
            appearance34.BorderColor = System.Drawing.SystemColors.Control;
            appearance34.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxMobile.NullTextAppearance = appearance34;
            this.textBoxMobile.ReadOnly = true;
            this.textBoxMobile.Size = new System.Drawing.Size(161, 21);
            this.textBoxMobile.TabIndex = 34;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(38, 55);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 17);
            this.label14.TabIndex = 33;
            this.label14.Text = "手\u3000机";
            // 
            // textBoxTel3
            // 
            this.textBoxTel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance35.BorderColor = System.Drawing.SystemColors.Control;
            appearance35.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel3.Appearance = appearance35;
            this.textBoxTel3.CheckSpecialChar = false;
            this.textBoxTel3.ColumnName = null;
            this.textBoxTel3.ControlText = "";
            this.textBoxTel3.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxTel3.DefaultProperty = true;
            this.textBoxTel3.EmptyErrMessage = "Can't Empty";
            this.textBoxTel3.IsCheckingEmpty = false;
            this.textBoxTel3.Location = new System.Drawing.Point(464, 20);
            this.textBoxTel3.MaxLength = 4;
            this.textBoxTel3.Name = "textBoxTel3";
            appearance36.BorderColor = System.Drawing.SystemColors.Control;
            appearance36.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel3.NullTextAppearance = appearance36;
            this.textBoxTel3.ReadOnly = true;
            this.textBoxTel3.Size = new System.Drawing.Size(50, 21);
            this.textBoxTel3.TabIndex = 32;
            // 
            // textBoxTel2
            // 
            this.textBoxTel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance37.BorderColor = System.Drawing.SystemColors.Control;
            appearance37.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel2.Appearance = appearance37;
            this.textBoxTel2.CheckSpecialChar = false;
            this.textBoxTel2.ColumnName = null;
            this.textBoxTel2.ControlText = "";
            this.textBoxTel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxTel2.DefaultProperty = true;
            this.textBoxTel2.EmptyErrMessage = "Can't Empty";
            this.textBoxTel2.IsCheckingEmpty = false;
            this.textBoxTel2.Location = new System.Drawing.Point(375, 20);
            this.textBoxTel2.MaxLength = 10;
            this.textBoxTel2.Name = "textBoxTel2";
            appearance38.BorderColor = System.Drawing.SystemColors.Control;
            appearance38.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel2.NullTextAppearance = appearance38;
            this.textBoxTel2.ReadOnly = true;
            this.textBoxTel2.Size = new System.Drawing.Size(76, 21);
            this.textBoxTel2.TabIndex = 30;
            // 
            // textBoxTel1
            // 
            this.textBoxTel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance39.BorderColor = System.Drawing.SystemColors.Control;
            appearance39.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel1.Appearance = appearance39;
            this.textBoxTel1.CheckSpecialChar = false;
            this.textBoxTel1.ColumnName = null;
            this.textBoxTel1.ControlText = "";
            this.textBoxTel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxTel1.DefaultProperty = true;
            this.textBoxTel1.EmptyErrMessage = "Can't Empty";
            this.textBoxTel1.IsCheckingEmpty = false;
            this.textBoxTel1.Location = new System.Drawing.Point(314, 20);
            this.textBoxTel1.MaxLength = 4;
            this.textBoxTel1.Name = "textBoxTel1";
            appearance40.BorderColor = System.Drawing.SystemColors.Control;
            appearance40.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel1.NullTextAppearance = appearance40;
            this.textBoxTel1.ReadOnly = true;
            this.textBoxTel1.Size = new System.Drawing.Size(48, 21);
            this.textBoxTel1.TabIndex = 29;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(259, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 17);
            this.label13.TabIndex = 28;
            this.label13.Text = "联系电话";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(38, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 17);
            this.label11.TabIndex = 20;
            this.label11.Text = "联系人";
            // 
            // textBoxConnectMan
            // 
            this.textBoxConnectMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance41.BorderColor = System.Drawing.SystemColors.Control;
            appearance41.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxConnectMan.Appearance = appearance41;
            this.textBoxConnectMan.CheckSpecialChar = true;
            this.textBoxConnectMan.ColumnName = null;
            this.textBoxConnectMan.ControlText = "";
            this.textBoxConnectMan.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxConnectMan.DefaultProperty = true;
            this.textBoxConnectMan.EmptyErrMessage = "Can't Empty";
            this.textBoxConnectMan.IsCheckingEmpty = false;
            this.textBoxConnectMan.Location = new System.Drawing.Point(85, 19);
            this.textBoxConnectMan.MaxLength = 20;
            this.textBoxConnectMan.Name = "textBoxConnectMan";
            appearance42.BorderColor = System.Drawing.SystemColors.Control;
            appearance42.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxConnectMan.NullTextAppearance = appearance42;
            this.textBoxConnectMan.ReadOnly = true;
            this.textBoxConnectMan.Size = new System.Drawing.Size(161, 21);
            this.textBoxConnectMan.TabIndex = 21;
            // 
            // buttonSave
            // 
            appearance43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance43.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance43.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance43.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance43.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance43.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.buttonSave.Appearance = appearance43;
            this.buttonSave.ControlContainer = null;
            this.buttonSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSave.DefaultProperty = true;
            this.buttonSave.FlatMode = true;
            appearance44.BackColor = System.Drawing.Color.White;
            appearance44.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance44.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            appearance44.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.buttonSave.HotTrackAppearance = appearance44;
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.On;
            this.buttonSave.Location = new System.Drawing.Point(512, 494);
            this.buttonSave.Name = "buttonSave";
            appearance45.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            appearance45.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.buttonSave.PressedAppearance = appearance45;
            this.buttonSave.ShowFocusRect = false;
            this.buttonSave.Size = new System.Drawing.Size(102, 24);
            this.buttonSave.SupportThemes = false;
            this.buttonSave.TabIndex = 29;
            this.buttonSave.Text = "修改登记信息";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FrmCompanyInfor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(770, 614);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmCompanyInfor";
            this.Text = "登记信息";
            this.Load += new System.EventHandler(this.FrmCompanyInfor_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxIndustry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPostCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyUrl2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMsn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxQQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxConnectMan)).EndInit();
            this.ResumeLayout(false);
        }

        private HJMainUI.HJControls.HJAreaCombox.HJCountryCombox comboBoxCountry;
        private HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox comboBoxProvince;
        private HJMainUI.HJControls.HJAreaCombox.HJCityCombox comboBoxCity;
        private HJMainUI.HJControls.HJAreaCombox.HJIndustry comboBoxIndustry;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private HJMainUI.HJControls.HJTextBox textBoxRemark;
        private HJMainUI.HJControls.HJTextBox textBoxPostCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private HJMainUI.HJControls.HJTextBox textBoxCompanyAddress;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private HJMainUI.HJControls.HJTextBox textBoxCompanyUrl;
        private System.Windows.Forms.Label label4;
        private HJMainUI.HJControls.HJTextBox textBoxCompanyName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelCompanyId;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label11;
        private HJMainUI.HJControls.HJTextBox textBoxConnectMan;
        private HJMainUI.HJControls.HJTextBox textBoxTel1;
        private System.Windows.Forms.Label label13;
        private HJMainUI.HJControls.HJTextBox textBoxTel2;
        private HJMainUI.HJControls.HJTextBox textBoxTel3;
        private HJMainUI.HJControls.HJTextBox textBoxMobile;
        private System.Windows.Forms.Label label14;
        private HJMainUI.HJControls.HJTextBox textBoxEmail;
        private System.Windows.Forms.Label label15;
        private HJMainUI.HJControls.HJTextBox textBoxQQ;
        private System.Windows.Forms.Label label16;
        private HJMainUI.HJControls.HJTextBox textBoxMsn;
        private System.Windows.Forms.Label label17;
        private HJMainUI.HJControls.HJTextBox textBoxFax;
        private System.Windows.Forms.Label label18;
        private HJMainUI.HJControls.HJBaseButton buttonSave;
    }
}
