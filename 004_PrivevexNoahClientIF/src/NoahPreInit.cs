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
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WaitNCConnectThread()
        {
        }

        /// <summary>
        /// As shown, this always returns true, and r is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PreInit(RequestBSConnectNC r)
        {
            return true;
        }

        /// <summary>
        /// As shown, this always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PreUninit()
        {
            return true;
        }
    }
}
