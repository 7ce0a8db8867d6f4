/*
 * Signals the end of a version check. WebDownloadVersion reads nothing from the reply it is given
 * and raises the version-completed callback on the shared HjBusinessWebInstance.
 */
using System.Windows.Forms;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJCommunicationWeb;
using HJCommunicationWeb.WebReference;
using static HJBusinessWeb.HJBusinessWeb;
using System.Web;


namespace HJBusinessWeb.HJBusinessWebFunLab
{
    /// <summary>
    /// 负责版本的升级,由管理精灵进行升级,这里只通知更新信息
    /// </summary>
    public class DownloadVersion
    {
        #region 构造方法
        public DownloadVersion() 
        {

        }
        #endregion
        /// <summary>
        /// 通知获取版本信息完成
        /// </summary>
        /// <param name="obj"></param>
        public void WebDownloadVersion(object obj)
        {
            string errorMessage = string.Empty;
           
           // Both arguments are empty strings, so listeners always see an empty error message.
           HjBusinessWebInstance.OnWebGetVersionCompleted("", errorMessage);
        }



    }
}
