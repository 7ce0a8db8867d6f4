using System.IO;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJFramework;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>005's DataAccessHelper loads 014's DataAccessCenter from the program folder; a local table is saved
    /// under LiveChatProfile\&lt;company&gt; and loaded again. Paths use backslashes: run with MONO_IOMAP=all.</summary>
    public class DataAccessCenterTests
    {
        [Fact]
        public void LoadsDataAccessCenterAndSavesAndReloadsATable()
        {
            IDataAccessCenter center = DataAccessHelper.Instance.AccessCenter;
            Assert.Equal("HJDataAccess.DataAccessCenter", center.GetType().FullName);

            TestProfile.Prepare();
            if (HJSession.Instance.Credential == null)
                HJSession.Instance.Credential = new UserCredential("tester", "pw", "C1TestCompany");
            lock (center.AsyncDataVersion)
            {
                DataSetDataVersion.DataVersionRow row = center.LocalDataVersion.DataVersion.FindByID("9002");
                if (row == null)
                    center.LocalDataVersion.DataVersion.AddDataVersionRow("9002", "7", "8", "");
                else
                    row.LocalVersion = "7";
                center.SaveLocalVersion();
            }

            // On disk, as CacheHelper wrote it.
            string file = CacheHelper.Instance.currCompanyDir + "\\DataSetDataVersion";
            Assert.True(File.Exists(file));
            DataSetDataVersion saved = (DataSetDataVersion)SerializationUtility.ToObject(File.ReadAllBytes(file));
            Assert.Equal("7", saved.DataVersion.FindByID("9002").LocalVersion);

            // A second center loads it on first use.
            IDataAccessCenter other = (IDataAccessCenter)Shell.CreateInstance(System.Windows.Forms.Application.StartupPath + "\\HJDataAccess.dll", "HJDataAccess.DataAccessCenter", null);
            Assert.Equal("7", other.LocalDataVersion.DataVersion.FindByID("9002").LocalVersion);
        }
    }
}
