/*
 * Connects a module to the host through the shared root and wraps host calls for patients,
 * sessions, identifications, setups and launches. Connect initializes the root with OnRootEvent as
 * its callback before ConnectModule, and disposes it again when the host refuses. Disconnect
 * disposes it even when DisconnectModule throws. OnRootEvent forwards each host event to the
 * patient last handed out by CurrentPatient. It turns patient changes, denied switches and close
 * requests into Notify events of EventPublisher. GetLaunchInfo parses the command-line arguments
 * that LaunchWithAction writes.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// The module's entry point: connects it to the host through the root and hands out the
    /// current patient, session and the registered modules.
    /// </summary>
    public class ModuleAPI
    {
        // The launch arguments, written by LaunchWithAction and read by GetLaunchInfo.
        internal const string ModuleIdArg = "/ModuleId:";
        internal const string ActionIdArg = "/ActionId:";
        internal const string UnboundActionIdArg = "/UnboundActionId:";
        internal const string ActionGroupArg = "/ActionGroup:";
        internal const string PrintArg = "/Print";
        /// <summary>
        /// ActionGroup values are parsed with exactly this pattern, seconds included, in the
        /// invariant culture; any other form throws FormatException.
        /// </summary>
        private const string ActionGroupFormat = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// The root is the process-wide Global.Root, the same object Actions and ActionData read
        /// InstanceId from.
        /// </summary>
        private readonly Root _root = Global.Root;
        /// <summary>
        /// Returned by ConnectModule and passed back to DisconnectModule.
        /// </summary>
        private int _tableHandle;
        /// <summary>
        /// Returned by ConnectModule and handed to callers as LaunchInfo.IMCClient.
        /// </summary>
        private object _imcClient;
        /// <summary>
        /// The Patient last built by CurrentPatient, and the target of OnRootEvent. Each read of
        /// CurrentPatient replaces it, so events reach only the newest object.
        /// </summary>
        private Patient _patient;

        public ModuleAPI()
        {
            EventPublisher = new ModuleEventPublisher();
        }

        public ModuleEventPublisher EventPublisher { get; private set; }

        private INoahClient Client { get { return _root.NoahClientInstance; } }

        /// <summary>
        /// For a non-negative id this is its upper 16 bits. For example, 327683 (0x00050003) gives
        /// manufacturer 5.
        /// </summary>
        private int ManufacturerId { get { return _root.ModuleId / 65536; } }

        public ConnectRes Connect(int moduleId, ICallbackHandler callback, bool printHandler)
        {
            // Defaults switchPatientWithoutDisconnect to true.
            return Connect(moduleId, callback, printHandler, true);
        }

        /// <summary>
        /// switchPatientWithoutDisconnect: an accepted patient switch only changes the patient;
        /// when false the module is asked to close instead.
        /// </summary>
        public ConnectRes Connect(int moduleId, ICallbackHandler callback, bool printHandler, bool switchPatientWithoutDisconnect)
        {
            // The root is initialized before ConnectModule, which passes its InstanceId, and
            // OnRootEvent is registered with it here.
            _root.Initialize(OnRootEvent, moduleId, callback);
            NCRCode rc = Client.ConnectModule(_root.InstanceId, moduleId, printHandler, switchPatientWithoutDisconnect, out _imcClient, out _tableHandle);
            if (rc != NCRCode.Ok)
                _root.Dispose();
            // ConnectRes members share NCRCode's values, so the cast keeps the code. A code
            // without a ConnectRes name stays a plain number.
            return (ConnectRes)rc;
        }

        public void Disconnect()
        {
            try
            {
                // With no client the host is not told, but the root is still disposed.
                if (Client != null)
                    Client.DisconnectModule(_root.InstanceId, _tableHandle);
            }
            finally
            {
                _root.Dispose();
            }
        }

        public bool IsNoahAlive()
        {
            return Client.IsNoahAlive(_root.InstanceId);
        }

        public static NoahProperties GetNoahProperties()
        {
            return new NoahProperties(ClientIF.Common.GetNoahProperties());
        }

        public LaunchInfo GetLaunchInfo()
        {
            LaunchInfo info = new LaunchInfo { IMCClient = _imcClient };
            // Skip(1) drops the program path. Names match without regard to case, and values are
            // parsed strictly, so a malformed number throws. A repeated argument overwrites the
            // earlier one, and unknown arguments are ignored.
            foreach (string arg in Environment.GetCommandLineArgs().Skip(1))
            {
                if (arg.StartsWith(ModuleIdArg, StringComparison.OrdinalIgnoreCase))
                    info.ModuleId = int.Parse(arg.Substring(ModuleIdArg.Length));
                else if (arg.StartsWith(ActionIdArg, StringComparison.OrdinalIgnoreCase))
                    info.ActionId = int.Parse(arg.Substring(ActionIdArg.Length));
                else if (arg.StartsWith(UnboundActionIdArg, StringComparison.OrdinalIgnoreCase))
                    info.UnboundActionId = int.Parse(arg.Substring(UnboundActionIdArg.Length));
                else if (arg.StartsWith(ActionGroupArg, StringComparison.OrdinalIgnoreCase))
                    info.ActionGroup = DateTime.ParseExact(arg.Substring(ActionGroupArg.Length), ActionGroupFormat, CultureInfo.InvariantCulture);
                else if (arg.Equals(PrintArg, StringComparison.OrdinalIgnoreCase))
                    info.Print = true;
            }
            IPatient current = Client == null ? null : Client.CurrentPatient(_root.InstanceId);
            // Objects are looked up only while a patient is current; otherwise Action and
            // UnboundAction stay null while their ids are kept.
            if (info.ActionId != null && current != null)
                info.Action = CurrentPatient.FindAction(info.ActionId.Value);
            if (info.UnboundActionId != null && current != null)
                info.UnboundAction = API.NoahManager.CurrentUnboundActionManager.UnboundActions.FirstOrDefault(a => a.Id == info.UnboundActionId.Value);
            return info;
        }

        public Patient CurrentPatient
        {
            get
            {
                IPatient patient = Client.CurrentPatient(_root.InstanceId);
                // A new Patient on every read, stored in _patient, so the target of later host
                // events moves to it.
                return _patient = patient == null ? null : new Patient(patient);
            }
        }

        /// <summary>
        /// The current patient's id, read without loading the patient's sessions.
        /// </summary>
        private int CurrentPatientId
        {
            get { return Client.CurrentPatient(_root.InstanceId).ID(_root.InstanceId); }
        }

        /// <summary>
        /// Today's session of the current patient; a new one, stored by its first action, when the
        /// patient has none of today.
        /// </summary>
        public Session CurrentSession
        {
            get
            {
                Patient patient = CurrentPatient;
                if (patient == null)
                    return null;
                // Calendar days are compared with DateTime.Now, so a session created earlier today
                // is reused.
                Session today = patient.Sessions.FirstOrDefault(s => Helpers.IsSameCalendarDay(s.CreateDate, DateTime.Now));
                // The new Session exists only in memory until AddEx stores its first action and
                // sets its Id.
                return today ?? new Session(patient.Sessions);
            }
        }

        public Modules Modules
        {
            get { return new Modules { Filter = new ModuleFilter() }; }
        }

        public bool SetPatientByInfo(int[] patientIds, out int patientId)
        {
            return Client.SetPatientIDByInfo(_root.InstanceId, patientIds, out patientId);
        }

        public void PutInfoByPatientID(string identification)
        {
            // The identification is stored under this module's manufacturer id, derived from
            // ModuleId.
            Client.PutPatientIdentification(_root.InstanceId, CurrentPatientId, ManufacturerId, identification);
        }

        public void GetPatientIDsByInfo(string identification, out int[] patientIds)
        {
            Client.GetPatientFromIdentification(_root.InstanceId, identification, ManufacturerId, out patientIds);
        }

        public void DeleteInfoByPatientID(string identification)
        {
            Client.DeletePatientIdentification(_root.InstanceId, CurrentPatientId, ManufacturerId, identification);
        }

        public PatientSetup[] GetPatientSetupForCompanyModulesEx()
        {
            return PatientSetup.From(Client.GetPatientSetupForCompanyModules(_root.InstanceId, _root.ModuleId, false));
        }

        public PatientSetup[] GetPatientsSetupEx()
        {
            return PatientSetup.From(Client.GetPatientsSetup(_root.InstanceId, CurrentPatientId, _root.ModuleId, false));
        }

        public void PutValidationFiles(string path)
        {
            // The whole file is read into memory and sent as one byte array.
            Client.PutValidationFiles(_root.InstanceId, File.ReadAllBytes(path));
        }

        /// <summary>
        /// Starts the module's program with the launch arguments, once the host allows it.
        /// </summary>
        public void LaunchWithAction(Module module, Action action)
        {
            // The host is asked first, and a refusal throws before any process starts.
            NCRCode rc = Client.LegalToStartModule(_root.InstanceId, module.ModuleId);
            if (rc != NCRCode.Ok)
                throw new InvalidOperationException("The host does not allow to start the module: " + rc);
            // For module 7 with action 42 this builds "/ModuleId:7 /ActionId:42", which
            // GetLaunchInfo parses in the started program.
            string args = ModuleIdArg + module.ModuleId;
            if (action != null)
                args += " " + ActionIdArg + action.Id;
            Process.Start(module.Path, args);
        }

        public void CloseAndLaunchWithAction(Module module, Action action)
        {
            // The launch comes first, so a refused launch throws before the connection is dropped.
            LaunchWithAction(module, action);
            Disconnect();
        }

        /// <summary>
        /// The host's events reach the patient last handed out, through the chain, and become the
        /// module's notifications.
        /// </summary>
        private void OnRootEvent(INCEventArgs args)
        {
            // Every event reaches the patient, including types that produce no notification.
            IChain patient = _patient;
            if (patient != null)
                patient.HandleRequest(args);
            NotificationType notification;
            // CloseModule and MustDisconnect both map to CloseRequested; any other event type
            // returns without a notification.
            if (args.EventType == NCEventType.PatientChanged)
                notification = NotificationType.CurrentPatientChanged;
            else if (args.EventType == NCEventType.CanSwitchPatientCanceled)
                notification = NotificationType.SwitchPatientDenied;
            else if (args.EventType == NCEventType.CloseModule || args.EventType == NCEventType.MustDisconnect)
                notification = NotificationType.CloseRequested;
            else
                return;
            EventPublisher.OnNotify(new NotifyEventArgs
            {
                Notification = notification,
                ActionId = args.ActionId,
                SessionId = args.SessionId,
                ModuleId = args.ModuleId,
                ManufacturerId = args.ManufacturerID
            });
        }
    }

    /// <summary>
    /// Raises Notify with a NotifyEventArgs for each host event the module is told about.
    /// </summary>
    public class ModuleEventPublisher
    {
        public event EventHandler Notify;

        internal void OnNotify(NotifyEventArgs args)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot leave a null delegate.
            EventHandler handler = Notify;
            if (handler != null)
                handler(this, args);
        }
    }

    /// <summary>
    /// What the program was started with: the launch arguments and, once connected, the action.
    /// </summary>
    public class LaunchInfo
    {
        /// <summary>
        /// Null when the argument was not on the command line.
        /// </summary>
        public int? ModuleId { get; internal set; }
        public bool Print { get; internal set; }
        public Action Action { get; internal set; }
        public DateTime? ActionGroup { get; internal set; }
        public object IMCClient { get; internal set; }
        public UnboundAction UnboundAction { get; internal set; }
        /// <summary>
        /// Parsed ids kept for GetLaunchInfo's lookup; callers see only the found Action and
        /// UnboundAction.
        /// </summary>
        internal int? ActionId { get; set; }
        internal int? UnboundActionId { get; set; }
    }
}
