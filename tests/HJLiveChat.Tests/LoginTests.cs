/*
 * Runs the login handshake without a form through TestProfile.Login, which returns an empty string
 * on success and an error code otherwise. The tests then check the session credential and the
 * reference tables loaded into the data-access center. Dispose disconnects and drops the INITDATA
 * entry so the next test starts clean.
 */
using System;
using System.Collections;
using System.Threading;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// The login handshake as the program runs it: BusinessHelper → 003 HJBusinessControl.Login → 005
    /// CommunicationHelper → 006 sockets, against the stand-in server (LS/FS on 127.0.0.1:8080, from
    /// HJLiveChat.exe.config), ending in LoginCompleted with the reference tables filled.
    /// </summary>
    [Collection("server")]
    public class LoginTests : IDisposable
    {
        public LoginTests()
        {
            TestProfile.Prepare();
        }

        public void Dispose()
        {
            TestProfile.Disconnect();
            HJSession.Instance.RemoveSession("INITDATA");
        }

        [Fact]
        public void LoginFillsTheReferenceTables()
        {
            // Empty means no error; the IDs asserted next are not among the login arguments, so
            // they come back from the server.
            Assert.Equal("", TestProfile.Login("alice", "alice"));
            Assert.Equal("1001", HJSession.Instance.Credential.CompanyId);
            Assert.Equal("2", HJSession.Instance.Credential.UserId);
            IDataAccessCenter center = DataAccessHelper.Instance.AccessCenter;
            Assert.Equal("alice", center.LocalOperatorList.Operator.FindByID("2").Username);
            // These counts are the rows the server sends for the test company; changing the
            // server's data changes them.
            Assert.Equal(2, center.LocalDepartment.Department.Count);
            Assert.Equal(4, center.LocalOnlineStatus.OnlineStatus.Count);
            Assert.Equal(3, center.LocalOperDept.OperDept.Count);
            Assert.Equal(2, center.LocalMonitorPage.MonitorPage.Count);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            // The code comes back as a string; an empty string here would mean the wrong password
            // was accepted.
            Assert.Equal("7", TestProfile.Login("admin", "wrong"));
        }
    }
}
