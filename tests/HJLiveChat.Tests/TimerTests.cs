/*
 * Checks that a MyTimer.Timer built with a parameter raises Tick exactly once, hands that
 * parameter back through Parames, then reports Working as false.
 */
using System.Threading;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>007's MyTimer.Timer, the thread timer the chat window and the relogin use.</summary>
    public class TimerTests
    {
        [Fact]
        public void OnceTimerTicksOnceWithItsParameters()
        {
            int ticks = 0;
            object got = null;
            MyTimer.Timer t = new MyTimer.Timer(40, "group1");
            // Interlocked keeps the count exact even if Tick is raised on a thread other than the
            // test's.
            t.Tick += delegate (MyTimer.Timer timer) { Interlocked.Increment(ref ticks); got = timer.Parames[0]; };
            t.Start();
            Thread.Sleep(400);
            Assert.Equal(1, ticks);
            Assert.Equal("group1", got);
            Assert.False(t.Working);
        }
    }
}
