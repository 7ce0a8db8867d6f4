/*
 * Checks that the shared HJSession singleton raises WorkingStateCodeChanged only when the stored
 * code actually changes: it sets one code twice, then another, and counts the handler calls.
 */
using System;
using HJCommon;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>005's HJSession: WorkingStateCodeChanged is raised only when the code changes.</summary>
    public class HJSessionTests
    {
        [Fact]
        public void WorkingStateCodeRaisesOnlyOnChange()
        {
            // Codes built from fresh GUIDs never equal whatever the singleton already holds, so
            // the first set always counts as a change, and a, a, b gives exactly two raises.
            string a = "A" + Guid.NewGuid().ToString("N"), b = "B" + Guid.NewGuid().ToString("N");
            int raised = 0;
            string last = null;
            WorkingStateCodeChangedHandler handler = delegate (string code) { raised++; last = code; };
            HJSession.Instance.WorkingStateCodeChanged += handler;
            try
            {
                HJSession.Instance.WorkingStateCode = a;
                HJSession.Instance.WorkingStateCode = a;
                HJSession.Instance.WorkingStateCode = b;
            }
            finally
            {
                // Unsubscribing in finally keeps this handler off the process-wide singleton, even
                // if a set throws.
                HJSession.Instance.WorkingStateCodeChanged -= handler;
            }
            Assert.Equal(2, raised);
            Assert.Equal(b, last);
        }
    }
}
