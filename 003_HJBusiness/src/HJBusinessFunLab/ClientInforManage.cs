/*
 * Handles the server's replies about customer records and passes each outcome to the matching
 * callback on the shared HJBusinessControl instance. Each static handler reads the MsgPack inside
 * the BMsgPack and treats commandArgs[0] equal to "0" as success. Download parses
 * semicolon-separated records from the pack's data items into a ClientInfor table. Modify builds
 * one row from command arguments, while delete and add only forward identifiers. Country, province
 * and city ids become names by walking the country XML from XmlHelper, and each level is searched
 * only inside the node found at the level above. Download, modify and delete report failure with a
 * localized resource string and null data, while add maps the status code through ErrorIDEnum.
 */
using System;
using System.Text;
using HJCommon.Helper;
using HJCommon;
using System.Data;
using static HJBusiness.HJBusinessMsgProcess;
using HJCommon.Communication;
using static HJBusiness.HJBusinessControl;
using HJCommon.DataAccess;
using HJCommon.HJEnum;



namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 客户管理
    /// </summary>
    public class ClientInforManage
    {
        /// <summary>
        /// 下载客户资料
        /// </summary>
        /// <param name="receivePack"></param>
        public static void OnDownloadClientInforList(BMsgPack receivePack)
        {
            // The last command argument is passed unchanged to the completion callback in both
            // branches; it is read at index Length-1, so the array must hold at least one element.
            MsgPack responPack = receivePack.msgPack;
            RecordItem[] records = responPack.datas ?? new RecordItem[0];
            string[] aguments = responPack.commandArgs;
            // commandArgs[0] is the status; any value other than "0", including an empty string,
            // counts as failure and yields a localized message with a null table.
            if (responPack.commandArgs[0] != "0")
            {
                string error = ResourceHelper.Instance.GetString("SBusinessDownloadClientInforError");
                HJBusinessControl.HjBusinessControlInstance.OnDownloadClientInforCompleted(error, null,aguments[aguments.Length-1]);
            }
            else
            {
                // A pack that carries no records is reported as an empty table.
                if (records != null)
                {
                    // One table collects rows from every data item, and each item can hold several
                    // record strings, indexed 0 to length-1.
                    DataSetClientInfor.ClientInforDataTable clientInfos = new DataSetClientInfor.ClientInforDataTable();
                    for (int i = 0; i < records.Length; i++)
                    {
                        for (int j = 0; j < records[i].length; j++)
                        {
                            string record = records[i][j];
                            // A record is one semicolon-separated line whose fields 0 to 28 map to
                            // columns in order. Text fields arrive URL-encoded and are decoded;
                            // ids, SNID, Tel1 and Tel2 are stored as received.
                            string[] msgs = record.Split(';');

                            // Records with fewer than 29 fields are dropped without notice, and
                            // fields past index 28 are ignored. For example, a 28-field record
                            // that lacks the visitor name produces no row.
                            if (msgs.Length < 29)
                            {
                                continue;
                            }

                            DataSetClientInfor.ClientInforRow drow = clientInfos.NewClientInforRow();
                            drow.ID = msgs[0];
                            drow.CompanyID = msgs[1];
                            drow.RecordID = msgs[2];
                            // Both dates are stored as whatever FormatShortDateTime returns for
                            // the raw field.
                            drow.CreateDate = FunctionUtility.Instance.FormatShortDateTime(msgs[3]);
                            drow.CreateManID = msgs[4];
                            drow.CreateMan = System.Web.HttpUtility.UrlDecode(msgs[5]);
                            drow.UpdateDate = FunctionUtility.Instance.FormatShortDateTime(msgs[6]);
                            drow.UpdateManID = msgs[7];
                            drow.UpdateMan = System.Web.HttpUtility.UrlDecode(msgs[8]);

                            drow.CompanyName = System.Web.HttpUtility.UrlDecode(msgs[9]);
                            drow.RealName = System.Web.HttpUtility.UrlDecode(msgs[10]);
                            drow.Address = System.Web.HttpUtility.UrlDecode(msgs[11]);
                            drow.URL = System.Web.HttpUtility.UrlDecode(msgs[12]);
                            drow.Tel = System.Web.HttpUtility.UrlDecode(msgs[13]);
                            drow.SNID = msgs[14];
                         
                            // Sex code "1" becomes 男 (male) and "2" becomes 女 (female); "0" and
                            // any other value become 不详 (unknown).
                            switch (msgs[15])
                            {
                                case "0":
                                    drow.Sex = "不详";
                                    break;
                                case "1":
                                    drow.Sex = "男";
                                    break;
                                case"2":
                                    drow.Sex = "女";
                                    break;
                                default:
                                    drow.Sex = "不详";
                                    break;

                            }

                            drow.Duty = System.Web.HttpUtility.UrlDecode(msgs[16]);

                            System.Xml.XmlNode country = null;
                            // The country id is placed into an XPath query that returns the first
                            // country element anywhere in the document whose id attribute matches.
                            // If nothing matches, Country is left empty.
                            country = XmlHelper.Instance.XmlCountry.SelectSingleNode(string.Format("//country[@id='{0}']", msgs[17]));
                            if (country != null)
                                drow.Country = country.Attributes["name"].Value.Trim();
                            else drow.Country = "";

                            System.Xml.XmlNode province = null;
                            // The province is searched only among the found country's child nodes.
                            // Each child's trimmed id attribute is compared, case-sensitively,
                            // with the field as received. Every child node must carry an id
                            // attribute, or reading .Value throws a NullReferenceException.
                            if (country != null)
                            {
                                foreach (System.Xml.XmlNode tem in country.ChildNodes)
                                    if (tem.Attributes["id"].Value.Trim().Equals(msgs[18]))
                                    {
                                        province = tem;
                                        break;
                                    }
                                if (province != null)
                                    drow.Province = province.Attributes["name"].Value.Trim();
                                else
                                    drow.Province = "";
                            }
                            else
                                drow.Province = "";

                            System.Xml.XmlNode city = null;
                            // The city is searched the same way, under the found province only. If
                            // the country or province was not found, City is empty even when the
                            // city id exists elsewhere. Example: country "1" is found but province
                            // id "99" is not among its children, so both Province and City become
                            // "".
                            if (province != null)
                            {
                                foreach (System.Xml.XmlNode tem in province.ChildNodes)
                                    if (tem.Attributes["id"].Value.Trim().Equals(msgs[19]))
                                    {
                                        city = tem;
                                        break;
                                    }
                                if (city != null)
                                    drow.City = city.Attributes["name"].Value.Trim();
                                else drow.City = "";
                            }
                            else
                                drow.City = "";


                            drow.PostCode = System.Web.HttpUtility.UrlDecode(msgs[20]);
                            drow.Tel1 = msgs[21];
                            drow.Tel2 = msgs[22];
                            drow.Tax = System.Web.HttpUtility.UrlDecode(msgs[23]);
                            drow.Email = System.Web.HttpUtility.UrlDecode(msgs[24]);
                            drow.MSN = System.Web.HttpUtility.UrlDecode(msgs[25]);
                            drow.QQ = System.Web.HttpUtility.UrlDecode(msgs[26]);
                            drow.Remark = System.Web.HttpUtility.UrlDecode(msgs[27]);

                            drow.VisitorName = System.Web.HttpUtility.UrlDecode(msgs[28]);
                            clientInfos.Rows.Add(drow);



                        }
                    }
                    // The table goes to the callback with an empty error string. It can hold zero
                    // rows when no record had enough fields.
                    HJBusinessControl.HjBusinessControlInstance.OnDownloadClientInforCompleted("", clientInfos,aguments[aguments.Length-1]);

                }
            }
        }

        /// <summary>
        /// 修改客户资料
        /// </summary>
        /// <param name="receivePack"></param>
        public static void OnModifyClientInfor(BMsgPack receivePack)
        {

            MsgPack responPack = receivePack.msgPack;

            // On failure the callback receives a localized error and a null row; the last argument
            // is still forwarded as in the download.
            if (responPack.commandArgs[0] != "0")
            {
                string error = ResourceHelper.Instance.GetString("SBusinessModifyClientInforError");
                HJBusinessControl.HjBusinessControlInstance.OnModifyClientInforCompleted(error, null,receivePack.msgPack.commandArgs[receivePack.msgPack.commandArgs.Length-1]);

            }
            else
            {
                // The row is created from a new table but never added to it, so the callback gets
                // a detached row. The reply needs at least 29 arguments (the status plus fields 1
                // to 28); a shorter array throws IndexOutOfRangeException before the callback.
                // Positions are one higher than in the download record because index 0 holds the
                // status, so CompanyName is argument 10 here and field 9 there.
                DataSetClientInfor.ClientInforDataTable clientInfor = new DataSetClientInfor.ClientInforDataTable();
                DataSetClientInfor.ClientInforRow clientInforRow = clientInfor.NewClientInforRow();
                clientInforRow.ID = responPack.commandArgs[1];
                clientInforRow.CompanyID = responPack.commandArgs[2];
                clientInforRow.RecordID = responPack.commandArgs[3];
                // CreateDate is kept as received, while UpdateDate below is passed through
                // FormatShortDateTime.
                clientInforRow.CreateDate = responPack.commandArgs[4];
                clientInforRow.CreateManID = responPack.commandArgs[5];
                clientInforRow.CreateMan = responPack.commandArgs[6];
                clientInforRow.UpdateDate = FunctionUtility.Instance.FormatShortDateTime(responPack.commandArgs[7]);

                clientInforRow.UpdateManID = responPack.commandArgs[8];
                clientInforRow.UpdateMan = responPack.commandArgs[9];
                // Company name, URL, Tel, Tel1, Tel2, Email, MSN and Remark go through
                // URLencode_Partial. The other text columns, such as RealName, Address, Duty and
                // PostCode, are stored as received with no URL decoding.
                clientInforRow.CompanyName = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[10]);
                clientInforRow.RealName = responPack.commandArgs[11];
                clientInforRow.Address = responPack.commandArgs[12];
                clientInforRow.URL = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[13]);
                clientInforRow.Tel = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[14]);
                clientInforRow.SNID = responPack.commandArgs[15];
                // This uses the same sex mapping as the download, read from argument 16.
                switch (responPack.commandArgs[16])
                {
                    case "0":
                        clientInforRow.Sex = "不详";
                        break;
                    case "1":
                        clientInforRow.Sex = "男";
                        break;
                    case"2":
                        clientInforRow.Sex = "女";
                        break;
                    default:
                        clientInforRow.Sex = "不详";
                        break;

                }
                clientInforRow.Duty = responPack.commandArgs[17];

                System.Xml.XmlNode country = null;
                // Location ids are arguments 18, 19 and 20. They resolve through the same country,
                // then province, then city cascade, where a missing level empties every level
                // below it.
                country = XmlHelper.Instance.XmlCountry.SelectSingleNode(string.Format("//country[@id='{0}']", responPack.commandArgs[18]));
                if (country != null)
                    clientInforRow.Country = country.Attributes["name"].Value.Trim();
                else clientInforRow.Country = "";

                System.Xml.XmlNode province = null;
                if (country != null)
                {
                    foreach (System.Xml.XmlNode tem in country.ChildNodes)
                        if (tem.Attributes["id"].Value.Trim().Equals(responPack.commandArgs[19]))
                        {
                            province = tem;
                            break;
                        }
                    if (province != null)
                        clientInforRow.Province = province.Attributes["name"].Value.Trim();
                    else
                        clientInforRow.Province = "";
                }
                else
                    clientInforRow.Province = "";

                System.Xml.XmlNode city = null;
                if (province != null)
                {
                    foreach (System.Xml.XmlNode tem in province.ChildNodes)
                        if (tem.Attributes["id"].Value.Trim().Equals(responPack.commandArgs[20]))
                        {
                            city = tem;
                            break;
                        }
                    if (city != null)
                        clientInforRow.City = city.Attributes["name"].Value.Trim();
                    else clientInforRow.City = "";
                }
                else
                    clientInforRow.City = "";

                clientInforRow.PostCode = responPack.commandArgs[21]; ;
                clientInforRow.Tel1 = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[22]);
                clientInforRow.Tel2 = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[23]);
                clientInforRow.Tax = responPack.commandArgs[24]; ;
                clientInforRow.Email = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[25]);
                clientInforRow.MSN = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[26]);
                clientInforRow.QQ = responPack.commandArgs[27];
                clientInforRow.Remark = HjBusinessControlInstance.URLencode_Partial(responPack.commandArgs[28]);
                HJBusinessControl.HjBusinessControlInstance.OnModifyClientInforCompleted("", clientInforRow,receivePack.msgPack.commandArgs[receivePack.msgPack.commandArgs.Length-1]);
            }
        }
        /// <summary>
        /// 删除客户资料
        /// </summary>
        /// <param name="receivePack"></param>
        public static void OnDeleteClientInfor(BMsgPack receivePack)
        {
            MsgPack responPack = receivePack.msgPack;

            // Both outcomes pass commandArgs[1] to the callback; only the error string differs, a
            // localized message on failure and an empty string on success.
            if (responPack.commandArgs[0] != "0")
            {
                string error = ResourceHelper.Instance.GetString("SBusinessDeleteClientInforError");
                HJBusinessControl.HjBusinessControlInstance.OnDeleteCientInforCompleted(error, responPack.commandArgs[1]);
            }
            else
            {
                HJBusinessControl.HjBusinessControlInstance.OnDeleteCientInforCompleted("", responPack.commandArgs[1]);
            }
        }


        /// <summary>
        /// 处理新增客户消息反馈消息.
        /// </summary>
        /// <param name="bmp">收到的业务消息</param>
        public static void OnAdd(BMsgPack bmp)//收到增加客户消息反馈
        {
            //取得关键字.
            string key = bmp.Key;
            //取得消息包.
            MsgPack responsePack = bmp.msgPack;

            // At least four arguments are required: the status and three values forwarded in
            // order. A shorter reply only writes a console log, and no callback fires for it.
            if (responsePack.commandArgs.Length > 3)
            {
                string error = "";
                // On failure the status code is turned into text by ErrorIDEnum.GetErrorString
                // instead of a resource string. On success the error stays empty.
                if (responsePack.commandArgs[0] != "0")
                    error = ErrorIDEnum.GetErrorString(responsePack.commandArgs[0]);

                HjBusinessControlInstance.OnCliectInfoAddResultComing(error, responsePack.commandArgs[1], responsePack.commandArgs[2], responsePack.commandArgs[3]);
            }
            else
            {
                ExceptionHelper.Instance.WriteConsoleLog("客户消息增加反馈消息不完整.");
            }
        }
    }
}
