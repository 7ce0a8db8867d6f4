/*
 * Shows one client record as an editable panel. Assigning ClientInforRow clears the inputs and
 * then fills them from that row. The save methods read the inputs back: editing an existing client
 * goes through the business control's ModifyClientInfor, while adding a new one packs the inputs
 * into a command message sent to the server. A CheckedControlValue helper is registered on this
 * control in the constructor, and each change it reports reaches CheckValueChanged subscribers
 * with the flag that CheckedIsChanged returns. The modify methods also read the row last assigned
 * through ClientInforRow, so a row must be assigned before an edit is saved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using HJMainUI.CommonClass;
using HJCommon.Communication;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJCommon;
using HJControlLibrary;
namespace HJMainUI.SectionClientManage
{
    public class ClientInfor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each data input's ColumnName, set in InitializeComponent, names a ClientInforRow column,
        /// while caption labels have a null ColumnName.
        /// </summary>
        private HJMainUI.HJControls.HJGroupBox groupBox1;
        private HJMainUI.HJControls.HJLabel label1;
        private HJMainUI.HJControls.HJComBox hjComBoxSex;
        private HJMainUI.HJControls.HJTextBox textBoxRealName;
        private HJMainUI.HJControls.HJLabel label2;
        private HJMainUI.HJControls.HJTextBox textBoxDuty;
        private HJMainUI.HJControls.HJLabel label4;
        private HJMainUI.HJControls.HJTextBox textBoxCompany;
        private HJMainUI.HJControls.HJLabel label3;
        private HJMainUI.HJControls.HJAreaCombox.HJCountryCombox comboBoxCountry;
        private HJMainUI.HJControls.HJAreaCombox.HJCityCombox comboBoxCity;
        private HJMainUI.HJControls.HJLabel label5;
        private HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox comboBoxProvider;
        private HJMainUI.HJControls.HJLabel label6;
        private HJMainUI.HJControls.HJLabel label7;
        private HJMainUI.HJControls.HJTextBox textBoxAddress;
        private HJMainUI.HJControls.HJLabel label8;
        private HJMainUI.HJControls.HJTextBox textBoxTel1;
        private HJMainUI.HJControls.HJLabel label11;
        private HJMainUI.HJControls.HJTextBox textBoxUrl;
        private HJMainUI.HJControls.HJLabel label10;
        private HJMainUI.HJControls.HJTextBox textBoxPostCode;
        private HJMainUI.HJControls.HJLabel label9;
        private HJMainUI.HJControls.HJTextBox textBoxTel2;
        private HJMainUI.HJControls.HJLabel label14;
        private HJMainUI.HJControls.HJTextBox textBoxFax;
        private HJMainUI.HJControls.HJLabel label13;
        private HJMainUI.HJControls.HJTextBox textBoxQQ;
        private HJMainUI.HJControls.HJLabel label12;
        private HJMainUI.HJControls.HJTextBox textBoxMSN;
        private HJMainUI.HJControls.HJLabel label16;
        private HJMainUI.HJControls.HJTextBox textBoxEmail;
        private HJMainUI.HJControls.HJLabel label15;
        private HJMainUI.HJControls.HJTextBox textBoxRemark;
        private HJMainUI.HJControls.HJLabel label18;
        private HJMainUI.HJControls.HJTextBox textBoxSNID;
        private HJMainUI.HJControls.HJLabel label17;
        /// <summary>
        /// Footer strip docked at the bottom of the group box; it holds the visitor, creator,
        /// updater and date labels and two hidden ID labels.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private HJMainUI.HJControls.HJLabel label19;
        private HJMainUI.HJControls.HJLabel label27;
        private HJMainUI.HJControls.HJLabel labelCreatDate;
        private HJMainUI.HJControls.HJLabel label25;
        private HJMainUI.HJControls.HJLabel labelUpdater;
        private HJMainUI.HJControls.HJLabel label23;
        private HJMainUI.HJControls.HJLabel labelCreator;
        private HJMainUI.HJControls.HJLabel label21;
        private HJMainUI.HJControls.HJLabel labelVisitor;
        private HJMainUI.HJControls.HJLabel labelModifyDate;
        private HJMainUI.HJControls.HJLabel HJLabelID;
        private HJMainUI.HJControls.HJLabel HJLabelRecordId;

        /// <summary>
        /// Backing delegate for CheckValueChanged; it stays null until someone subscribes, which is
        /// why it is null-checked before being invoked.
        /// </summary>
        private CheckValueChangedEventHandler cb;
        /// <summary>
        /// Subscribers receive the flag that CheckedIsChanged reports each time the tracking helper
        /// signals a change.
        /// </summary>
        public event CheckValueChangedEventHandler CheckValueChanged
        {
            add
            {
                cb += value;
            }
            remove
            {
                cb -= value;
            }
        }
        #region Properties

        /// <summary>
        /// Row last assigned; the modify methods take CreateManID, CreateMan and SNID from it
        /// rather than from the inputs.
        /// </summary>
        private DataSetClientInfor.ClientInforRow _clientInforRow;
        public DataSetClientInfor.ClientInforRow ClientInforRow
        {
            set
            {
                _clientInforRow = value;
                // Clearing first means assigning null leaves an empty form instead of the previous
                // client's values.
                Reset();
                if (value != null)
                {


                    ControlCommandCenter.Instance.ResetText(this);
                    // Fills the inputs from the row; the four combos are then set explicitly from
                    // the row's Country, Province, City and Sex columns.
                    ControlCommandCenter.Instance.Retrieve(this, _clientInforRow);
                    // Set in chain order (country, province, city), following the designer links
                    // where the province combo points at the country combo and the city combo at
                    // the province combo.
                    comboBoxCountry.ControlText = _clientInforRow.Country;
                    comboBoxProvider.ControlText = _clientInforRow.Province;
                    comboBoxCity.ControlText = _clientInforRow.City;
                    hjComBoxSex.ControlText = _clientInforRow.Sex;

                }
            }
        }
        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Change tracker for this control's inputs; it is created and registered in the
        /// constructor, and CheckedIsChanged later asks it whether anything differs.
        /// </summary>
        private CommonClass.CheckedControlValue checkedControlValue = null;


        public ClientInfor()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Items are added before any row can be shown, because the ClientInforRow setter
            // writes Sex into this combo.
            BindSex();

            checkedControlValue = new HJMainUI.CommonClass.CheckedControlValue();
            checkedControlValue.RegisterEvent(this);
            // Routes each change the helper reports into checkedControlValue_CheckedValueChanged.
            checkedControlValue.CheckedValueChanged += new HJMainUI.CommonClass.ValueChangedEventHandler(checkedControlValue_CheckedValueChanged);
        }

        /// <summary>
        /// Pairs value i with text i, giving three items; the values "0", "1" and "2" are what the
        /// save methods send as Sex.
        /// </summary>
        private void BindSex()
        {
            // Clearing first keeps a repeated call from duplicating the three items.
            hjComBoxSex.Items.Clear();
            string[] itemText = { "不详", "男", "女" };
            string[] itemValue = { "0", "1", "2" };
            for (int i = 0; i < itemText.Length; i++)
                hjComBoxSex.Items.Add(itemValue[i], itemText[i]);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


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
            this.groupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.HJLabelRecordId = new HJMainUI.HJControls.HJLabel();
            this.HJLabelID = new HJMainUI.HJControls.HJLabel();
            this.labelModifyDate = new HJMainUI.HJControls.HJLabel();
            this.label27 = new HJMainUI.HJControls.HJLabel();
            this.labelCreatDate = new HJMainUI.HJControls.HJLabel();
            this.label25 = new HJMainUI.HJControls.HJLabel();
            this.labelUpdater = new HJMainUI.HJControls.HJLabel();
            this.label23 = new HJMainUI.HJControls.HJLabel();
            this.labelCreator = new HJMainUI.HJControls.HJLabel();
            this.label21 = new HJMainUI.HJControls.HJLabel();
            this.labelVisitor = new HJMainUI.HJControls.HJLabel();
            this.label19 = new HJMainUI.HJControls.HJLabel();
            this.textBoxRemark = new HJMainUI.HJControls.HJTextBox();
            this.label18 = new HJMainUI.HJControls.HJLabel();
            this.textBoxSNID = new HJMainUI.HJControls.HJTextBox();
            this.label17 = new HJMainUI.HJControls.HJLabel();
            this.textBoxMSN = new HJMainUI.HJControls.HJTextBox();
            this.label16 = new HJMainUI.HJControls.HJLabel();
            this.textBoxEmail = new HJMainUI.HJControls.HJTextBox();
            this.label15 = new HJMainUI.HJControls.HJLabel();
            this.textBoxTel2 = new HJMainUI.HJControls.HJTextBox();
            this.label14 = new HJMainUI.HJControls.HJLabel();
            this.textBoxFax = new HJMainUI.HJControls.HJTextBox();
            this.label13 = new HJMainUI.HJControls.HJLabel();
            this.textBoxQQ = new HJMainUI.HJControls.HJTextBox();
            this.label12 = new HJMainUI.HJControls.HJLabel();
            this.textBoxTel1 = new HJMainUI.HJControls.HJTextBox();
            this.label11 = new HJMainUI.HJControls.HJLabel();
            this.textBoxUrl = new HJMainUI.HJControls.HJTextBox();
            this.label10 = new HJMainUI.HJControls.HJLabel();
            this.textBoxPostCode = new HJMainUI.HJControls.HJTextBox();
            this.label9 = new HJMainUI.HJControls.HJLabel();
            this.textBoxAddress = new HJMainUI.HJControls.HJTextBox();
            this.label8 = new HJMainUI.HJControls.HJLabel();
            this.comboBoxCity = new HJMainUI.HJControls.HJAreaCombox.HJCityCombox();
            this.comboBoxProvider = new HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox();
            this.comboBoxCountry = new HJMainUI.HJControls.HJAreaCombox.HJCountryCombox();
            this.label5 = new HJMainUI.HJControls.HJLabel();
            this.label6 = new HJMainUI.HJControls.HJLabel();
            this.label7 = new HJMainUI.HJControls.HJLabel();
            this.textBoxDuty = new HJMainUI.HJControls.HJTextBox();
            this.label4 = new HJMainUI.HJControls.HJLabel();
            this.textBoxCompany = new HJMainUI.HJControls.HJTextBox();
            this.label3 = new HJMainUI.HJControls.HJLabel();
            this.hjComBoxSex = new HJMainUI.HJControls.HJComBox();
            this.textBoxRealName = new HJMainUI.HJControls.HJTextBox();
            this.label2 = new HJMainUI.HJControls.HJLabel();
            this.label1 = new HJMainUI.HJControls.HJLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSNID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxQQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPostCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjComBoxSex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRealName)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.Appearance = appearance1;
            this.groupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Applique;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BackColor2 = System.Drawing.Color.Transparent;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.ContentAreaAppearance = appearance2;
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.textBoxRemark);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.textBoxSNID);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.textBoxMSN);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.textBoxEmail);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.textBoxTel2);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.textBoxFax);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBoxQQ);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.textBoxTel1);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxUrl);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.textBoxPostCode);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.textBoxAddress);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBoxCity);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBoxProvider);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBoxCountry);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxDuty);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxCompany);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.hjComBoxSex);
            this.groupBox1.Controls.Add(this.textBoxRealName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.DefaultProperty = true;
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox1.HeaderAppearance = appearance3;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(800, 222);
            this.groupBox1.SupportThemes = false;
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "编辑客户信息";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.HJLabelRecordId);
            this.panel1.Controls.Add(this.HJLabelID);
            this.panel1.Controls.Add(this.labelModifyDate);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.labelCreatDate);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.labelUpdater);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.labelCreator);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.labelVisitor);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 190);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 29);
            this.panel1.TabIndex = 54;
            // 
            // HJLabelRecordId
            // 
            this.HJLabelRecordId.AutoSize = true;
            this.HJLabelRecordId.BackColor = System.Drawing.Color.Transparent;
            this.HJLabelRecordId.ColumnName = "ID";
            this.HJLabelRecordId.ControlText = "编号";
            this.HJLabelRecordId.DataType = HJMainUI.HJControls.HJDataType.String;
            this.HJLabelRecordId.DefaultProperty = true;
            this.HJLabelRecordId.Location = new System.Drawing.Point(652, 9);
            this.HJLabelRecordId.Name = "HJLabelRecordId";
            this.HJLabelRecordId.Size = new System.Drawing.Size(29, 16);
            this.HJLabelRecordId.TabIndex = 66;
            this.HJLabelRecordId.Text = "编号";
            this.HJLabelRecordId.Visible = false;
            // 
            // HJLabelID
            // 
            this.HJLabelID.AutoSize = true;
            this.HJLabelID.BackColor = System.Drawing.Color.Transparent;
            this.HJLabelID.ColumnName = "ID";
            this.HJLabelID.ControlText = "编号";
            this.HJLabelID.DataType = HJMainUI.HJControls.HJDataType.String;
            this.HJLabelID.DefaultProperty = true;
            this.HJLabelID.Location = new System.Drawing.Point(618, 9);
            this.HJLabelID.Name = "HJLabelID";
            this.HJLabelID.Size = new System.Drawing.Size(29, 16);
            this.HJLabelID.TabIndex = 65;
            this.HJLabelID.Text = "编号";
            this.HJLabelID.Visible = false;
            // 
            // labelModifyDate
            // 
            this.labelModifyDate.AutoSize = true;
            this.labelModifyDate.BackColor = System.Drawing.Color.Transparent;
            this.labelModifyDate.ColumnName = "UpdateDate";
            this.labelModifyDate.ControlText = "2005-12-12";
            this.labelModifyDate.DataType = HJMainUI.HJControls.HJDataType.String;
            this.labelModifyDate.DefaultProperty = true;
            this.labelModifyDate.Location = new System.Drawing.Point(542, 9);
            this.labelModifyDate.Name = "labelModifyDate";
            this.labelModifyDate.Size = new System.Drawing.Size(66, 14);
            this.labelModifyDate.TabIndex = 64;
            this.labelModifyDate.Text = "2005-12-12";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ColumnName = null;
            this.label27.ControlText = "修改日期:";
            this.label27.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label27.DefaultProperty = true;
            this.label27.Location = new System.Drawing.Point(478, 9);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(60, 16);
            this.label27.TabIndex = 63;
            this.label27.Text = "修改日期:";
            // 
            // labelCreatDate
            // 
            this.labelCreatDate.AutoSize = true;
            this.labelCreatDate.BackColor = System.Drawing.Color.Transparent;
            this.labelCreatDate.ColumnName = "CreateDate";
            this.labelCreatDate.ControlText = "2005-12-12";
            this.labelCreatDate.DataType = HJMainUI.HJControls.HJDataType.String;
            this.labelCreatDate.DefaultProperty = true;
            this.labelCreatDate.Location = new System.Drawing.Point(410, 9);
            this.labelCreatDate.Name = "labelCreatDate";
            this.labelCreatDate.Size = new System.Drawing.Size(66, 14);
            this.labelCreatDate.TabIndex = 62;
            this.labelCreatDate.Text = "2005-12-12";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ColumnName = null;
            this.label25.ControlText = "创建日期:";
            this.label25.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label25.DefaultProperty = true;
            this.label25.Location = new System.Drawing.Point(350, 9);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(60, 16);
            this.label25.TabIndex = 61;
            this.label25.Text = "创建日期:";
            // 
            // labelUpdater
            // 
            this.labelUpdater.AutoSize = true;
            this.labelUpdater.BackColor = System.Drawing.Color.Transparent;
            this.labelUpdater.ColumnName = "UpdateMan";
            this.labelUpdater.ControlText = "张三";
            this.labelUpdater.DataType = HJMainUI.HJControls.HJDataType.String;
            this.labelUpdater.DefaultProperty = true;
            this.labelUpdater.Location = new System.Drawing.Point(278, 9);
            this.labelUpdater.Name = "labelUpdater";
            this.labelUpdater.Size = new System.Drawing.Size(42, 16);
            this.labelUpdater.TabIndex = 60;
            this.labelUpdater.Text = "张三";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ColumnName = null;
            this.label23.ControlText = "修改人:";
            this.label23.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label23.DefaultProperty = true;
            this.label23.Location = new System.Drawing.Point(234, 9);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(48, 16);
            this.label23.TabIndex = 59;
            this.label23.Text = "修改人:";
            // 
            // labelCreator
            // 
            this.labelCreator.AutoSize = true;
            this.labelCreator.BackColor = System.Drawing.Color.Transparent;
            this.labelCreator.ColumnName = "CreateMan";
            this.labelCreator.ControlText = "张三";
            this.labelCreator.DataType = HJMainUI.HJControls.HJDataType.String;
            this.labelCreator.DefaultProperty = true;
            this.labelCreator.Location = new System.Drawing.Point(173, 9);
            this.labelCreator.Name = "labelCreator";
            this.labelCreator.Size = new System.Drawing.Size(42, 16);
            this.labelCreator.TabIndex = 58;
            this.labelCreator.Text = "张三";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ColumnName = null;
            this.label21.ControlText = "创建人:";
            this.label21.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label21.DefaultProperty = true;
            this.label21.Location = new System.Drawing.Point(129, 9);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(48, 16);
            this.label21.TabIndex = 57;
            this.label21.Text = "创建人:";
            // 
            // labelVisitor
            // 
            this.labelVisitor.AutoSize = true;
            this.labelVisitor.BackColor = System.Drawing.Color.Transparent;
            this.labelVisitor.ColumnName = "VisitorName";
            this.labelVisitor.ControlText = "张三";
            this.labelVisitor.DataType = HJMainUI.HJControls.HJDataType.String;
            this.labelVisitor.DefaultProperty = true;
            this.labelVisitor.Location = new System.Drawing.Point(57, 9);
            this.labelVisitor.Name = "labelVisitor";
            this.labelVisitor.Size = new System.Drawing.Size(42, 16);
            this.labelVisitor.TabIndex = 56;
            this.labelVisitor.Text = "张三";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ColumnName = null;
            this.label19.ControlText = "访客昵称:";
            this.label19.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label19.DefaultProperty = true;
            this.label19.Location = new System.Drawing.Point(3, 9);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(60, 16);
            this.label19.TabIndex = 55;
            this.label19.Text = "访客昵称:";
            // 
            // textBoxRemark
            // 
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxRemark.Appearance = appearance4;
            this.textBoxRemark.CheckSpecialChar = true;
            this.textBoxRemark.ColumnName = "Remark";
            this.textBoxRemark.ControlText = "";
            this.textBoxRemark.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxRemark.DefaultProperty = true;
            this.textBoxRemark.EmptyErrMessage = "该项不允许为空！";
            this.textBoxRemark.IsCheckingEmpty = false;
            this.textBoxRemark.Location = new System.Drawing.Point(42, 168);
            this.textBoxRemark.MaxLength = 400;
            this.textBoxRemark.Name = "textBoxRemark";
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxRemark.NullTextAppearance = appearance5;
            this.textBoxRemark.Size = new System.Drawing.Size(748, 21);
            this.textBoxRemark.TabIndex = 53;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ColumnName = null;
            this.label18.ControlText = "备注:";
            this.label18.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label18.DefaultProperty = true;
            this.label18.Location = new System.Drawing.Point(6, 171);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 16);
            this.label18.TabIndex = 52;
            this.label18.Text = "备注:";
            // 
            // textBoxSNID
            // 
            appearance6.BorderColor = System.Drawing.SystemColors.Control;
            appearance6.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxSNID.Appearance = appearance6;
            this.textBoxSNID.CheckSpecialChar = false;
            this.textBoxSNID.ColumnName = "SNID";
            this.textBoxSNID.ControlText = "";
            this.textBoxSNID.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxSNID.DefaultProperty = true;
            this.textBoxSNID.EmptyErrMessage = "该项不允许为空！";
            this.textBoxSNID.IsCheckingEmpty = false;
            this.textBoxSNID.Location = new System.Drawing.Point(605, 140);
            this.textBoxSNID.Name = "textBoxSNID";
            appearance7.BorderColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxSNID.NullTextAppearance = appearance7;
            this.textBoxSNID.ReadOnly = true;
            this.textBoxSNID.Size = new System.Drawing.Size(186, 21);
            this.textBoxSNID.TabIndex = 51;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ColumnName = null;
            this.label17.ControlText = "访客ID:";
            this.label17.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label17.DefaultProperty = true;
            this.label17.Location = new System.Drawing.Point(556, 141);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 16);
            this.label17.TabIndex = 50;
            this.label17.Text = "访客ID:";
            // 
            // textBoxMSN
            // 
            appearance8.BorderColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxMSN.Appearance = appearance8;
            this.textBoxMSN.CheckSpecialChar = true;
            this.textBoxMSN.ColumnName = "MSN";
            this.textBoxMSN.ControlText = "";
            this.textBoxMSN.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxMSN.DefaultProperty = true;
            this.textBoxMSN.EmptyErrMessage = "该项不允许为空！";
            this.textBoxMSN.IsCheckingEmpty = false;
            this.textBoxMSN.Location = new System.Drawing.Point(313, 140);
            this.textBoxMSN.MaxLength = 50;
            this.textBoxMSN.Name = "textBoxMSN";
            appearance9.BorderColor = System.Drawing.SystemColors.Control;
            appearance9.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxMSN.NullTextAppearance = appearance9;
            this.textBoxMSN.Size = new System.Drawing.Size(239, 21);
            this.textBoxMSN.TabIndex = 49;
            // 
            // label16
            // 
            appearance10.TextHAlign = Infragistics.Win.HAlign.Right;
            this.label16.Appearance = appearance10;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ColumnName = null;
            this.label16.ControlText = "MSN:";
            this.label16.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label16.DefaultProperty = true;
            this.label16.Location = new System.Drawing.Point(272, 141);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(38, 14);
            this.label16.TabIndex = 48;
            this.label16.Text = "MSN:";
            // 
            // textBoxEmail
            // 
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            appearance11.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxEmail.Appearance = appearance11;
            this.textBoxEmail.CheckSpecialChar = true;
            this.textBoxEmail.ColumnName = "Email";
            this.textBoxEmail.ControlText = "";
            this.textBoxEmail.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxEmail.DefaultProperty = true;
            this.textBoxEmail.EmptyErrMessage = "该项不允许为空！";
            this.textBoxEmail.IsCheckingEmpty = false;
            this.textBoxEmail.Location = new System.Drawing.Point(42, 140);
            this.textBoxEmail.MaxLength = 50;
            this.textBoxEmail.Name = "textBoxEmail";
            appearance12.BorderColor = System.Drawing.SystemColors.Control;
            appearance12.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxEmail.NullTextAppearance = appearance12;
            this.textBoxEmail.Size = new System.Drawing.Size(226, 21);
            this.textBoxEmail.TabIndex = 47;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ColumnName = null;
            this.label15.ControlText = "邮件:";
            this.label15.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label15.DefaultProperty = true;
            this.label15.Location = new System.Drawing.Point(5, 141);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 16);
            this.label15.TabIndex = 46;
            this.label15.Text = "邮件:";
            // 
            // textBoxTel2
            // 
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel2.Appearance = appearance13;
            this.textBoxTel2.CheckSpecialChar = true;
            this.textBoxTel2.ColumnName = "Tel2";
            this.textBoxTel2.ControlText = "";
            this.textBoxTel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxTel2.DefaultProperty = true;
            this.textBoxTel2.EmptyErrMessage = "该项不允许为空！";
            this.textBoxTel2.IsCheckingEmpty = false;
            this.textBoxTel2.Location = new System.Drawing.Point(546, 109);
            this.textBoxTel2.MaxLength = 12;
            this.textBoxTel2.Name = "textBoxTel2";
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            appearance14.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel2.NullTextAppearance = appearance14;
            this.textBoxTel2.Size = new System.Drawing.Size(244, 21);
            this.textBoxTel2.TabIndex = 45;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ColumnName = null;
            this.label14.ControlText = "手机:";
            this.label14.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label14.DefaultProperty = true;
            this.label14.Location = new System.Drawing.Point(498, 112);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(46, 16);
            this.label14.TabIndex = 44;
            this.label14.Text = "手机:";
            // 
            // textBoxFax
            // 
            appearance15.BorderColor = System.Drawing.SystemColors.Control;
            appearance15.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxFax.Appearance = appearance15;
            this.textBoxFax.CheckSpecialChar = true;
            this.textBoxFax.ColumnName = "Tax";
            this.textBoxFax.ControlText = "";
            this.textBoxFax.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxFax.DefaultProperty = true;
            this.textBoxFax.EmptyErrMessage = "该项不允许为空！";
            this.textBoxFax.IsCheckingEmpty = false;
            this.textBoxFax.Location = new System.Drawing.Point(202, 109);
            this.textBoxFax.MaxLength = 20;
            this.textBoxFax.Name = "textBoxFax";
            appearance16.BorderColor = System.Drawing.SystemColors.Control;
            appearance16.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxFax.NullTextAppearance = appearance16;
            this.textBoxFax.Size = new System.Drawing.Size(294, 21);
            this.textBoxFax.TabIndex = 43;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ColumnName = null;
            this.label13.ControlText = "传真:";
            this.label13.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label13.DefaultProperty = true;
            this.label13.Location = new System.Drawing.Point(166, 112);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 16);
            this.label13.TabIndex = 42;
            this.label13.Text = "传真:";
            // 
            // textBoxQQ
            // 
            appearance17.BorderColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxQQ.Appearance = appearance17;
            this.textBoxQQ.CheckSpecialChar = true;
            this.textBoxQQ.ColumnName = "QQ";
            this.textBoxQQ.ControlText = "";
            this.textBoxQQ.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxQQ.DefaultProperty = true;
            this.textBoxQQ.EmptyErrMessage = "该项不允许为空！";
            this.textBoxQQ.IsCheckingEmpty = false;
            this.textBoxQQ.Location = new System.Drawing.Point(42, 109);
            this.textBoxQQ.MaxLength = 20;
            this.textBoxQQ.Name = "textBoxQQ";
            appearance18.BorderColor = System.Drawing.SystemColors.Control;
            appearance18.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxQQ.NullTextAppearance = appearance18;
            this.textBoxQQ.Size = new System.Drawing.Size(116, 21);
            this.textBoxQQ.TabIndex = 41;
            // 
            // label12
            // 
            appearance19.TextHAlign = Infragistics.Win.HAlign.Right;
            this.label12.Appearance = appearance19;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ColumnName = null;
            this.label12.ControlText = "QQ:";
            this.label12.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label12.DefaultProperty = true;
            this.label12.Location = new System.Drawing.Point(6, 113);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 14);
            this.label12.TabIndex = 40;
            this.label12.Text = "QQ:";
            // 
            // textBoxTel1
            // 
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel1.Appearance = appearance20;
            this.textBoxTel1.CheckSpecialChar = true;
            this.textBoxTel1.ColumnName = "Tel1";
            this.textBoxTel1.ControlText = "";
            this.textBoxTel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxTel1.DefaultProperty = true;
            this.textBoxTel1.EmptyErrMessage = "该项不允许为空！";
            this.textBoxTel1.IsCheckingEmpty = false;
            this.textBoxTel1.Location = new System.Drawing.Point(546, 80);
            this.textBoxTel1.MaxLength = 20;
            this.textBoxTel1.Name = "textBoxTel1";
            appearance21.BorderColor = System.Drawing.SystemColors.Control;
            appearance21.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxTel1.NullTextAppearance = appearance21;
            this.textBoxTel1.Size = new System.Drawing.Size(244, 21);
            this.textBoxTel1.TabIndex = 39;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ColumnName = null;
            this.label11.ControlText = "电话:";
            this.label11.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label11.DefaultProperty = true;
            this.label11.Location = new System.Drawing.Point(498, 83);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 16);
            this.label11.TabIndex = 38;
            this.label11.Text = "电话:";
            // 
            // textBoxUrl
            // 
            appearance22.BorderColor = System.Drawing.SystemColors.Control;
            appearance22.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxUrl.Appearance = appearance22;
            this.textBoxUrl.CheckSpecialChar = false;
            this.textBoxUrl.ColumnName = "Url";
            this.textBoxUrl.ControlText = "";
            this.textBoxUrl.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxUrl.DefaultProperty = true;
            this.textBoxUrl.EmptyErrMessage = "该项不允许为空！";
            this.textBoxUrl.IsCheckingEmpty = false;
            this.textBoxUrl.Location = new System.Drawing.Point(202, 80);
            this.textBoxUrl.MaxLength = 50;
            this.textBoxUrl.Name = "textBoxUrl";
            appearance23.BorderColor = System.Drawing.SystemColors.Control;
            appearance23.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxUrl.NullTextAppearance = appearance23;
            this.textBoxUrl.Size = new System.Drawing.Size(294, 21);
            this.textBoxUrl.TabIndex = 37;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ColumnName = null;
            this.label10.ControlText = "网址:";
            this.label10.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label10.DefaultProperty = true;
            this.label10.Location = new System.Drawing.Point(166, 83);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 16);
            this.label10.TabIndex = 36;
            this.label10.Text = "网址:";
            // 
            // textBoxPostCode
            // 
            appearance24.BorderColor = System.Drawing.SystemColors.Control;
            appearance24.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxPostCode.Appearance = appearance24;
            this.textBoxPostCode.CheckSpecialChar = true;
            this.textBoxPostCode.ColumnName = "PostCode";
            this.textBoxPostCode.ControlText = "";
            this.textBoxPostCode.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxPostCode.DefaultProperty = true;
            this.textBoxPostCode.EmptyErrMessage = "该项不允许为空！";
            this.textBoxPostCode.IsCheckingEmpty = false;
            this.textBoxPostCode.Location = new System.Drawing.Point(42, 80);
            this.textBoxPostCode.MaxLength = 10;
            this.textBoxPostCode.Name = "textBoxPostCode";
            appearance25.BorderColor = System.Drawing.SystemColors.Control;
            appearance25.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxPostCode.NullTextAppearance = appearance25;
            this.textBoxPostCode.Size = new System.Drawing.Size(116, 21);
            this.textBoxPostCode.TabIndex = 35;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ColumnName = null;
            this.label9.ControlText = "邮编:";
            this.label9.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label9.DefaultProperty = true;
            this.label9.Location = new System.Drawing.Point(6, 83);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 16);
            this.label9.TabIndex = 34;
            this.label9.Text = "邮编:";
            // 
            // textBoxAddress
            // 
            appearance26.BorderColor = System.Drawing.SystemColors.Control;
            appearance26.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxAddress.Appearance = appearance26;
            this.textBoxAddress.CheckSpecialChar = true;
            this.textBoxAddress.ColumnName = "Address";
            this.textBoxAddress.ControlText = "";
            this.textBoxAddress.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxAddress.DefaultProperty = true;
            this.textBoxAddress.EmptyErrMessage = "该项不允许为空！";
            this.textBoxAddress.IsCheckingEmpty = false;
            this.textBoxAddress.Location = new System.Drawing.Point(546, 51);
            this.textBoxAddress.MaxLength = 100;
            this.textBoxAddress.Name = "textBoxAddress";
            appearance27.BorderColor = System.Drawing.SystemColors.Control;
            appearance27.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxAddress.NullTextAppearance = appearance27;
            this.textBoxAddress.Size = new System.Drawing.Size(244, 21);
            this.textBoxAddress.TabIndex = 33;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ColumnName = null;
            this.label8.ControlText = "地址:";
            this.label8.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label8.DefaultProperty = true;
            this.label8.Location = new System.Drawing.Point(500, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 16);
            this.label8.TabIndex = 32;
            this.label8.Text = "地址:";
            // 
            // comboBoxCity
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            appearance28.BorderColor = System.Drawing.SystemColors.Control;
            appearance28.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxCity.Appearance = appearance28;
            appearance29.BackColor = System.Drawing.SystemColors.Control;
            appearance29.BackColor2 = System.Drawing.SystemColors.Control;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxCity.ButtonAppearance = appearance29;
            this.comboBoxCity.ColumnName = "City";
            this.comboBoxCity.ControlText = "";
            this.comboBoxCity.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxCity.DefaultProperty = true;
            this.comboBoxCity.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxCity.EmptyString = " ";
            this.comboBoxCity.IncludeEmpty = true;
            appearance30.BackColor = System.Drawing.Color.White;
            appearance30.BackColor2 = System.Drawing.Color.White;
            this.comboBoxCity.ItemAppearance = appearance30;
            this.comboBoxCity.Location = new System.Drawing.Point(369, 52);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.ProvinceCombox = this.comboBoxProvider;
            this.comboBoxCity.Size = new System.Drawing.Size(127, 21);
            this.comboBoxCity.TabIndex = 31;
            // 
            // comboBoxProvider
            // 
            appearance31.BackColor = System.Drawing.Color.White;
            appearance31.BorderColor = System.Drawing.SystemColors.Control;
            appearance31.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxProvider.Appearance = appearance31;
            appearance32.BackColor = System.Drawing.SystemColors.Control;
            appearance32.BackColor2 = System.Drawing.SystemColors.Control;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxProvider.ButtonAppearance = appearance32;
            this.comboBoxProvider.ColumnName = "Province";
            this.comboBoxProvider.ControlText = "";
            this.comboBoxProvider.CountryCombox = this.comboBoxCountry;
            this.comboBoxProvider.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxProvider.DefaultProperty = true;
            this.comboBoxProvider.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxProvider.EmptyString = " ";
            this.comboBoxProvider.IncludeEmpty = true;
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.BackColor2 = System.Drawing.Color.White;
            this.comboBoxProvider.ItemAppearance = appearance33;
            this.comboBoxProvider.Location = new System.Drawing.Point(202, 52);
            this.comboBoxProvider.Name = "comboBoxProvider";
            this.comboBoxProvider.Size = new System.Drawing.Size(128, 21);
            this.comboBoxProvider.TabIndex = 29;
            // 
            // comboBoxCountry
            // 
            appearance34.BackColor = System.Drawing.Color.White;
            appearance34.BorderColor = System.Drawing.SystemColors.Control;
            appearance34.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.comboBoxCountry.Appearance = appearance34;
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.Control;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.comboBoxCountry.ButtonAppearance = appearance35;
            this.comboBoxCountry.ColumnName = "Country";
            this.comboBoxCountry.ControlText = "";
            this.comboBoxCountry.DataType = HJMainUI.HJControls.HJDataType.String;
            this.comboBoxCountry.DefaultProperty = true;
            this.comboBoxCountry.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboBoxCountry.EmptyString = " ";
            this.comboBoxCountry.IncludeEmpty = true;
            appearance36.BackColor = System.Drawing.Color.White;
            appearance36.BackColor2 = System.Drawing.Color.White;
            this.comboBoxCountry.ItemAppearance = appearance36;
            this.comboBoxCountry.Location = new System.Drawing.Point(42, 52);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(116, 21);
            this.comboBoxCountry.TabIndex = 27;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ColumnName = null;
            this.label5.ControlText = "城市:";
            this.label5.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label5.DefaultProperty = true;
            this.label5.Location = new System.Drawing.Point(334, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 16);
            this.label5.TabIndex = 30;
            this.label5.Text = "城市:";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ColumnName = null;
            this.label6.ControlText = "地区:";
            this.label6.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label6.DefaultProperty = true;
            this.label6.Location = new System.Drawing.Point(166, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 16);
            this.label6.TabIndex = 28;
            this.label6.Text = "地区:";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ColumnName = null;
            this.label7.ControlText = "国家:";
            this.label7.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label7.DefaultProperty = true;
            this.label7.Location = new System.Drawing.Point(6, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 16);
            this.label7.TabIndex = 26;
            this.label7.Text = "国家:";
            // 
            // textBoxDuty
            // 
            appearance37.BorderColor = System.Drawing.SystemColors.Control;
            appearance37.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxDuty.Appearance = appearance37;
            this.textBoxDuty.CheckSpecialChar = true;
            this.textBoxDuty.ColumnName = "Duty";
            this.textBoxDuty.ControlText = "";
            this.textBoxDuty.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxDuty.DefaultProperty = true;
            this.textBoxDuty.EmptyErrMessage = "该项不允许为空！";
            this.textBoxDuty.IsCheckingEmpty = false;
            this.textBoxDuty.Location = new System.Drawing.Point(630, 23);
            this.textBoxDuty.MaxLength = 20;
            this.textBoxDuty.Name = "textBoxDuty";
            appearance38.BorderColor = System.Drawing.SystemColors.Control;
            appearance38.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxDuty.NullTextAppearance = appearance38;
            this.textBoxDuty.Size = new System.Drawing.Size(160, 21);
            this.textBoxDuty.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ColumnName = null;
            this.label4.ControlText = "职称:";
            this.label4.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label4.DefaultProperty = true;
            this.label4.Location = new System.Drawing.Point(592, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "职称:";
            // 
            // textBoxCompany
            // 
            appearance39.BorderColor = System.Drawing.SystemColors.Control;
            appearance39.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompany.Appearance = appearance39;
            this.textBoxCompany.CheckSpecialChar = true;
            this.textBoxCompany.ColumnName = "CompanyName";
            this.textBoxCompany.ControlText = "";
            this.textBoxCompany.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxCompany.DefaultProperty = true;
            this.textBoxCompany.EmptyErrMessage = "该项不允许为空！";
            this.textBoxCompany.IsCheckingEmpty = false;
            this.textBoxCompany.Location = new System.Drawing.Point(303, 23);
            this.textBoxCompany.MaxLength = 50;
            this.textBoxCompany.Name = "textBoxCompany";
            appearance40.BorderColor = System.Drawing.SystemColors.Control;
            appearance40.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxCompany.NullTextAppearance = appearance40;
            this.textBoxCompany.Size = new System.Drawing.Size(279, 21);
            this.textBoxCompany.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ColumnName = null;
            this.label3.ControlText = "公司:";
            this.label3.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label3.DefaultProperty = true;
            this.label3.Location = new System.Drawing.Point(266, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "公司:";
            // 
            // hjComBoxSex
            // 
            appearance41.BackColor = System.Drawing.Color.White;
            appearance41.BorderColor = System.Drawing.SystemColors.Control;
            appearance41.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjComBoxSex.Appearance = appearance41;
            appearance42.BackColor = System.Drawing.SystemColors.Control;
            appearance42.BackColor2 = System.Drawing.SystemColors.Control;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.hjComBoxSex.ButtonAppearance = appearance42;
            this.hjComBoxSex.ColumnName = "sex";
            this.hjComBoxSex.ControlText = "";
            this.hjComBoxSex.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjComBoxSex.DefaultProperty = true;
            this.hjComBoxSex.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            appearance43.BackColor = System.Drawing.Color.White;
            appearance43.BackColor2 = System.Drawing.Color.White;
            this.hjComBoxSex.ItemAppearance = appearance43;
            this.hjComBoxSex.Location = new System.Drawing.Point(202, 23);
            this.hjComBoxSex.Name = "hjComBoxSex";
            this.hjComBoxSex.Size = new System.Drawing.Size(53, 21);
            this.hjComBoxSex.TabIndex = 3;
            // 
            // textBoxRealName
            // 
            appearance44.BorderColor = System.Drawing.SystemColors.Control;
            appearance44.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxRealName.Appearance = appearance44;
            this.textBoxRealName.CheckSpecialChar = true;
            this.textBoxRealName.ColumnName = "RealName";
            this.textBoxRealName.ControlText = "";
            this.textBoxRealName.DataType = HJMainUI.HJControls.HJDataType.String;
            this.textBoxRealName.DefaultProperty = true;
            this.textBoxRealName.EmptyErrMessage = "该项不允许为空！";
            this.textBoxRealName.IsCheckingEmpty = false;
            this.textBoxRealName.Location = new System.Drawing.Point(42, 23);
            this.textBoxRealName.MaxLength = 20;
            this.textBoxRealName.Name = "textBoxRealName";
            appearance45.BorderColor = System.Drawing.SystemColors.Control;
            appearance45.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.textBoxRealName.NullTextAppearance = appearance45;
            this.textBoxRealName.Size = new System.Drawing.Size(116, 21);
            this.textBoxRealName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ColumnName = null;
            this.label2.ControlText = "性别:";
            this.label2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label2.DefaultProperty = true;
            this.label2.Location = new System.Drawing.Point(166, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "性别:";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ColumnName = null;
            this.label1.ControlText = "姓名:";
            this.label1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label1.DefaultProperty = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "姓名:";
            // 
            // ClientInfor
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "ClientInfor";
            this.Size = new System.Drawing.Size(800, 222);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSNID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxQQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPostCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hjComBoxSex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRealName)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Logic
        #region Reset
        /// <summary>
        /// Clears every input through ControlCommandCenter; the ClientInforRow setter calls this
        /// before each load.
        /// </summary>
        public void Reset()
        {
            ControlCommandCenter.Instance.ResetText(this);
        }
        #endregion

        #region Modify client info
        /// <summary>
        /// Saves an edit with the model string "ClientList" and otherwise matches the two-argument
        /// overload. ID and RecordID come from the row argument; the creator fields and SNID come
        /// from the row last assigned; company and updater come from the session credential. Every
        /// other field is the trimmed input text.
        /// </summary>
        public void ModityClientInfor(DataSetClientInfor.ClientInforRow row)
        {
            string id = row.ID;
            string CompanyName = textBoxCompany.Text.Trim();
            string CompanyID = HJSession.Instance.Credential.CompanyId;
            string RecordID = row.RecordID;
            // CreateDate is read back from the footer label, so whatever was loaded or set through
            // ReCreatDate is what gets sent.
            string CreateDate = labelCreatDate.Text.Trim();
            string CreateManID = _clientInforRow.CreateManID.ToString();
            string CreateMan = _clientInforRow.CreateMan.ToString();
            // Today's date with a midnight time part, formatted by the current culture.
            string UpdateDate = DateTime.Today.ToString();
            string UpdateManID = HJSession.Instance.Credential.UserId.Trim();
            string UpdateMan = HJSession.Instance.Credential.Name.Trim();
            string RealName = textBoxRealName.Text.Trim();
            string Address = textBoxAddress.Text.Trim();
            string Url = textBoxUrl.Text.Trim();
            // Assignor is sent empty by this method.
            string Assignor = "";
            string SNID = _clientInforRow.SNID.ToString();
            // Value is the selected item's code ("0"/"1"/"2"); with nothing selected, "0" (不详).
            string Sex = hjComBoxSex.Value == null ? "0" : hjComBoxSex.Value.ToString();
            string Duty = textBoxDuty.Text.Trim();
            string Country = "";
            // The selected item's area code is sent, not the displayed text; with no item selected
            // (SelectedIndex -1) the field is an empty string.
            if (comboBoxCountry.SelectedIndex > -1) Country = comboBoxCountry.AreaCode;
            string Province = "";
            if (comboBoxProvider.SelectedIndex > -1) Province = comboBoxProvider.AreaCode;
            string City = "";
            if (comboBoxCity.SelectedIndex > -1) City = comboBoxCity.AreaCode;
            string PostCode = textBoxPostCode.Text.Trim();
            string Tel1 = textBoxTel1.Text.Trim();
            string Tel2 = textBoxTel2.Text.Trim();
            string Fax = textBoxFax.Text.Trim();
            string Email = textBoxEmail.Text.Trim();
            string MSN = textBoxMSN.Text.Trim();
            string QQ = textBoxQQ.Text.Trim();
            string Remark = textBoxRemark.Text.Trim();
            // Arguments are positional, so their order must match ModifyClientInfor's parameter
            // list; the company ID is passed straight from the session credential.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyClientInfor(id, HJSession.Instance.Credential.CompanyId, RecordID, CreateDate, CreateManID, CreateMan, UpdateDate, UpdateManID, UpdateMan, CompanyName, RealName, Address, Url, Assignor, SNID, Sex, Duty, Country, Province, City, PostCode, Tel1, Tel2, Fax, Email, MSN, QQ, Remark, "ClientList");

        }
        /// <summary>
        /// Same as the one-argument overload, except that the caller's model string goes in the
        /// last position instead of "ClientList".
        /// </summary>
        public void ModityClientInfor(DataSetClientInfor.ClientInforRow row, string model)
        {
            string id = row.ID;
            string CompanyName = textBoxCompany.Text.Trim();
            string CompanyID = HJSession.Instance.Credential.CompanyId;
            string RecordID = row.RecordID;
            string CreateDate = labelCreatDate.Text.Trim();
            string CreateManID = _clientInforRow.CreateManID.ToString();
            string CreateMan = _clientInforRow.CreateMan.ToString();
            string UpdateDate = DateTime.Today.ToString();
            string UpdateManID = HJSession.Instance.Credential.UserId.Trim();
            string UpdateMan = HJSession.Instance.Credential.Name.Trim();
            string RealName = textBoxRealName.Text.Trim();
            string Address = textBoxAddress.Text.Trim();
            string Url = textBoxUrl.Text.Trim();
            string Assignor = "";
            string SNID = _clientInforRow.SNID.ToString();
            string Sex = hjComBoxSex.Value == null ? "0" : hjComBoxSex.Value.ToString();
            string Duty = textBoxDuty.Text.Trim();
            string Country = "";
            if (comboBoxCountry.SelectedIndex > -1) Country = comboBoxCountry.AreaCode;
            string Province = "";
            if (comboBoxProvider.SelectedIndex > -1) Province = comboBoxProvider.AreaCode;
            string City = "";
            if (comboBoxCity.SelectedIndex > -1) City = comboBoxCity.AreaCode;
            string PostCode = textBoxPostCode.Text.Trim();
            string Tel1 = textBoxTel1.Text.Trim();
            string Tel2 = textBoxTel2.Text.Trim();
            string Fax = textBoxFax.Text.Trim();
            string Email = textBoxEmail.Text.Trim();
            string MSN = textBoxMSN.Text.Trim();
            string QQ = textBoxQQ.Text.Trim();
            string Remark = textBoxRemark.Text.Trim();
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyClientInfor(id, HJSession.Instance.Credential.CompanyId, RecordID, CreateDate, CreateManID, CreateMan, UpdateDate, UpdateManID, UpdateMan, CompanyName, RealName, Address, Url, Assignor, SNID, Sex, Duty, Country, Province, City, PostCode, Tel1, Tel2, Fax, Email, MSN, QQ, Remark, model);

        }
        #endregion
        #region Add client info
        /// <summary>
        /// Sends a new client to the server as a command message. Nothing here reads
        /// ClientInforRow, so no row needs to be assigned first. SNID is taken from the read-only
        /// textBoxSNID, which ReSNID fills.
        /// </summary>
        public void addClientInfor()
        {
            string CompanyID = HJSession.Instance.Credential.CompanyId;
            string CreateManID = HJSession.Instance.Credential.UserId.Trim();

            string RealName = textBoxRealName.Text.Trim();
            string Address = textBoxAddress.Text.Trim();
            string Url = textBoxUrl.Text.Trim();
            string SNID = textBoxSNID.Text.Trim();
            string Sex = hjComBoxSex.Value == null ? "0" : hjComBoxSex.Value.ToString();
            string Duty = textBoxDuty.Text.Trim();
            string Country = "";
            if (comboBoxCountry.SelectedIndex > -1) Country = comboBoxCountry.AreaCode;
            string Province = "";
            if (comboBoxProvider.SelectedIndex > -1) Province = comboBoxProvider.AreaCode;
            string City = "";
            if (comboBoxCity.SelectedIndex > -1) City = comboBoxCity.AreaCode;
            string PostCode = textBoxPostCode.Text.Trim();
            string Tel1 = textBoxTel1.Text.Trim();
            string Tel2 = textBoxTel2.Text.Trim();
            string Fax = textBoxFax.Text.Trim();
            string Email = textBoxEmail.Text.Trim();
            string MSN = textBoxMSN.Text.Trim();
            string QQ = textBoxQQ.Text.Trim();
            string Remark = textBoxRemark.Text.Trim();
            MsgPack msg = new MsgPack();
            msg.commandCode = "9401";
            // The array is positional: an empty first slot, then company, creator and the fields
            // in input order. Inserting a field shifts every later index.
            msg.commandArgs = new string[] { "", CompanyID, CreateManID, RealName, Address, Url, SNID, Sex, Duty, Country, Province, City, PostCode, Tel1, Tel2, Fax, Email, MSN, QQ, Remark };
            // The message is serialized by the same IXmlParse instance that sends it and is
            // addressed by the session's server key.
            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), msg.toStringPack(CommunicationHelper.IXmlParse));
        }
        #endregion

        #endregion
        /// <summary>
        /// Asks the helper whether the control's values differ and passes that flag to
        /// CheckValueChanged subscribers, if there are any.
        /// </summary>
        private void checkedControlValue_CheckedValueChanged(object sender)
        {
            // Stays false unless CheckedIsChanged sets it through the ref parameter.
            bool returnval = false;
            checkedControlValue.CheckedIsChanged(this, ref returnval);
            if (cb != null)
                cb(returnval);
        }

        #region Value setters

        /// <summary>
        /// Write-only setters that put text straight into the read-only SNID box and the creator
        /// and create-date labels, without going through a row.
        /// </summary>
        public string ReSNID
        {
            set
            {
                textBoxSNID.Text = value;
            }
        }

        public string ReCreator
        {
            set
            {
                labelCreator.Text = value;
            }
        }

        public string ReCreatDate
        {
            set
            {
                // ModityClientInfor reads CreateDate back from this label's Text, so a value set
                // here is what an edit sends.
                labelCreatDate.Text = value;
            }
        }
        #endregion
    }
}
