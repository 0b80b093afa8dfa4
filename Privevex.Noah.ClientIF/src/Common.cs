using System;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using CommonUtil;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// Static helpers shared by the client: call-context storage, Win32 imports, instance-ID flag
    /// values, net-perf reasons and mutex creation.
    /// </summary>
    public class Common
    {
        #region CallContext interface

        /// <summary>
        /// Implementing ILogicalThreadAffinative makes remoting send an instance stored in the
        /// logical call context along with each remote call. Serializable is required so it can
        /// cross the channel.
        /// </summary>
        [Serializable]
        private class NCSharedData : ILogicalThreadAffinative
        {
            private object aw;
            public object o { get { return aw; } set { aw = value; } }
        }

        /// <summary>
        /// call context for remoting
        /// </summary>
        public static class NoahCallContextClass
        {
            /// <summary>
            /// This key is kept private so that only this class reads or writes the call-context
            /// entry.
            /// </summary>
            private static string NCSharedDataKey = "A_DwusRL1w";

            /// <summary>
            /// The object stored in the call context, or null.
            /// </summary>
            public static object GetObject()
            {
                NCSharedData data = CallContext.GetData(NCSharedDataKey) as NCSharedData;
                return data == null ? null : data.o;
            }

            /// <summary>
            /// The object stored in the call context, which is then cleared.
            /// </summary>
            public static object GetResetObject()
            {
                object o = GetObject();
                ResetObject();
                return o;
            }

            /// <summary>
            /// The stored object is cleared by storing null, so clearing and setting go through one
            /// path.
            /// </summary>
            public static void ResetObject()
            {
                SetObject(null);
            }

            /// <param name="o">The object to be stored in the call context.</param>
            public static void SetObject(object o)
            {
                CallContext.SetData(NCSharedDataKey, new NCSharedData { o = o });
            }
        }

        #endregion

        #region Win32 API

        /// <summary>
        /// Retrieves the process identifier of the calling process.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern uint GetCurrentProcessId();

        /// <summary>
        /// Retrieves the Terminal Services session associated with a specified process.
        /// </summary>
        /// <param name="ProcessID">The process identifier of the process for which to retrieve the associated Terminal Services session.</param>
        /// <param name="SessionID">A pointer to a DWORD that receives the Terminal Services session identifier associated with the process.</param>
        /// <returns>If the function succeeds, the return value is nonzero.</returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ProcessIdToSessionId(uint ProcessID, out uint SessionID);

        /// <summary>
        /// The ConvertSidToStringSid function converts a security identifier (SID) to a string format suitable for display, storage, or transmission.
        /// </summary>
        /// <param name="sid">Pointer to the SID structure to convert. The ConvertSidToStringSid function verifies that the SID structure is valid. If SID structure is not valid, the function fails and the error code is set to ERROR_INVALID_SID. The function returns FALSE.</param>
        /// <param name="pStringSid">Pointer to a variable that receives a pointer to a null-terminated SID string. Use the LocalFree function to free the returned buffer when it is no longer needed.</param>
        /// <returns>If the function succeeds, the function returns a nonzero value. If the function fails, it returns zero. For extended error information, call GetLastError.</returns>
        [DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ConvertSidToStringSid(
            IntPtr sid,
            [In, Out, MarshalAs(UnmanagedType.LPTStr)] ref string pStringSid);

        /// <summary>
        /// The ConvertStringSidToSid function converts a string-format security identifier (SID) into a valid, functional SID.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ConvertStringSidToSid(
            [In, MarshalAs(UnmanagedType.LPTStr)] string pStringSid,
            ref IntPtr sid);

        /// <summary>
        /// The LookupAccountSid function accepts a security identifier (SID) as input. It retrieves the name of the account for this SID and the name of the first domain on which this SID is found.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool LookupAccountSid(
            [In, MarshalAs(UnmanagedType.LPTStr)] string systemName,
            IntPtr sid,
            [Out, MarshalAs(UnmanagedType.LPTStr)] StringBuilder name,
            ref int cbName,
            StringBuilder referencedDomainName,
            ref int cbReferencedDomainName,
            out int use);

        /// <summary>
        /// The LookupAccountName function accepts the name of a system and an account as input. It retrieves a SID for the account and the name of the domain on which the account was found.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool LookupAccountName(
            [In, MarshalAs(UnmanagedType.LPTStr)] string systemName,
            [In, MarshalAs(UnmanagedType.LPTStr)] string accountName,
            IntPtr sid,
            ref int cbSid,
            StringBuilder referencedDomainName,
            ref int cbReferencedDomainName,
            out int use);
        #endregion

        /// <summary>
        /// Special flag value for InstanceID: not set.
        /// </summary>
        public const int InstanceIDNotSet = 0;

        /// <summary>
        /// Special flag value for InstanceID for call of NoahClientConnect::Connect.
        /// </summary>
        public const int InstanceIDNoEvent = -1;

        /// <summary>
        /// Special flag value for InstanceID for call of NoahClientConnect::Connect.
        /// </summary>
        public const int InstanceIDAllEvent = -2;

        /// <summary>
        /// Special flag value for InstanceID for call of NoahClientConnect::SetNoahClientDataNoHooks.
        /// </summary>
        public const int InstanceIDNoInitCall = -3;

        public const string NetPerfCallReasonPrefix = "-r";

        /// <summary>
        /// The values are set explicitly so that reordering the members does not change their
        /// numbers.
        /// </summary>
        public enum NetPerfReason : int
        {
            Check = 0,
            ThresholdTimeExceeded = 1,
            ServerConnectionLost = 2,
            ReestablishServerConnection = 3
        }

        // the version of this assembly
        internal static NoahVersion NoahClientVersion = new NoahVersion();

        /// <summary>
        /// NoInlining keeps each method as its own stack frame, in stack traces and under
        /// reflection. PathTailRemove gives the path without the directory separators at its end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PathTailRemove(string Path)
        {
            return Path.TrimEnd('\\', '/');
        }

        /// <summary>
        /// A wait handle name made from a path: the same for every spelling of the folder, and
        /// without the backslashes that name a handle's namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MakeWaitHandleName(string Path)
        {
            return PathTailRemove(Path).ToLowerInvariant().Replace('\\', '_').Replace('/', '_').Replace(':', '_');
        }

        /// <summary>
        /// Creates or opens a named mutex. Its access rule grants only the current user Synchronize
        /// and Modify, which are the rights needed to wait on it and to release it. CreatedNew
        /// reports whether this call created the mutex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Mutex MutexSessionIndepend(bool InitialOwned, string MutexName,
                out bool CreatedNew)
        {
            // The name is logged before creation, so a failure can be matched to the mutex it
            // concerns.
            Processes p = new Processes();
            p.ProcessLogEx("Mutex.Create: " + MutexName, LogType.NoahLog);

            string CurrentUserSid;
            using (WindowsIdentity wi = WindowsIdentity.GetCurrent())
            {
                // The rule uses the SID string rather than the account name, so building it needs
                // no name lookup.
                CurrentUserSid = wi.User.Value;
            }

            MutexSecurity ss = new MutexSecurity();
            ss.AddAccessRule(new MutexAccessRule(CurrentUserSid,
                MutexRights.Synchronize | MutexRights.Modify,
                AccessControlType.Allow));

            // If a mutex with this name already exists, the security object is not applied and the
            // existing mutex is opened, with CreatedNew false. If the existing mutex's ACL denies
            // access, the constructor throws UnauthorizedAccessException.
            return new Mutex(InitialOwned, MutexName, out CreatedNew, ss);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NoahProperties GetNoahProperties()
        {
            NoahProperties np = new NoahProperties();
            np.ClientVersion = NoahClientVersion;
            np.ServerVersion = NoahClientConnect.ServerVersion;
            np.DatabaseBlobs = NoahClientConnect.DatabaseBlobs;
            try
            {
                int userId, patientId;
                string userName, patientName, serverName;
                bool? modulesCanSetPatient;
                new NoahClientConnect().GetNoahClientDataNoConnectCall(out userId, out userName, out patientId, out patientName, out serverName, false, out modulesCanSetPatient);
                np.ModulesCanSetPatient = modulesCanSetPatient;
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
            }
            return np;
        }

        /// <summary>
        /// The account name, as domain\name, of a SID in string form; null when the SID is not
        /// known. It asks Windows' account lookup (advapi32), so it runs on Windows only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSIDName(string sid)
        {
            IntPtr psid = IntPtr.Zero;
            if (!ConvertStringSidToSid(sid, ref psid))
                return null;
            try
            {
                int cbName = 256, cbDomain = 256, use;
                StringBuilder name = new StringBuilder(cbName);
                StringBuilder domain = new StringBuilder(cbDomain);
                if (!LookupAccountSid(null, psid, name, ref cbName, domain, ref cbDomain, out use))
                    return null;
                return domain.Length == 0 ? name.ToString() : domain + "\\" + name;
            }
            finally
            {
                // The SID was allocated with LocalAlloc, which FreeHGlobal releases.
                Marshal.FreeHGlobal(psid);
            }
        }

        /// <summary>
        /// The local name of the Everyone group (well-known SID S-1-1-0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetEveryoneSIDName()
        {
            return GetSIDName("S-1-1-0");
        }
    }
}
