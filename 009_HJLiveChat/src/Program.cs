/*
 * Application entry point that runs an optional self-update, then loads the login and main forms
 * by reflection from the HJMainUI assembly. When NNeedUpdate is "1" it compares the local, checked
 * and server versions and replaces the old program if the checked version is the newest. It may
 * then offer a download dialog, and any failure in that block is logged while startup continues.
 * After a successful login it shows the splash form, starts a background thread that downloads
 * files hourly, and runs the main form's message loop. Any exception outside the update block is
 * logged and the application exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
namespace HJLiveChat
{
    public class Program
    {
        /// <summary>
        /// Holds the hourly download worker; flag keeps its loop running.
        /// </summary>
        static Thread downLoadThread = null;
        static bool flag = true;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                bool bAppRun = false;
                bAppRun = true;
                if (bAppRun)
                {                 
                    FrmGetUpGradeInfor form = null;
                    try
                    {
                        ConfigManager config = new ConfigManager();
                        //检查是否需要自动更新
                        string key = config.GetKeyString("NNeedUpdate");
                        // Any value other than "1", including the empty string returned for a
                        // missing key, skips the whole update check.
                        if (key.Equals("1"))
                        {
                            form = new FrmGetUpGradeInfor();
                            form.Show();

                            //本地版本-xml配置文件
                            string localVersion = System.Configuration.ConfigurationSettings.AppSettings["ProgrameVersion"].Trim();
                            //更新检查版本-服务器配置文件
                            string checkvervion = System.Configuration.ConfigurationSettings.AppSettings["ServerVersion"].Trim();
                            //最新的大版本和小版本 -更新版本
                            HJInAutoUpdate.HJAutoLoad hjLoad = new HJInAutoUpdate.HJAutoLoad();
                            string newVersion = hjLoad.GetServerVersion();
                            // Starts true so that, when no replacement is attempted, only a
                            // version difference can lead into the download branch below.
                            bool succ = true;
                            //最新版本也是检查的版本
                            if (checkvervion.CompareTo(newVersion) == 0)
                            {
                                //当前的程序的版本和检查的程序版本不一致
                                if (localVersion.CompareTo(checkvervion) != 0)
                                {
                                    if (form != null)
                                    {
                                        form.Dispose();
                                        form = null;
                                    }
                                    FrmAutoUpdate auto = new FrmAutoUpdate();//程序自动更新提示
                                    auto.Show();
                                    //替换相应的老程序
                                    succ = hjLoad.ReplaceOldPrograme();
                                    if (succ)
                                    {
                                        // On success the local version is taken to be the checked
                                        // one, so if that equals the server version the download
                                        // branch below is skipped.
                                        localVersion = checkvervion;
                                        //更新本地老的版本为新版本，并置相应的标志，不检查更新
                                        config.SetKeyValue("NNeedUpdate", "0");
                                    }
                                    auto.Close();
                                }
                            }
                            //最新版本和当前版本不同-提示更新
                            if (newVersion.CompareTo(localVersion) != 0 || (!succ))
                            {
                                if (form != null)
                                {
                                    form.Dispose();
                                    form = null;
                                }
                                // The download dialog runs only when NeedShow accepts the local
                                // version and the replacement failed; a version difference after a
                                // successful or skipped replacement shows nothing.
                                if (hjLoad.NeedShow(localVersion))//相差一个版本则要下载最新版本
                                {
                                    if (!succ)
                                    {
                                        try
                                        {
                                            HJAutoUpdate.DownLoad down = new HJAutoUpdate.DownLoad(newVersion, localVersion);
                                            down.ShowDialog();
                                            if (newVersion.CompareTo(localVersion) == 0)
                                                config.SetKeyValue("NNeedUpdate", "0");
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Update errors are logged but not rethrown, so the login form still
                        // loads.
                        WriteLog log = new WriteLog();
                        log.AppendErrorLog(e.ToString());
                    }

                    //加载相关的dll文件
                    FrmBackGround backFrm = null;
                    // The assembly is loaded by name and the forms are created by full type name,
                    // so these strings must match HJMainUI exactly; a null instance would throw at
                    // ShowDialog and reach the outer catch.
                    Assembly assemMain = Assembly.Load(@"HJMainUI");
                    Form frm = (Form)assemMain.CreateInstance(@"HJMainUI.LoginForm");
                    // The checking window is disposed here in case no update branch already did
                    // so.
                    if (form != null)
                    {
                        form.Dispose();
                        form = null;
                    }
                    DialogResult dr = frm.ShowDialog();
                    // Any result other than OK ends Main without starting the main form.
                    if (dr == DialogResult.OK)
                    {
                        frm.Dispose();
                        frm = null;
                        GC.Collect();//强制System.GC来回收不再使用的对象
                        if (backFrm == null)
                        {
                            //加载启动程序界面显示
                            backFrm = new FrmBackGround();
                            backFrm.ShowInTaskbar = false;
                            backFrm.TopMost = true;
                            backFrm.Show();
                        }
                        //启动后台线程自动更新程序
                        downLoadThread = new System.Threading.Thread(new ThreadStart(DownLoad));
                        // As a background thread it does not keep the process alive once the main
                        // form's loop ends.
                        downLoadThread.IsBackground = true;//设为后台线程
                        downLoadThread.Start();
                        Application.ThreadExit+=new EventHandler(Application_ThreadExit);
                        Form frmMain = (Form)assemMain.CreateInstance(@"HJMainUI.HJMainForm");
                        backFrm.Dispose();
                        backFrm.Close();
                        // Lets pending window messages, including those from closing the splash,
                        // be handled before Run starts the main loop.
                        Application.DoEvents();
                        Application.Run(frmMain);
                    }
                }
                else
                {
                    MessageBox.Show("5107网站伴侣已经运行！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                WriteLog log = new WriteLog();
                log.AppendErrorLog(ex.ToString());
                // Exit is only requested here, so Main's own code continues and the message box is
                // still shown.
                Application.ExitThread();
                Application.Exit();
                MessageBox.Show("应用程序启动过程中发生异常正在退出，错误原因请查看系统日志！");
            }
        }
        private static void DownLoad()
        {
            // Waits one minute (60000 ms) before the first download, then repeats every hour
            // (3600000 ms) while flag stays true.
            Thread.Sleep(1000 * 60 * 1);
            while (flag)
            {
                HJInAutoUpdate.HJAutoLoad hjLoad = new HJInAutoUpdate.HJAutoLoad();
                hjLoad.DowloadFiles();
                Thread.Sleep(1000 * 60 * 60);
            }
        }
        private static void Application_ThreadExit(object sender, EventArgs e)
        {
        }
    }
}
