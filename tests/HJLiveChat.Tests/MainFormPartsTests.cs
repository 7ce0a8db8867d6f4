using System;
using System.IO;
using System.Windows.Forms;
using HJMainUI;
using HJMainUI.CommonClass;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>The small parts HJMainForm uses: IniManager, FrmUpdateInfo, MinAskWin, GlobalHook.</summary>
    public class MainFormPartsTests
    {
        [Fact]
        public void IniManagerReadsTheKeyOfItsSection()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "[Other]\r\nProgrameVersion=1\r\n[HJLiveChat]\r\n; comment\r\nLocalServerVersion = 6.2.0.0\r\nprogrameversion=6.2.0.1\r\n");
            IniManager ini = new IniManager(file);
            Assert.Equal("6.2.0.0", ini.IniReadvalue("HJLiveChat", "LocalServerVersion"));
            Assert.Equal("6.2.0.1", ini.IniReadvalue("HJLiveChat", "ProgrameVersion"));
            Assert.Equal("", ini.IniReadvalue("HJLiveChat", "Missing"));
            Assert.Equal("", new IniManager(file + ".none").IniReadvalue("HJLiveChat", "ProgrameVersion"));
            File.Delete(file);
        }

        [Fact]
        public void UpdateInfoShowsTheTextAndRemovesTheFileWhenClosed()
        {
            string original = Path.GetTempFileName();
            string copy = Path.GetTempFileName();
            File.WriteAllText(original, "x");
            File.WriteAllText(copy, "<html><body><h1>6.2.0.1</h1><p>修正&amp;改进</p></body></html>");
            FrmUpdateInfo form = new FrmUpdateInfo(original);
            form.Show();
            form.ShowUpdateInfo(copy);
            string text = form.Controls.Find("textBoxInfo", true)[0].Text;
            form.Close();
            Assert.Contains("6.2.0.1", text);
            Assert.Contains("修正&改进", text);
            Assert.DoesNotContain("<", text);
            Assert.False(File.Exists(original));
            File.Delete(copy);
        }

        [Fact]
        public void MinAskWinStartsFromTheGivenModeAndGivesTheChoice()
        {
            string flag = "1";
            using (MinAskWin win = new MinAskWin(ref flag))
            {
                Assert.Equal("", flag);
                Assert.Equal("1", win.MinWith);
                ((RadioButton)win.Controls.Find("rbTaskBar", true)[0]).Checked = true;
                Assert.Equal("0", win.MinWith);
            }
        }

        [Fact]
        public void GlobalHookMovesTheIdleStartOnInput()
        {
            GlobalHook hook = new GlobalHook();
            try
            {
                MainUIManageCenter.Instance.BeginDate = DateTime.MinValue;
                Message m = Message.Create(IntPtr.Zero, 0x200, IntPtr.Zero, IntPtr.Zero); // WM_MOUSEMOVE
                Assert.False(((IMessageFilter)hook).PreFilterMessage(ref m));
                Assert.True(MainUIManageCenter.Instance.BeginDate > DateTime.Now.AddMinutes(-1));
            }
            finally
            {
                hook.Stop();
                hook.StopMouseHook();
            }
        }
    }
}
