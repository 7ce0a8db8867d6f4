/*
 * Shows the company registration record read-only and sends edits to a web page. On load, the form
 * subscribes to the download and modify completion events, fills the industry list, opens a
 * progress bar and requests the company data. Each completion handler closes the bar and redraws
 * every control from the shared companyRow field; a successful download also replaces the local
 * company table. The button does not save locally; it opens a URL from the system parameters.
 */
using System;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJMainUI.HJOutLook;
using HJCommon;
using HJSystemParams;

namespace HJMainUI.SectionSystemSetting
{
    public partial class FrmCompanyInfor : OutLookViewbase
    {
        private System.Windows.Forms.Label label2;
        private HJMainUI.HJControls.HJTextBox txtCompanyUrl2;

        /// <summary>
        /// Row shown by the form. It stays null until a download succeeds, and while it is null
        /// BindControlsByCompanyRow blanks the fields.
        /// </summary>
        private DataSetCompany.CompanyRow companyRow;

        public FrmCompanyInfor()
        {
            InitializeComponent();
            this.Caption = "公司信息";
        }

        private void FrmCompanyInfor_Load(object sender, EventArgs e)
        {
            // If the progress bar times out, it is closed so the form does not stay in its waiting
            // state.
            this.PrograssBarOverTime += new HJControls.PrograssOverTimeEventHandler(FrmCompanyInfor_PrograssBarOverTime);

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadCompanyInformationCompleted += new HJCommon.HJBusiness.DownloadCompanyInformationCompletedEventHandler(IhjBusinessControl_DownloadCompanyInformationCompleted);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.CompanyModifyCompleted +=new HJCommon.HJBusiness.CompanyModifyCompletedEventHandler(IhjBusinessControl_CompanyModifyCompleted);

            comboBoxIndustry.InitializeIndustry();

            OpenDownLoadPrograssBar(30);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadCompanyInformation();

            // Binds whatever companyRow holds when the request call returns, which is null on a
            // fresh form, until the completed handler binds again.
            this.BindControlsByCompanyRow();
        }

        private void FrmCompanyInfor_PrograssBarOverTime(Control control)
        {
            this.ClosePrograssBar();
        }

        private void IhjBusinessControl_DownloadCompanyInformationCompleted(string errMsg, HJCommon.DataAccess.DataSetCompany dsCompany)
        {
            this.ClosePrograssBar();
            // On an error message, companyRow keeps its previous value and the rebind below shows
            // that value again.
            if (errMsg == "")
            {
                // Clearing before Merge leaves the local table holding only the downloaded rows,
                // not those rows merged onto stale ones.
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalCompany.Clear();
                HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalCompany.Merge(dsCompany);

                companyRow = dsCompany.Company[0];
            }

            this.BindControlsByCompanyRow();
        }

        private void IhjBusinessControl_CompanyModifyCompleted(string errMsg, DataSetCompany.CompanyRow modifyRow)
        {
            this.ClosePrograssBar();
            if (errMsg.Length == 0)
            {
                // Copying ItemArray updates the existing row object in place, so companyRow keeps
                // referring to the same row.
                companyRow.ItemArray = modifyRow.ItemArray;

                this.BindControlsByCompanyRow();
            }
        }

        private void BindControlsByCompanyRow()
        {
            if(companyRow != null)
            {
                //登记信息页面
                labelCompanyId.Text = companyRow.CompanyID;
                textBoxCompanyName.Text = companyRow.CompanyName;
                textBoxCompanyUrl.Text = companyRow.Url;
                txtCompanyUrl2.Text = companyRow.Url2;
                textBoxCompanyAddress.Text = companyRow.Address;
                textBoxPostCode.Text = companyRow.Postcode;
                textBoxRemark.Text = companyRow.Remark;

                textBoxConnectMan.Text = companyRow.Contacter;
                textBoxMobile.Text = companyRow.Mobile;
                textBoxEmail.Text = companyRow.Email;
                textBoxQQ.Text = companyRow.QQCode;
                textBoxMsn.Text = companyRow.MSN;
                textBoxFax.Text = companyRow.Fax;

                // Selected in the same order as the designer links, from country to province to
                // city.
                comboBoxCountry.SelectedComboxItem(companyRow.Country);
                comboBoxProvince.SelectedComboxItem(companyRow.Province);
                comboBoxCity.SelectedComboxItem(companyRow.City);
                comboBoxIndustry.SelectedComboxItem(companyRow.Industry);

                // For example, "010-12345678-123" gives "010", "12345678" and "123". A value with
                // no '-' fills only the first box, and parts beyond the third are ignored.
                string[] telArray = companyRow.Telphone.Split('-');
                this.textBoxTel1.Text = telArray[0];
                if (telArray.Length > 1)
                    this.textBoxTel2.Text = telArray[1];
                if (telArray.Length > 2)
                    this.textBoxTel3.Text = telArray[2];
            }
            else
            {
                labelCompanyId.Text = "";
                textBoxCompanyName.Text = "";
                textBoxCompanyUrl.Text = "";
                txtCompanyUrl2.Text = "";
                comboBoxIndustry.Text = "";
                textBoxCompanyAddress.Text = "";
                textBoxPostCode.Text = "";
                textBoxRemark.Text = "";

                textBoxConnectMan.Text = "";
                textBoxMobile.Text = "";
                textBoxEmail.Text = "";
                textBoxQQ.Text = "";
                textBoxMsn.Text = "";
                textBoxFax.Text = "";
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Editing happens in the browser page; this form only shows the data.
            FunctionUtility.Instance.StartExplore(SystemParams.Instance.CompanyModifyUrl);
        }
    }
}
