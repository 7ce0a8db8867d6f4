/*
 * Turns the server's replies about the operator's own company into DataSetCompany data and hands
 * them to the shared HJBusinessControl instance. Both handlers treat commandArgs[0] equal to "0"
 * as success; otherwise they report a localized error with null data. On success, arguments 1
 * through 18 fill the Company columns in a fixed order. Download returns a whole dataset with the
 * row added, while modify returns only a detached row.
 */
using System.Text;
using static HJBusiness.HJBusinessMsgProcess;
using HJCommon.Communication;
using static HJBusiness.HJBusinessControl;

namespace HJBusiness.HJBusinessFunLab
{
    public class Company
    {
        /// <summary>
        /// 下载本公司信息
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnDownloadCompanyInformationCompleted(BMsgPack receivePack)
        {
            MsgPack responsePack = receivePack.msgPack;

            // The status is in commandArgs[0]; any other value sends the download error text with
            // a null dataset.
            if (responsePack.commandArgs[0] != "0")
            {
                string error = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessDownloadCompanyError");
                HjBusinessControlInstance.OnDownloadCompanyInformationCompleted(error, null);
            }
            else
            {
                // The row is filled by position from arguments 1 to 18 and then added to the
                // dataset's Company table, so consumers read it through dsCompany.Company. The
                // reply needs at least 19 arguments, or an IndexOutOfRangeException is thrown.
                HJCommon.DataAccess.DataSetCompany dsCompany = new HJCommon.DataAccess.DataSetCompany();
                HJCommon.DataAccess.DataSetCompany.CompanyRow drowCompany = dsCompany.Company.NewCompanyRow();
                drowCompany.ID = responsePack.commandArgs[1];
                drowCompany.CompanyID = responsePack.commandArgs[2];
                drowCompany.CompanyName = responsePack.commandArgs[3];
                drowCompany.Contacter = responsePack.commandArgs[4];
                drowCompany.Email = responsePack.commandArgs[5];
                drowCompany.Telphone = responsePack.commandArgs[6];
                drowCompany.Mobile = responsePack.commandArgs[7];
                drowCompany.Fax = responsePack.commandArgs[8];
                drowCompany.Industry = responsePack.commandArgs[9];
                drowCompany.Country = responsePack.commandArgs[10];
                drowCompany.Province = responsePack.commandArgs[11];
                drowCompany.City = responsePack.commandArgs[12];
                drowCompany.Postcode = responsePack.commandArgs[13];
                drowCompany.Address = responsePack.commandArgs[14];
                drowCompany.Url = responsePack.commandArgs[15];
                drowCompany.Remark = responsePack.commandArgs[16];
                drowCompany.QQCode = responsePack.commandArgs[17];
                drowCompany.MSN = responsePack.commandArgs[18];
                // Url2 is optional: it is read from argument 19 when present and otherwise set to
                // empty, so replies of both 19 and 20 arguments are accepted.
                if (responsePack.commandArgs.Length > 19)
                    drowCompany.Url2=responsePack.commandArgs[19];
                else
                    drowCompany.Url2="";

                dsCompany.Company.AddCompanyRow(drowCompany);

                HJBusinessControl.HjBusinessControlInstance.OnDownloadCompanyInformationCompleted("", dsCompany);
            }
        }

        /// <summary>
        /// 修改本公司资料
        /// </summary>
        /// <param name="receivePack"></param>
        public void OnCompanyModifyCompleted(BMsgPack receivePack)
        {
            MsgPack responsePack = receivePack.msgPack;

            // A failed modify reports the generic SBusinessCommonError text and a null row.
            if (responsePack.commandArgs[0] != "0")
            {
                string error = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessCommonError");
                HjBusinessControlInstance.OnCompanyModifyCompleted(error, null);
            }
            else
            {
                // The argument layout matches the download but without Url2. The row is never
                // added to dsCompany.Company, so the callback receives a detached row instead of
                // the dataset.
                HJCommon.DataAccess.DataSetCompany dsCompany = new HJCommon.DataAccess.DataSetCompany();
                HJCommon.DataAccess.DataSetCompany.CompanyRow drowCompany = dsCompany.Company.NewCompanyRow();
                drowCompany.ID = responsePack.commandArgs[1];
                drowCompany.CompanyID = responsePack.commandArgs[2];
                drowCompany.CompanyName = responsePack.commandArgs[3];
                drowCompany.Contacter = responsePack.commandArgs[4];
                drowCompany.Email = responsePack.commandArgs[5];
                drowCompany.Telphone = responsePack.commandArgs[6];
                drowCompany.Mobile = responsePack.commandArgs[7];
                drowCompany.Fax = responsePack.commandArgs[8];
                drowCompany.Industry = responsePack.commandArgs[9];
                drowCompany.Country = responsePack.commandArgs[10];
                drowCompany.Province = responsePack.commandArgs[11];
                drowCompany.City = responsePack.commandArgs[12];
                drowCompany.Postcode = responsePack.commandArgs[13];
                drowCompany.Address = responsePack.commandArgs[14];
                drowCompany.Url = responsePack.commandArgs[15];
                drowCompany.Remark = responsePack.commandArgs[16];
                drowCompany.QQCode = responsePack.commandArgs[17];
                drowCompany.MSN = responsePack.commandArgs[18];

                HJBusinessControl.HjBusinessControlInstance.OnCompanyModifyCompleted("", drowCompany);
            }
        }
    }
}
