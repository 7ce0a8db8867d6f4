using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using HJInAutoUpdate;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// The auto-update against the stand-in server's update service (HTTP 8081, versions in
    /// bin/HJServerData/updates): 008 HJAutoLoad stages a newer version, and the program's start
    /// (009 Program.Main with NNeedUpdate=1) puts it in place and sets NNeedUpdate back to 0.
    /// </summary>
    [Collection("server")]
    public class UpdateTests
    {
        public UpdateTests()
        {
            TestProfile.Prepare();
        }

        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// DowloadFiles writes here, so the probe file in this folder shows whether a version was
        /// fetched.
        /// </summary>
        static readonly string Staging = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HJLiveChat");

        [Fact]
        public void SameVersionFetchesNothing()
        {
            HJAutoLoad load = new HJAutoLoad();
            Assert.Equal("6.2.0.0", load.GetServerVersion());
            Assert.True(load.DowloadFiles());
            Assert.False(File.Exists(Path.Combine(Staging, "HJUpdateProbe.txt")));
            Assert.False(load.NeedShow("6.2.0.0"));   // the manual update answers that this is the newest version
        }

        [Fact]
        public void NewerVersionIsStagedThenReplacedAtStart()
        {
            string version = Path.Combine(Bin, "HJServerData", "updates", "6.2.0.1");
            string program = Path.Combine(Path.GetTempPath(), "HJLiveChat.Tests", "program");
            string testConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // Saved so the finally block can put back whatever staging writes into the test host's
            // config.
            string savedConfig = File.ReadAllText(testConfig);
            Directory.CreateDirectory(version);
            File.WriteAllText(Path.Combine(version, "HJUpdateProbe.txt"), "6.2.0.1");
            try
            {
                // Staged as the background thread does it.
                Assert.True(new HJAutoLoad().DowloadFiles());
                Assert.Equal("6.2.0.1", File.ReadAllText(Path.Combine(Staging, "HJUpdateProbe.txt")));
                Assert.True(new HJAutoLoad().NeedShow("6.2.0.0"));   // the manual update offers it

                // The next start of a copy of the program, with the versions SaveFiles wrote.
                if (Directory.Exists(program)) Directory.Delete(program, true);
                Directory.CreateDirectory(program);
                // Everything in bin except .pdb files is copied, including the shipped config.
                foreach (string f in Directory.GetFiles(Bin))
                    if (!f.EndsWith(".pdb")) File.Copy(f, Path.Combine(program, Path.GetFileName(f)));
                string config = Path.Combine(program, "HJLiveChat.exe.config");   // as shipped: NNeedUpdate 1
                // Only ServerVersion changes; NNeedUpdate keeps its shipped 1, so Main does the
                // replacement.
                SetKey(config, "ServerVersion", "6.2.0.1");
                Process p = Process.Start(new ProcessStartInfo("mono", "HJLiveChat.exe") { WorkingDirectory = program, UseShellExecute = false });
                // Polls every 100 ms, 600 times at most (60 s), and stops early once the process
                // exits or NNeedUpdate reads "0".
                for (int i = 0; i < 600 && !p.HasExited && Key(config, "NNeedUpdate") != "0"; i++)
                    System.Threading.Thread.Sleep(100);
                if (!p.HasExited) p.Kill();

                Assert.Equal("0", Key(config, "NNeedUpdate"));
                Assert.Equal("6.2.0.1", File.ReadAllText(Path.Combine(program, "HJUpdateProbe.txt")));
            }
            finally
            {
                Directory.Delete(version, true);
                File.Delete(Path.Combine(Staging, "HJUpdateProbe.txt"));
                File.WriteAllText(testConfig, savedConfig);
            }
        }

        [Fact]
        public void ConfigManagerReadsMissingKeyAsEmpty()
        {
            // A missing key reads as "", not null.
            Assert.Equal("", new HJLiveChat.ConfigManager().GetKeyString("NoSuchKey"));
            Assert.Equal("6.2.0.0", new HJLiveChat.ConfigManager().GetKeyString("ProgrameVersion"));
        }

        static string Key(string config, string key)
        {
            XmlDocument doc = new XmlDocument();
            // The running program may be rewriting the file, so an unreadable or half-written
            // config reads as null and the polling loop keeps waiting.
            try { doc.Load(config); } catch (IOException) { return null; } catch (XmlException) { return null; }
            XmlNode n = doc.SelectSingleNode(string.Format("//add[@key='{0}']", key));
            return n == null ? null : n.Attributes["value"].Value;
        }

        static void SetKey(string config, string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(config);
            // The key must already exist; otherwise SelectSingleNode returns null and this line
            // throws.
            doc.SelectSingleNode(string.Format("//add[@key='{0}']", key)).Attributes["value"].Value = value;
            doc.Save(config);
        }
    }
}
