/*
 * Compares three versions: the client version from configuration, the last known server version,
 * and the version the update service reports now. Depending on the result, it shows an update
 * notice, opens the download dialog, or tells the user the program is current.
 */
using System;
using HJMainUI.HJOthers;
using HJInAutoUpdate;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using HJMainUI.CommonClass;

using HJSystemParams;

namespace HJMainUI.Pattens.HelpCommand
{
    /// <summary>
    /// 检查并下载程序更新
    /// </summary>
    public class AutoLoad : ICommand
    {
        public void Execute(object sender)
        {
            HJMainUI.CommonClass.ConfigManager configManager
                    = new HJMainUI.CommonClass.ConfigManager();
            string clientVersion
                    = configManager.GetKeyString("ProgrameVersion");

            string serverVersion="";
            // The session's LocalServerVersion is used when it is non-empty; otherwise the
            // ServerVersion value from configuration is used.
            if (HJSession.Instance.LocalServerVersion=="")
            {
                serverVersion = configManager.GetKeyString("ServerVersion");
            }
            else
            {
                serverVersion = HJSession.Instance.LocalServerVersion;
            }
            

            //检查更新
            HJAutoLoad autoLoad = new HJAutoLoad();
            string newServerVersion = autoLoad.GetServerVersion();

            bool isForced;		//强制更新
            // isForced is fixed to true, so the second branch depends only on whether the reported
            // version differs from the client's.
            isForced=true;

            //本地版本与服务器新版本一样，但客户端版本不同
            if (serverVersion.CompareTo(newServerVersion) == 0 && clientVersion.CompareTo(serverVersion) != 0)
            {
                // Reached when the server version has not changed but the client differs from it;
                // only a notice is shown, and nothing is downloaded.
                MessageBox.Show(ResourceHelper.Instance.GetString("UpdateShowConfirm"),SystemParams.Instance.ProductName);
            }
            else if (newServerVersion.CompareTo(clientVersion) != 0 || (!isForced))
            {
                // NeedShow decides whether the download dialog appears; otherwise the
                // "NewVersionShow" message is shown.
                if (autoLoad.NeedShow(clientVersion))
                {
                    try
                    {
                        // Any exception while building or showing the download dialog ends the
                        // command with no message.
                        DownLoad dl = new HJInAutoUpdate.DownLoad(newServerVersion,clientVersion,MainUIManageCenter.Instance.MainForm);
                        dl.ShowDialog();
                    }
                    catch 
                    {
                    }
                }
                else
                {
                    MsgBoxHelper.ShowInformation(ResourceHelper.Instance.GetString("NewVersionShow"));
                }
            }
            else
            {
                // The reported server version equals the client version.
                MsgBoxHelper.ShowInformation(ResourceHelper.Instance.GetString("NewVersionShow"));
            }
        }
    }
}
