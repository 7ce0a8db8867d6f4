using System.IO;
using HJCommon.Helper;
using Xunit;

// The client keeps one session, one business control and one socket table per process (singletons), so
// the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HJLiveChat.Tests
{
    /// <summary>
    /// Under the test host, Application.StartupPath is the SDK's own folder: the local profile the client
    /// saves (LiveChatProfile\) goes to a temporary folder instead.
    /// </summary>
    static class TestProfile
    {
        public static void UseTempFolder()
        {
            CacheHelper.Instance.directoryName = Path.Combine(Path.GetTempPath(), "HJLiveChat.Tests", "LiveChatProfile");
        }
    }
}
