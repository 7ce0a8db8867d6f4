/*
 * Declares the request and transfer operation kinds, the two delegates HJControlbase uses to
 * announce the start and end of a server request, and XmlComboxItem, the object placed in
 * XML-driven combo boxes. XmlComboxItem returns Name from ToString, which is what a ComboBox shows
 * for an item. It also keeps the item's Xpath so the next level of items can be found.
 */
namespace HJMainUI
{
    /// <summary>
    /// 向服务器请求数据的类型
    /// </summary>
    public enum RequestCommandType
    {
        下载数据,
        删除数据
    }

    /// <summary>
    /// Ftp操作类型
    /// </summary>
    public enum EnumFtpType
    {
        上传文件,
        下载文件,
        删除文件
    }

    /// <summary>
    /// Http上传操作类型
    /// </summary>
    public enum EnumHttpPostType
    {
        上传文件,
        下载文件,
        删除文件
    }

    /// <summary>
    /// 开始向服务器请求数据
    /// </summary>
    public delegate void BeginRequestInformationFromServerEventHandler(string workName, RequestCommandType commandType, int timeOutSecond);

    /// <summary>
    /// 服务器数据请求结束
    /// </summary>
    public delegate void EndRequestInformationFromServerEventHandler(string errMsg);

    /// <summary>
    /// 从XML读出的下拉框项目（国家、省份、城市）
    /// </summary>
    public class XmlComboxItem
    {
        /// <summary>
        /// The fields start as "", so the properties return "" rather than null unless null is
        /// assigned.
        /// </summary>
        private string id = "";
        private string name = "";
        private string xpath = "";

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 该项在XML文档中的路径，用于查找下级项目
        /// </summary>
        public string Xpath
        {
            get { return xpath; }
            set { xpath = value; }
        }

        public override string ToString()
        {
            // A ComboBox displays this text when no DisplayMember is set.
            return name;
        }
    }
}
