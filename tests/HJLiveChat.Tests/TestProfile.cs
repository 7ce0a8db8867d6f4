using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using HJCommon;
using HJCommon.HJBusiness;
using HJCommon.Helper;
using Xunit;

// The client keeps one session, one business control and one socket table per process (singletons), so
// the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HJLiveChat.Tests
{
    /// <summary>What the test host needs before the client's code runs in it.</summary>
    static class TestProfile
    {
        static bool prepared;

        /// <summary>
        /// Under the test host, Application.StartupPath is the SDK's own folder: the local profile the
        /// client saves (LiveChatProfile\) goes to a temporary folder of this run instead.
        /// Mono: in the test host's own AppDomain, the first SOAP proxy (update service, web lists, the
        /// login's web code request) makes System.Web's configuration take over appSettings, which then
        /// read empty (the program runs in its default domain and keeps its own). Make that happen here,
        /// once, and put a client configuration back; later proxies leave it alone.
        /// </summary>
        public static void Prepare()
        {
            lock (typeof(TestProfile))
            {
                if (prepared)
                    return;
                CacheHelper.Instance.directoryName = Path.Combine(Path.GetTempPath(), "HJLiveChat.Tests", Process.GetCurrentProcess().Id.ToString(), "LiveChatProfile");
                new HJInAutoUpdate.AutoLoad.HJAutoUpload();
                BindingFlags f = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
                Type web = Type.GetType("System.Web.Configuration.WebConfigurationManager, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
                object settings = web.GetField("oldConfig", f).GetValue(null);
                if (settings != null)
                {
                    object client = Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true);
                    typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", f).Invoke(null, new object[] { client });
                    typeof(ConfigurationSettings).GetMethod("ChangeConfigurationSystem", f).Invoke(null, new object[] { settings });
                }
                prepared = true;
            }
        }

        /// <summary>
        /// Logs in to company democo as the program does (BusinessHelper → HJBusinessControl.Login) and waits
        /// for LoginCompleted; returns the error id, "" when logged in.
        /// </summary>
        public static string Login(string user, string password)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            string error = null;
            LoginCompletedEventHandler onLogin = (ok, msg, id) => { error = ok ? "" : id; done.Set(); };
            IHJBusinessControl control = BusinessHelper.BusinessHelperInstance.IhjBusinessControl;
            control.LoginCompleted += onLogin;
            try
            {
                HJSession.Instance.Credential = new UserCredential(user, password, "democo");
                HJSession.Instance.WorkingStateCode = "C";
                control.Login("");
                Assert.True(done.WaitOne(20000), "no LoginCompleted");
            }
            finally
            {
                control.LoginCompleted -= onLogin;
            }
            return error;
        }

        /// <summary>
        /// What HJMainForm does once it is up: MainFormInitOK, then the commands buffered until then are replayed. The
        /// server sends the visitors' pages after the login's answer; the replay waits until no more are buffered, so the
        /// client's message thread is not handling server messages on the same tables while this thread replays them.
        /// </summary>
        public static void ReplayBufferedCommands()
        {
            HJBusiness.CommandBuff buffer = HJBusiness.HJBusinessFunLab.BusinessGeneralFunLab.commBuff;
            for (int count = -1, i = 0; count != buffer.Count && i < 20; i++)
            {
                count = buffer.Count;
                Thread.Sleep(1000);
            }
            HJSession.Instance.MainFormInitOK = true;
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DoBuffedCommand(null);
        }

        /// <summary>Closes the client's connections and marks it disconnected, so the next Login connects again.</summary>
        public static void Disconnect()
        {
            foreach (string key in new ArrayList(CommunicationHelper.IXmlParse.MPs.Keys))
                CommunicationHelper.CommunicationInstance.RemoveCommunictionSystem(key);
            HJCommon.HJSession.Instance.SocketState = HJCommon.HJEnum.SocketState.断开;
        }
    }
}
