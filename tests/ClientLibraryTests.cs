/*
 * Tests client library helpers that mostly need no connection. These are the call context slot,
 * path trimming and the wait handle names derived from paths, and the queue of console actions,
 * which the host returns in the order they were requested. PreInit listens on a named event
 * derived from the program's base directory and calls its delegate each time the event is
 * signalled, until PreUninit.
 */
using System;
using System.Threading;
using Privevex.Noah.ClientIF;
using Xunit;

namespace Tests
{
    public class ClientLibraryTests
    {
        [Fact]
        public void CallContextKeepsTheObjectUntilReset()
        {
            object o = new object();
            Common.NoahCallContextClass.SetObject(o);
            Assert.Same(o, Common.NoahCallContextClass.GetObject());
            // GetResetObject returns the stored object and empties the slot, so the GetObject that
            // follows gives null.
            Assert.Same(o, Common.NoahCallContextClass.GetResetObject());
            Assert.Null(Common.NoahCallContextClass.GetObject());
        }

        [Fact]
        public void PathsAndWaitHandleNames()
        {
            // Trailing separators are removed even when doubled, for both backslash and slash
            // paths.
            Assert.Equal(@"C:\Program Files\Noah", Common.PathTailRemove(@"C:\Program Files\Noah\\"));
            Assert.Equal("/opt/noah", Common.PathTailRemove("/opt/noah/"));
            // The name is lower-cased, the trailing separator is dropped, and ':' and '\' become
            // '_', so "C:\Program Files\Noah\" gives "c__program files_noah".
            Assert.Equal("c__program files_noah", Common.MakeWaitHandleName(@"C:\Program Files\Noah\"));
            Assert.Equal(Common.MakeWaitHandleName(@"c:\program files\noah"), Common.MakeWaitHandleName(@"C:\Program Files\Noah\"));
        }

        [Fact]
        public void ConsoleActionRequestedComesBackFromRetrieve()
        {
            using (Host host = new Host())
            {
                NoahClientConnect connect = new NoahClientConnect();
                connect.NoahConsoleActionRequestNoConnectCall(NoahConsoleAction.ShowBaloonTip, NoahConsoleActionIcon.Warning, "Backup due", 5000);
                connect.NoahConfigActionRequestNoConnectCall();
                NoahConsoleAction action;
                NoahConsoleActionIcon icon;
                string text;
                int timeout;
                bool more;
                connect.NoahConsoleActionRetrieveNoConnectCall(out action, out icon, out text, out timeout, out more);
                // The first retrieve gives the balloon tip with its icon, text and 5000 ms
                // timeout, and more is true because the config request is still queued.
                Assert.Equal(new object[] { NoahConsoleAction.ShowBaloonTip, NoahConsoleActionIcon.Warning, "Backup due", 5000, true }, new object[] { action, icon, text, timeout, more });
                connect.NoahConsoleActionRetrieveNoConnectCall(out action, out icon, out text, out timeout, out more);
                Assert.Equal(NoahConsoleAction.ActivateNetworkToolConfigPlugin, action);
                connect.NoahConsoleActionRetrieveNoConnectCall(out action, out icon, out text, out timeout, out more);
                // With the queue empty, retrieve gives NoActionFound with no icon, empty text, a
                // 1000 ms timeout and more false.
                Assert.Equal(new object[] { NoahConsoleAction.NoActionFound, NoahConsoleActionIcon.None, "", 1000, false }, new object[] { action, icon, text, timeout, more });
            }
        }

        [Fact]
        public void PreInitCallsTheDelegateOnTheConnectRequestUntilPreUninit()
        {
            int calls = 0;
            Assert.True(NoahPreInit.PreInit(() => { Interlocked.Increment(ref calls); return true; }));
            // A second PreInit while the first is still active is refused and does not replace the
            // delegate.
            Assert.False(NoahPreInit.PreInit(() => true));
            // Opening an event under the name made from the base directory reaches the same handle
            // PreInit waits on; it is auto-reset, so each Set wakes one wait.
            EventWaitHandle request = new EventWaitHandle(false, EventResetMode.AutoReset, Common.MakeWaitHandleName(AppDomain.CurrentDomain.BaseDirectory));
            request.Set();
            Host.Pump(() => calls == 1 ? "" : null, "connect request");
            Assert.True(NoahPreInit.PreUninit());
            Assert.False(NoahPreInit.PreUninit());
            // After PreUninit the test waits, signals again and waits once more, so the count
            // stays at 1 only if the delegate is no longer called.
            Thread.Sleep(200);
            request.Set();
            Thread.Sleep(300);
            Assert.Equal(1, calls);
        }
    }
}
