using System;
using Privevex.Noah.Common.DataInterface;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.CompilerServices;
using Privevex.Noah.Common.Data;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// The client entry point for connecting to the server over a local IPC remoting channel, and
    /// for wrapping event and callback delegates.
    /// </summary>
    public class NoahClientConnect
    {
        /// <summary>
        /// NoahClientConnect Protocol specifier
        /// </summary>
        public const string Protocol = "ipc";
        /// <summary>
        /// NoahClientConnect.NCSocketPort
        /// </summary>
        public const string ServerPort = "NoahClientServer";
        /// <summary>
        /// NoahClientConnect.NCServerName
        /// </summary>
        public const string ServerName = "NoahClientServer";
        /// <summary>
        /// NoahClientConnect.NCSinkURI
        /// </summary>
        public const string URI = "NoahClientURI";
        /// <summary>
        /// Common.NCNoahDefaultNS
        /// </summary>
        public const string NSClassName = "Privevex.Noah.ClientIF.NOAHClientIF";

        /// <summary>
        /// The channel is static, so all instances in the process share one channel. A channel name
        /// can be registered only once per AppDomain.
        /// </summary>
        private static IpcChannel Channel;

        internal static NoahVersion ServerVersion;
        internal static DatabaseBlobs DatabaseBlobs;

        internal static string ManagedDbAssemblyName;

        /// <summary>
        /// These locks are per instance. ProcessShutdownLocker is static because process exit
        /// concerns all instances.
        /// </summary>
        private readonly object ConnectLocker = new object();
        private readonly object EventFctResetLocker = new object();
        private static object ProcessShutdownLocker;

        private INoahClient m_NOAHClient = null;
        private EventHandlerWrap m_EventHandlerWrap;
        private object m_CallBackWrap;

        /// <summary>
        /// The value stays InstanceIDNotSet (0) until a connect assigns an ID.
        /// </summary>
        private int m_InstanceID = Common.InstanceIDNotSet;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NoahClientConnect()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            lock (ProcessShutdownLocker)
            {
                if (Channel != null)
                    ChannelServices.UnregisterChannel(Channel);
                Channel = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetNoahClientDataNoConnectCall(out int CurrentUserID, out string CurentUserName, out int CurrentPatientID, out string CurrentPatientName, out string ServerName,
            bool SetTimeAllDisconnected, out bool? ModulesCanSetPatient)
        {
            bool modulesCanSetPatient;
            SetupChannel();
            CreateINoahClient().GetNoahClientDataNoConnectCall(out CurrentUserID, out CurentUserName, out CurrentPatientID, out CurrentPatientName, out ServerName,
                SetTimeAllDisconnected, out modulesCanSetPatient);
            ModulesCanSetPatient = modulesCanSetPatient;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckServerAvailabilityNoConnectCall(string Server, int PortNo = 8200, int Timeout = 2500)
        {
            SetupChannel();
            try
            {
                return CreateINoahClient().CheckServerAvailabilityNoConnectCall(Server, PortNo, Timeout);
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NoahConsoleActionRetrieveNoConnectCall(out NoahConsoleAction Action, out NoahConsoleActionIcon Icon, out string Text, out int Timeout, out bool More)
        {
            SetupChannel();
            CreateINoahClient().NoahConsoleActionRetrieve(Common.InstanceIDNoInitCall, out Action, out Icon, out Text, out Timeout, out More);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NoahConsoleActionRequestNoConnectCall(NoahConsoleAction Action, NoahConsoleActionIcon Icon, string Text, int Timeout)
        {
            SetupChannel();
            CreateINoahClient().NoahConsoleActionRequest(Common.InstanceIDNoInitCall, Action, Icon, Text, Timeout);
        }

        /// <summary>
        /// Asks the host's console to open its configuration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NoahConfigActionRequestNoConnectCall()
        {
            NoahConsoleActionRequestNoConnectCall(NoahConsoleAction.ActivateNetworkToolConfigPlugin, NoahConsoleActionIcon.None, "", 0);
        }

        /// <summary>
        ///  Connects to the NOAH server. Uses the preset gateway.
        /// </summary>
        /// <param name="ed">The event delegate to be used in event callbacks.</param>
        /// <param name="ConnectType">Indicates which type of client application is connecting to the NOAH server.</param>
        /// <param name="InstanceID">Output parameter for the instance ID.</param>
        /// <returns>Typed proxy for NOAHClientIF interface.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public INoahClient Connect(NCEventDelegate ed, NoahAppType ConnectType, out int InstanceID)
        {
            // The cast to IBSCallBack picks an overload. A bare null would be ambiguous between
            // the IBSCallBack and IMSCallBack overloads.
            return Connect(ed, null, null, ConnectType, (IBSCallBack)null, out InstanceID);
        }

        /// <summary>
        ///  Connects to the NOAH server. Uses the preset gateway.
        /// </summary>
        /// <param name="ed">The event delegate to be used in event callbacks.</param>
        /// <param name="ConnectType">Indicates which type of client application is connecting to the NOAH server.</param>
        /// <param name="bsCallback">Callback object/reference to be used when NOAH needs to call back into the client application to retrieve additional information.</param>
        /// <param name="InstanceID">Output parameter for the instance ID.</param>
        /// <returns>Typed proxy for NOAHClientIF interface.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public INoahClient Connect(NCEventDelegate ed, NoahAppType ConnectType, IBSCallBack bsCallback, out int InstanceID)
        {
            return Connect(ed, null, null, ConnectType, bsCallback, out InstanceID);
        }

        /// <summary>
        ///  Connects to the NOAH server.
        /// </summary>
        /// <param name="ed">The event delegate to be used in event callbacks.</param>
        /// <param name="ServerName">Servername or IP address of the NOAH server to connect to or null/default if to use preset gateway.</param>
        /// <param name="ServerTCPPort">TCP Port Number of the NOAH server to connect to or null/default if to use preset gateway.</param>
        /// <param name="ConnectType">Indicates which type of client application is connecting to the NOAH server.</param>
        /// <param name="bsCallback">Callback object/reference to be used when NOAH needs to call back into the client application to retrieve additional information.</param>
        /// <param name="InstanceID">Output parameter for the instance ID.</param>
        /// <returns>Typed proxy for NOAHClientIF interface.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public INoahClient Connect(NCEventDelegate ed, string ServerName, int? ServerTCPPort, NoahAppType ConnectType, IBSCallBack bsCallback, out int InstanceID)
        {
            // The cast to object routes the call to the private overload. Without it, the call
            // would bind to this same method and recurse forever.
            return Connect(ed, ServerName, ServerTCPPort, ConnectType, (object)bsCallback, out InstanceID);
        }

        /// <summary>
        ///  Connects to the NOAH server. Uses the preset gateway.
        /// </summary>
        /// <param name="ed">The event delegate to be used in event callbacks.</param>
        /// <param name="ConnectType">Indicates which type of client application is connecting to the NOAH server.</param>
        /// <param name="msCallback">Callback object/reference to be used when NOAH needs to call back into the client application to retrieve additional information.</param>
        /// <param name="InstanceID">Output parameter for the instance ID.</param>
        /// <returns>Typed proxy for NOAHClientIF interface.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public INoahClient Connect(NCEventDelegate ed, NoahAppType ConnectType, IMSCallBack msCallback, out int InstanceID)
        {
            // The cast to object routes the call to the private overload that accepts either
            // callback type.
            return Connect(ed, null, null, ConnectType, (object)msCallback, out InstanceID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetupChannel()
        {
            lock (typeof(NoahClientConnect))
            {
                if (Channel != null)
                    return;
                // The client listens on a port of its own, so the host can call the event and
                // callback wrappers back.
                IDictionary props = new Hashtable();
                props["portName"] = ServerName + "Client" + Process.GetCurrentProcess().Id;
                props["name"] = props["portName"];
                BinaryServerFormatterSinkProvider serverSink = new BinaryServerFormatterSinkProvider();
                serverSink.TypeFilterLevel = TypeFilterLevel.Full;
                Channel = new IpcChannel(props, new BinaryClientFormatterSinkProvider(), serverSink);
                ChannelServices.RegisterChannel(Channel, false);
                ProcessShutdownLocker = new object();
                AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private INoahClient CreateINoahClient()
        {
            return (INoahClient)Activator.GetObject(typeof(INoahClient), Protocol + "://" + ServerPort + "/" + URI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private INoahClient Connect(NCEventDelegate ed, string ServerName, int? ServerTCPPort, NoahAppType ConnectType, object callback, out int InstanceID)
        {
            // The out parameter must be assigned on every path, so it is set to InstanceIDNotSet
            // first.
            InstanceID = Common.InstanceIDNotSet;
            lock (ConnectLocker)
            {
                SetupChannel();
                m_NOAHClient = CreateINoahClient();
                m_EventHandlerWrap = new EventHandlerWrap(ed, EventFctResetLocker);
                if (callback is IMSCallBack)
                    m_CallBackWrap = new MSCallBackWrap((IMSCallBack)callback);
                else if (callback != null)
                    m_CallBackWrap = new BSCallBackWrap((IBSCallBack)callback);
                m_NOAHClient.Initialize(ed == null ? null : new NCEventDelegate(m_EventHandlerWrap.EventFct), ServerName, ServerTCPPort, ConnectType,
                    m_CallBackWrap, (uint)Process.GetCurrentProcess().SessionId, Environment.UserName,
                    Process.GetCurrentProcess().MainModule.FileName, out InstanceID);
                m_InstanceID = InstanceID;
                m_EventHandlerWrap.SetInstanceID(InstanceID);
                ServerVersion = m_NOAHClient.GetServerVersion(InstanceID);
                DatabaseBlobs = m_NOAHClient.GetDatabaseBlobs(InstanceID);
                return m_NOAHClient;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Disconnect(int InstanceID)
        {
            lock (ConnectLocker)
            {
                if (m_EventHandlerWrap != null)
                    m_EventHandlerWrap.ResetEventFct();
                INoahClient client = m_NOAHClient;
                m_NOAHClient = null;
                m_InstanceID = Common.InstanceIDNotSet;
                ServerVersion = null;
                DatabaseBlobs = null;
                if (client != null)
                    client.Uninitialize(InstanceID);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisconnectThread(object InstanceIDObject)
        {
            Disconnect((int)InstanceIDObject);
        }
    }

    /// <summary>
    /// Deriving from MarshalByRefObject lets the server call back into this process through a proxy
    /// instead of receiving a copy.
    /// </summary>
    internal class EventHandlerWrap : MarshalByRefObject
    {
        private int InstanceID;
        private NCEventDelegate CallbackEventFct;
        private Object EventFctResetLocker;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventHandlerWrap(NCEventDelegate ed, Object eventFctResetLock)
        {
            CallbackEventFct = ed;
            EventFctResetLocker = eventFctResetLock;
        }

        /// <summary>
        /// Returning null gives an infinite lease, so remoting lifetime management never
        /// disconnects the wrapper while the server still holds a reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object InitializeLifetimeService()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInstanceID(int IID)
        {
            InstanceID = IID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetEventFct()
        {
            lock (EventFctResetLocker)
                CallbackEventFct = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EventFct(INCEventArgs ea)
        {
            NCEventDelegate ed;
            lock (EventFctResetLocker)
                ed = CallbackEventFct;
            if (ed != null)
                ed(ea);
        }
    }

    /// <summary>
    /// Wraps IBSCallBack as a MarshalByRefObject so that server calls into the client cross the
    /// channel by reference.
    /// </summary>
    internal class BSCallBackWrap : MarshalByRefObject, IBSCallBack
    {
        private IBSCallBack CBFct;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BSCallBackWrap(IBSCallBack cb)
        {
            CBFct = cb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Login(out int UserID)
        {
            return CBFct.Login(out UserID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetPatientIDByInfo(int[] PatientIDs, out int PatientID)
        {
            return CBFct.SetPatientIDByInfo(PatientIDs, out PatientID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetPatientIDsByInfo(object PatientInfo, out int[] PatientID)
        {
            return CBFct.GetPatientIDsByInfo(PatientInfo, out PatientID);
        }

        /// <summary>
        /// A null lease means an infinite lifetime, which keeps the callback reachable for the
        /// whole connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Wraps IMSCallBack as a MarshalByRefObject so that the server can query the client by
    /// reference.
    /// </summary>
    internal class MSCallBackWrap : MarshalByRefObject, IMSCallBack
    {
        private IMSCallBack CBFct;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MSCallBackWrap(IMSCallBack cb)
        {
            CBFct = cb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanSwitchPatient()
        {
            return Call(CBFct.CanSwitchPatient);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AcceptToDisconnect()
        {
            return Call(CBFct.AcceptToDisconnect);
        }

        /// <summary>
        /// A callback that is a window (ISynchronizeInvoke) is called on its own thread, as windows
        /// must be; the host's calls arrive on a channel thread.
        /// </summary>
        private bool Call(Func<bool> callback)
        {
            ISynchronizeInvoke window = CBFct as ISynchronizeInvoke;
            return window != null && window.InvokeRequired ? (bool)window.Invoke(callback, null) : callback();
        }

        /// <summary>
        /// A null lease means an infinite lifetime, which keeps the callback reachable for the
        /// whole connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
