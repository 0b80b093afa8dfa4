using Privevex.Noah.Common.DataInterface;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// Static state for pre-initialization. PreInitCalled records whether PreInit has run.
    /// </summary>
    public static class NoahPreInit
    {
        public static RequestBSConnectNC ReqBSConnect = null;
        private static EventWaitHandle ConnectEvent;
        private static AutoResetEvent ThreadStopEvent = null;
        private static WaitHandle[] WaitHandles = null;
        private static bool PreInitCalled = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool BSConnectNCWrapper()
        {
            RequestBSConnectNC r = ReqBSConnect;
            return r != null && r();
        }

        /// <summary>
        /// Asks the business system to connect each time the connect event is set, until the stop
        /// event is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WaitNCConnectThread()
        {
            while (WaitHandle.WaitAny(WaitHandles) == 0)
                BSConnectNCWrapper();
        }

        /// <summary>
        /// Makes the connect event, named after this program's folder, and the thread that waits
        /// for it; false when PreInit has run already.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PreInit(RequestBSConnectNC r)
        {
            if (PreInitCalled)
                return false;
            ReqBSConnect = r;
            ConnectEvent = new EventWaitHandle(false, EventResetMode.AutoReset, Common.MakeWaitHandleName(System.AppDomain.CurrentDomain.BaseDirectory));
            ThreadStopEvent = new AutoResetEvent(false);
            WaitHandles = new WaitHandle[] { ConnectEvent, ThreadStopEvent };
            new Thread(WaitNCConnectThread) { IsBackground = true }.Start();
            PreInitCalled = true;
            return true;
        }

        /// <summary>
        /// Stops the waiting thread; false when PreInit has not run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PreUninit()
        {
            if (!PreInitCalled)
                return false;
            ThreadStopEvent.Set();
            ReqBSConnect = null;
            PreInitCalled = false;
            return true;
        }
    }
}
