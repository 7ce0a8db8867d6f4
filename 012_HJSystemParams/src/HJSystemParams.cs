/*
 * Supplies the live-chat client's fixed settings and server addresses. SystemParams is a single,
 * lazily created instance whose values come from the appSettings of an HJLiveChat.exe.config
 * beside the program, falling back to built-in defaults. Most web addresses are built by appending
 * fixed paths to one configurable HTTP root, and several also read the current session's
 * credential on each call. LiveChatConfig uses that instance for the live server endpoint and the
 * FTP host. It otherwise builds fixed lookup tables: online statuses, three greeting languages and
 * a search-engine list. FtpSettings carries one FTP upload target.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;

using Resource.CalmeVan;
using HJCommon;
using DataAccess = HJCommon.DataAccess;

namespace HJSystemParams
{
    /// <summary>
    /// LiveChat配置
    /// </summary>
    public class LiveChatConfig
    {
        /// <summary>
        /// 获得LiveServer的信息
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetLSServerInformation()
        {
            // Returns a one-element list built from the singleton's LSHost and LSPort, both
            // strings taken from config or the defaults, so callers iterating it always see
            // exactly one server.
            ArrayList serverInfomationList = new ArrayList();
            ServerInformation serverinfo = new ServerInformation(SystemParams.Instance.LSHost, SystemParams.Instance.LSPort);

            serverInfomationList.Add(serverinfo);

            return serverInfomationList;
        }

        /// <summary>
        /// 获得默认的在线状态
        /// </summary>
        /// <returns></returns>
        public static HJCommon.DataAccess.DataSetOnlineStatus GetDefaultOnlineStatus()
        {
            // A new DataSet is built on every call, so a caller may change it without affecting
            // later calls. Each row passes the same code twice, then a label: C is online, B is
            // invisible and D is online but not chatting.
            DataAccess.DataSetOnlineStatus onlineStatusDataset = new DataAccess.DataSetOnlineStatus();
            //创建在线状态列表(固定的)
            onlineStatusDataset.OnlineStatus.AddOnlineStatusRow("C", "C", "在线");
            onlineStatusDataset.OnlineStatus.AddOnlineStatusRow("B", "B", "隐身");
            onlineStatusDataset.OnlineStatus.AddOnlineStatusRow("D", "D", "在线不交谈");

            return onlineStatusDataset;
        }

        /// <summary>
        /// 获得默认的语言
        /// </summary>
        /// <returns></returns>
        public static DataAccess.DataSetLanguages GetDefaultLanguage()
        {
            // Three rows: ID "1" is simplified Chinese, "2" is English and "3" is traditional
            // Chinese. Hello1 asks the visitor to pick a category or be routed to the general
            // line, Hello2 warns of delays when busy, and Hello3 invites a message.
            DataAccess.DataSetLanguages defaultLanguage = new DataAccess.DataSetLanguages();
            DataAccess.DataSetLanguages.LanguagesRow languageRow;

            // NewLanguagesRow only creates a detached row with the table's schema. The row joins
            // the table at AddLanguagesRow, so its fields must be set in between; the variable is
            // reused once each row has been added.
            languageRow = defaultLanguage.Languages.NewLanguagesRow();
            languageRow.ID = "1";
            languageRow.Name = "简体中文"; //设置为当前的语言字符串，供提示用
            languageRow.DefaultHello1 = "请选择合适的类别，若未选择，系统将默认接入总机。";
            languageRow.DefaultHello2 = "若您较长时间未能获得应答，可能系统较忙。您也可使用其他联系方式联络我们。";
            languageRow.DefaultHello3 = "欢迎登录本网站，请您在此留言，我们会尽快处理，或您可以通过其他方式跟我们联系！";
            defaultLanguage.Languages.AddLanguagesRow(languageRow);

            languageRow = defaultLanguage.Languages.NewLanguagesRow();
            languageRow.ID = "2";
            languageRow.Name = "英语"; //设置为当前的语言字符串，供提示用
            languageRow.DefaultHello1 = "Please select a category or our system will automatically transfer you to General Inquiries.";
            languageRow.DefaultHello2 = "When all our operators are busy, your request may take longer to get answered. If you do not wish to wait, you may contact us through other methods.";
            languageRow.DefaultHello3 = "Welcome to our website! Please leave us a message, we will respond as soon as possible, or you may contact us through other methods.";
            defaultLanguage.Languages.AddLanguagesRow(languageRow);

            languageRow = defaultLanguage.Languages.NewLanguagesRow();
            languageRow.ID = "3";
            languageRow.Name = "繁體中文"; //设置为当前的语言字符串，供提示用
            languageRow.DefaultHello1 = "請選擇合適的類別，若未選擇，系統將默認接入總機。";
            languageRow.DefaultHello2 = "若您較長時間未能獲得應答，可能系統較忙。您也可使用其他聯系方式聯絡我們。";
            languageRow.DefaultHello3 = "歡迎登錄本網站，請您在此留言，我們會盡快處理，或您可以通過其他方式跟我們聯系！";
            defaultLanguage.Languages.AddLanguagesRow(languageRow);
            return defaultLanguage;
        }

        /// <summary>
        /// 获得图片上传的FTP的配置
        /// </summary>
        /// <returns></returns>
        public static FtpSettings GetScreenImagesFtp()
        {
            // The host comes from the configured FtpHost, and port 21 is fixed. This target
            // differs from GetProvisionFileFtp only in ID, folder and its 512 KB limit. Because
            // FtpSettings is a struct, each call returns an independent copy.
            return new FtpSettings { ID = "screenimages", FtpHost = SystemParams.Instance.FtpHost, FtpPort = 21, FtpFolder = "data/files", Username = "<FTP_USERNAME>", Password = "<FTP_PASSWORD>", MaxFileKBSize = 512 };
        }

        /// <summary>
        /// 获得文件上传的FTP的配置
        /// </summary>
        /// <returns></returns>
        public static FtpSettings GetProvisionFileFtp()
        {
            // Uses the same host and port as the screen-image target, with its own folder and a
            // larger 2048 KB limit.
            return new FtpSettings { ID = "provisionfile", FtpHost = SystemParams.Instance.FtpHost, FtpPort = 21, FtpFolder = "web/data/presavefile", Username = "<FTP_USERNAME>", Password = "<FTP_PASSWORD>", MaxFileKBSize = 2048 };
        }

        /// <summary>
        /// 获得搜索引擎列表
        /// </summary>
        /// <returns></returns>
        public static DataAccess.DataSetSearchEngine GetSearchEngine()
        {
            // IDs are the strings "0" to "17" in insertion order, and the third column holds a
            // domain. Row "0", labelled as a page jump, has an empty domain.
            DataAccess.DataSetSearchEngine searchEngine = new DataAccess.DataSetSearchEngine();
            searchEngine.SearchEngine.AddSearchEngineRow("0", "网页跳转", "");
            searchEngine.SearchEngine.AddSearchEngineRow("1", "Google谷歌中国", "google.cn");
            searchEngine.SearchEngine.AddSearchEngineRow("2", "Google谷歌", "google.com");
            searchEngine.SearchEngine.AddSearchEngineRow("3", "百度", "baidu.com");
            searchEngine.SearchEngine.AddSearchEngineRow("4", "雅虎中国 3721", "3721.com");
            searchEngine.SearchEngine.AddSearchEngineRow("5", "雅虎中国 yisou", "yisou.com");
            searchEngine.SearchEngine.AddSearchEngineRow("6", "雅虎中国 Yahoo", "yahoo.com.cn");
            searchEngine.SearchEngine.AddSearchEngineRow("7", "雅虎 Yahoo", "yahoo.com");
            searchEngine.SearchEngine.AddSearchEngineRow("8", "搜狐搜狗", "sogou.com");
            searchEngine.SearchEngine.AddSearchEngineRow("9", "新浪", "sina.com.cn");
            searchEngine.SearchEngine.AddSearchEngineRow("10", "新浪爱问", "iask.com");
            searchEngine.SearchEngine.AddSearchEngineRow("11", "TOM搜索", "tom.com");
            searchEngine.SearchEngine.AddSearchEngineRow("12", "网易", "163.com");
            searchEngine.SearchEngine.AddSearchEngineRow("13", "搜搜", "soso.com");
            searchEngine.SearchEngine.AddSearchEngineRow("14", "腾讯QQ", "qq.com");
            searchEngine.SearchEngine.AddSearchEngineRow("15", "MSN搜索", "msn.com");
            searchEngine.SearchEngine.AddSearchEngineRow("16", "中搜", "zhongsou.com");
            searchEngine.SearchEngine.AddSearchEngineRow("17", "Google Adsense内容广告", "googlesyndication.com");

            return searchEngine;
        }
    }

    /// <summary>
    /// 系统参数
    /// </summary>
    public class SystemParams
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards. The private constructor
        /// keeps other code from creating a second instance.
        /// </summary>
        private static SystemParams instance = null;
        public static SystemParams Instance
        {
            get
            {
                if (instance == null)
                    instance = new SystemParams();
                return instance;
            }
        }

        private SystemParams()
        {
        }

        /// <summary>
        /// Cache for Setting. It stays null until the first lookup, then holds either the mapped
        /// file's settings or the process's own appSettings, and it is never reloaded.
        /// </summary>
        private static NameValueCollection appSettings = null;

        /// <summary>
        /// 程序目录下 HJLiveChat.exe.config 的 appSettings 中有该键时取其值，否则取代码中的默认值
        /// </summary>
        private static string Setting(string key, string defaultValue)
        {
            // Loading happens only once. When the file exists, only its entries are used and the
            // process configuration is ignored entirely. When the file is missing,
            // ConfigurationManager.AppSettings is used instead.
            if (appSettings == null)
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HJLiveChat.exe.config");
                if (File.Exists(file))
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = file;
                    appSettings = new NameValueCollection();
                    // Copies each key and value into a plain collection, so later lookups need no
                    // Configuration object.
                    foreach (KeyValueConfigurationElement element in ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings)
                        appSettings[element.Key] = element.Value;
                }
                else
                    appSettings = ConfigurationManager.AppSettings;
            }
            string value = appSettings[key];
            // Only a missing key (null) falls back to the default. Any value present, even an
            // empty one, is returned as is.
            return value == null ? defaultValue : value;
        }

        /// <summary>
        /// These initializers run when the single instance is constructed, so host, port and FTP
        /// host are read once. For example, with no entry LSPort is "8080", and an entry
        /// LSPort=9000 gives "9000".
        /// </summary>
        public string LSHost = Setting("LSHost", "203.0.113.10");
        public string LSPort = Setting("LSPort", "8080");

        public string FtpHost = Setting("FtpHost", "cs.livechat-vendor.example");

        /// <summary>
        /// 返回当前的产品版本编号
        /// </summary>
        public string ProductVersionNo
        {
            // A fixed string returned as is and never read from configuration; LastUpdateDate
            // works the same way.
            get { return "6.2.0.0"; }
        }

        /// <summary>
        /// 返回文件最后更新时间
        /// </summary>
        public string LastUpdateDate
        {
            get { return "2009-08-18"; }
        }

        /// <summary>
        /// Default only. DemoUrl calls Setting on every read, but because the settings are cached,
        /// the result does not change during a run.
        /// </summary>
        private const string _DemoUrl = "http://www.livechat-vendor.example/demo.html";

        /// <summary>
        /// 获得频道Demo的地址
        /// </summary>
        public string DemoUrl
        {
            get { return Setting("DemoUrl", _DemoUrl); }
        }

        /// <summary>
        /// Root for most URLs below, each of which appends a fixed path. For example, a configured
        /// root R makes HttpScreenImage return R + "/data/screenimages/". It is read once, when the
        /// instance is built.
        /// </summary>
        private string HTTPHEAD = Setting("HTTPHEAD", "http://cs.livechat-vendor.example");

        /// <summary>
        /// 截图地址
        /// </summary>
        public string HttpScreenImage
        {
            get { return HTTPHEAD + "/data/screenimages/"; }
        }

        /// <summary>
        /// 返回网站修改帐户信息的URL
        /// </summary>
        public string CompanyModifyUrl { get { return Setting("CompanyModifyUrl", "http://www.livechat-vendor.example/users/login/login.php?cid=")
            + HJSession.Instance.Credential.CompanyName
            + "&uid="
            + HJSession.Instance.Credential.UserName; } }


        /// <summary>
        /// 返回获得验证码的地址
        /// </summary>
        public string MakePwdUrl
        {
            // Reads the current session credential on every call, so the result follows whoever is
            // logged in. The company id is appended unchanged after com=.
            get { return HTTPHEAD + "/common/securityCode.php?com=" + HJSession.Instance.Credential.CompanyId; }
        }

        /// <summary>
        /// mid and pwd can only be written from outside, and only CommonCheckUrl reads them. Until
        /// they are set, they add empty query values.
        /// </summary>
        private string mid = "";
        public string Mid
        {
            set { mid = value; }
        }

        private string pwd = "";
        public string Pwd
        {
            set { pwd = value; }
        }

        /// <summary>
        /// 返回检查的网页地址
        /// </summary>
        public string CommonCheckUrl
        {
            get
            {
                // The query order is com, opid, pwd, mid. If the setters are never called, the URL
                // ends in "&pwd=&mid=".
                return HTTPHEAD + "/common/securityCheck.php?com=" + HJSession.Instance.Credential.CompanyId + "&opid=" + HJSession.Instance.Credential.UserId + "&pwd=" + pwd + "&mid=" + mid;
            }
        }

        /// <summary>
        /// 获取文件下载地址
        /// </summary>
        public string SProSaveFileDownUrl
        {
            get { return HTTPHEAD + "/data/presavefile"; }
        }

        /// <summary>
        /// 返回验证码的网页地址
        /// </summary>
        public string SPSign
        {
            // Ends with an open company= parameter, so callers append the value. SQuickXPurl and
            // FormSubmitUrl likewise end with a parameter awaiting a value.
            get { return HTTPHEAD + "/code5/emailCode.php?company="; }
        }

        /// <summary>
        /// 专家建议地址
        /// </summary>
        public string SQuickXPurl
        {
            get { return HTTPHEAD + "/vt/other/quickex.php?company="; }
        }

        /// <summary>
        /// 返回用户注册页面的URL
        /// </summary>
        public string SRegUrl
        {
            get { return HTTPHEAD + "/agent/user_register.php"; }
        }

        /// <summary>
        /// 返回表情的URL
        /// </summary>
        public string SFaceUrl
        {
            get { return HTTPHEAD + "/vt/images/emoticonsV5/face.htm"; }
        }

        /// <summary>
        /// 返回上传分享文件的URL
        /// </summary>
        public string ServerUrl
        {
            get { return HTTPHEAD + "/vt/upload/uploadfilesave.php"; }
        }

        /// <summary>
        /// 返回下载文件地址
        /// </summary>
        public string UpfilesUrl
        {
            get { return HTTPHEAD + "/data/files/"; }
        }

        /// <summary>
        /// 返回产品名称
        /// </summary>
        public string ProductName
        {
            // Taken from the resource manager by the key "ProductName", not from appSettings.
            get { return HJResourceManager.Instance.GetString("ProductName"); }
        }

        /// <summary>
        /// 返回公司Web URL
        /// </summary>
        public string CompanyUrl
        {
            get { return Setting("CompanyUrl", "Http://www.livechat-vendor.example"); }
        }

        private string _StepLenth = "50";

        /// <summary>
        /// 返回进度步数
        /// </summary>
        public string StepLenth
        {
            // Returns a private field that is fixed at "50" and is only ever read in this class.
            get { return _StepLenth; }
        }

        /// <summary>
        /// 得到公司的名称
        /// </summary>
        public string CompanyName
        {
            // Company name, address and telephone are constants and cannot be changed through
            // configuration, unlike the Setting-backed URLs.
            get { return "示例网络科技有限公司"; }
        }

        /// <summary>
        ///得到公司的联系地址
        /// </summary>
        public string CompanyAddress
        {
            get { return "示例市"; }
        }

        /// <summary>
        /// 得到公司的联系电话
        /// </summary>
        public string Tel
        {
            get { return "021-12345678"; }
        }

        /// <summary>
        /// 得到公司的在线客服链接
        /// </summary>
        public string OnLineSupport
        {
            get { return Setting("OnLineSupport", "http://icc.livechat-vendor.example/vt/chat/chat.php?c=68&s=1"); }
        }

        /// <summary>
        /// Unlike the properties around it, this is a field, read once at construction.
        /// </summary>
        public string CompanyContactus = Setting("CompanyContactus", "http://www.livechat-vendor.example/contact.html");

        /// <summary>
        /// 得到更新的URL
        /// </summary>
        public string UpdateUrl
        {
            get { return Setting("UpdateUrl", "http://update.livechat-vendor.example/AutoLoad/HJAutoUpload.asmx"); }
        }

        /// <summary>
        /// 得到HJCommunicationWeb访问的Web服务地址
        /// </summary>
        public string WebServiceUrl
        {
            // The default is derived from HTTPHEAD, so overriding only HTTPHEAD moves this URL as
            // well: root R gives R + "/services/HJWebService". A WebServiceUrl key replaces it
            // entirely.
            get { return Setting("WebServiceUrl", HTTPHEAD + "/services/HJWebService"); }
        }

        /// <summary>
        /// 返回重置密码的URL
        /// </summary>
        public string ResetPasswordUrl
        {
            get { return Setting("ResetPasswordUrl", "http://www.livechat-vendor.example/agent/getuserpwd.php"); }
        }

        /// <summary>
        /// 得到更新信息文件URL
        /// </summary>
        public string UpdateFileName
        {
            // A bare file name, not a URL, and it is not combined with UpdateUrl here.
            get { return "UpdateInfo.html"; }
        }

        /// <summary>
        /// 获得截图提交URL
        /// </summary>
        public string FormSubmitUrl
        {
            get { return HTTPHEAD + "/vt/upload/screenImagesSave.php?filename="; }
        }

        /// <summary>
        /// 获取假的消息代理器發送地址
        /// </summary>
        public string FakeProxySendUrl
        {
            // Both proxy addresses are separate Setting keys and do not follow HTTPHEAD.
            get { return Setting("FakeProxySendUrl", "http://proxy.livechat-vendor.example/chatproxy/client/sendMsg.php"); }
        }

        /// <summary>
        /// 获取假的消息代理器接收消息地址
        /// </summary>
        public string FakeProxyReceiveUrl
        {
            get { return Setting("FakeProxyReceiveUrl", "http://proxy.livechat-vendor.example/chatproxy/client/getMsg.php"); }
        }
    }

    /// <summary>
    /// A value type, so each FtpSettings returned by LiveChatConfig is a separate copy.
    /// MaxFileKBSize is a size in kilobytes, for example 512 for screen images.
    /// </summary>
    public struct FtpSettings
    {
        public string ID;
        public string FtpHost;
        public int FtpPort;
        public string FtpFolder;
        public string Username;
        public string Password;
        public long MaxFileKBSize;
    }
}
