/*
 * Keeps a table of connected clients keyed by an instance ID that Initialize takes from a counter
 * starting at 1; Uninitialize removes the entry, and Client throws InvalidOperationException for
 * an ID not in the table. ConnectModule gives a client a module ID and a nonzero table handle from
 * a second counter. It returns ModuleDoNotExist for a module missing from the shared HostData, and
 * ModuleAlreadyRunning when another client holds a handle for that module, unless the call is for
 * a print handler. DisconnectModule frees the handle only if it matches the one given. Registering
 * a module or action converter first removes matching entries from the shared HostData lists and
 * then adds the new entry, so re-registering replaces rather than duplicates. Console action
 * requests queue in order and are retrieved oldest first. Most members lock _sync while they read
 * or change this state, and Send delivers events on the thread pool so that a failing client only
 * produces a console line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Privevex.Noah.ClientIF;

namespace NoahClientServer
{
    /// <summary>
    /// One connection: a module, a registration tool or any other client.
    /// </summary>
    internal class HostClient
    {
        public int Id, ModuleId, TableHandle;
        public NCEventDelegate Events;
        public object Callback;
        public NoahAppType Type;
        public string App;
        public bool SwitchWithoutDisconnect;
    }

    /// <summary>
    /// The members of INoahClient that the project calls, doing the work on the host's state.
    /// </summary>
    public partial class NoahServer : HostObject, INoahClient
    {
        private readonly object _sync = new object();
        private readonly HostData _data;
        private readonly Dictionary<int, HostClient> _clients = new Dictionary<int, HostClient>();
        private readonly List<Tuple<int, int, string>> _identifications = new List<Tuple<int, int, string>>();
        private int _nextInstance = 1;
        private int _nextHandle = 1;
        private byte[] _validationFiles;

        public NoahServer(HostData data)
        {
            _data = data;
        }

        private HostClient Client(int InstanceID)
        {
            HostClient client;
            if (!_clients.TryGetValue(InstanceID, out client))
                throw new InvalidOperationException("Instance " + InstanceID + " is not connected.");
            return client;
        }

        private List<HostClient> ConnectedModules()
        {
            lock (_sync)
                return _clients.Values.Where(c => c.TableHandle != 0).ToList();
        }

        private static void Send(HostClient client, NCEventType type, int actionId = 0, int sessionId = 0, int patientId = 0)
        {
            if (client.Events == null)
                return;
            HostEventArgs args = new HostEventArgs { EventType = type, ActionId = actionId, SessionId = sessionId, PatientId = patientId, ModuleId = client.ModuleId };
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    client.Events(args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("event {0} to instance {1} failed: {2}", type, client.Id, ex.Message);
                }
            });
        }

        public void Initialize(NCEventDelegate EventFct, string ServerName, int? ServerTCPPort, NoahAppType ConnectType, object CallbackFct,
            uint WinSesID, string WinUserName, string FullAppPath, out int InstanceID)
        {
            lock (_sync)
            {
                InstanceID = _nextInstance++;
                _clients[InstanceID] = new HostClient { Id = InstanceID, Events = EventFct, Callback = CallbackFct, Type = ConnectType, App = FullAppPath };
            }
            Console.WriteLine("instance {0} connected: {1} ({2})", InstanceID, FullAppPath, ConnectType);
        }

        public void Uninitialize(int InstanceID)
        {
            lock (_sync)
                _clients.Remove(InstanceID);
            Console.WriteLine("instance {0} disconnected", InstanceID);
        }

        public void GetNoahClientDataNoConnectCall(out int CurrentUserID, out string CurentUserName, out int CurrentPatientID, out string CurrentPatientName,
            out string ServerName, bool SetTimeAllDisconnected, out bool ModulesCanSetPatient)
        {
            lock (_sync)
            {
                CurrentUserID = 1;
                CurentUserName = Environment.UserName;
                CurrentPatientID = _data.Current == null ? 0 : _data.Current.Id;
                CurrentPatientName = _data.Current == null ? "" : _data.Current.First + " " + _data.Current.Last;
                ServerName = Environment.MachineName;
                ModulesCanSetPatient = _data.ModulesCanSetPatient;
            }
        }

        public bool CheckServerAvailabilityNoConnectCall(string Server, int PortNo = 8200, int Timeout = 2500)
        {
            return true;
        }

        public bool IsNoahAlive(int InstanceID)
        {
            lock (_sync)
                return _clients.ContainsKey(InstanceID);
        }

        public NoahVersion GetServerVersion(int InstanceID)
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return new NoahVersion { FileMajorPart = fvi.FileMajorPart, FileMinorPart = fvi.FileMinorPart, FileBuildPart = fvi.FileBuildPart, FilePrivatePart = fvi.FilePrivatePart, PatchVersion = "stand-in" };
        }

        public DatabaseBlobs GetDatabaseBlobs(int InstanceID)
        {
            return _data.Blobs;
        }

        public NCRCode ConnectModule(int InstanceID, int IMCModuleID, bool PrintHandler, bool SwitchPatientWithoutDisconnect, out object IMCClient, out int TableHandle)
        {
            IMCClient = null;
            TableHandle = 0;
            NCRCode rc = NCRCode.Ok;
            lock (_sync)
            {
                HostClient client = Client(InstanceID);
                if (!_data.Modules.Any(m => m.Id == IMCModuleID))
                    rc = NCRCode.ModuleDoNotExist;
                else if (!PrintHandler && _clients.Values.Any(c => c.ModuleId == IMCModuleID && c.TableHandle != 0))
                    rc = NCRCode.ModuleAlreadyRunning;
                else
                {
                    client.ModuleId = IMCModuleID;
                    client.SwitchWithoutDisconnect = SwitchPatientWithoutDisconnect;
                    client.TableHandle = TableHandle = _nextHandle++;
                }
            }
            Console.WriteLine("instance {0}: connect module {1}{2}: {3}", InstanceID, IMCModuleID, PrintHandler ? " as print handler" : "", rc);
            return rc;
        }

        public NCRCode DisconnectModule(int InstanceID, int TableHandle)
        {
            lock (_sync)
            {
                HostClient client = Client(InstanceID);
                if (client.TableHandle != TableHandle)
                    return NCRCode.ModuleDoNotExist;
                client.TableHandle = 0;
            }
            Console.WriteLine("instance {0}: module disconnected, connection {1} freed", InstanceID, TableHandle);
            return NCRCode.Ok;
        }

        public bool RegisterModule4(int InstanceID, int ManufactureID, int ManufactureModuleID, int? ReplaceManufactureModuleID, string ModuleName, string Version,
            int ModuleCategory, string ExePath, string ButtonDLLPath, string HelpPath, string PrintHandler, bool Show, List<IDataDescr> ActionMake,
            List<IDataDescr> ActionShow, List<IProtocol> Protocols, List<IManufacModulIds> ModuleAlias, string IMCServer, string UninstallCmd)
        {
            HostModule module = new HostModule
            {
                ManufacturerId = ManufactureID, ManufacturerModuleId = ManufactureModuleID, Name = ModuleName, VersionText = Version, Category = ModuleCategory,
                ExePath = ExePath, ButtonDll = ButtonDLLPath, Help = HelpPath, Print = PrintHandler, Visible = Show, Make = ActionMake, ShowList = ActionShow,
                ProtocolList = Protocols, Aliases = ModuleAlias, Imc = IMCServer, Uninstall = UninstallCmd
            };
            lock (_sync)
            {
                _data.Modules.RemoveAll(m => m.Id == module.Id || (ReplaceManufactureModuleID != null && m.ManufacturerId == ManufactureID && m.ManufacturerModuleId == ReplaceManufactureModuleID));
                _data.Modules.Add(module);
            }
            Console.WriteLine("module {0} registered: \"{1}\" manufacturer {2} module {3} category {4} exe {5} print {6} button {7} make [{8}] show [{9}] alias [{10}]",
                module.Id, ModuleName, ManufactureID, ManufactureModuleID, ModuleCategory, ExePath, PrintHandler, ButtonDLLPath,
                string.Join(" ", module.ActionMake(0).Select(d => d.DataType(0) + "/" + d.DataFmtStd(0))),
                string.Join(" ", module.ActionShow(0).Select(d => d.DataType(0) + "/" + d.DataFmtStd(0))),
                string.Join(" ", module.ModuleAlias(0).Select(a => a.ManufactureID(0) + "/" + a.ManufactureModuleID(0))));
            Console.WriteLine("modules: " + string.Join(", ", _data.Modules.Select(m => m.Id + " " + m.Name)));
            return true;
        }

        public bool UnregisterModule(int InstanceID, int ManufactureID, int ManufactureModuleID)
        {
            int removed;
            lock (_sync)
                removed = _data.Modules.RemoveAll(m => m.ManufacturerId == ManufactureID && m.ManufacturerModuleId == ManufactureModuleID);
            Console.WriteLine("unregister manufacturer {0} module {1}: {2}", ManufactureID, ManufactureModuleID, removed > 0 ? "removed" : "not registered");
            Console.WriteLine("modules: " + string.Join(", ", _data.Modules.Select(m => m.Id + " " + m.Name)));
            return removed > 0;
        }

        public bool RegisterActionConverter(int InstanceID, NoahVersionType VersionType, string CLSIDorPath, short DataType, short FromDataFmt, short ToDataFmt, bool ValidateFlag)
        {
            lock (_sync)
            {
                _data.Converters.RemoveAll(c => c.Code == DataType && c.From == FromDataFmt && c.To == ToDataFmt && c.ValidateData == ValidateFlag);
                _data.Converters.Add(new HostActionConverter { Type = VersionType, Path = CLSIDorPath, Code = DataType, From = FromDataFmt, To = ToDataFmt, ValidateData = ValidateFlag });
            }
            Console.WriteLine("action converter registered: {0} {1} -> {2} validate {3}: {4}", DataType, FromDataFmt, ToDataFmt, ValidateFlag, CLSIDorPath);
            return true;
        }

        public bool UnregisterActionConverter(int InstanceID, short DataType, short FromDataFmt, short ToDataFmt, bool ValidateFlag)
        {
            int removed;
            lock (_sync)
                removed = _data.Converters.RemoveAll(c => c.Code == DataType && c.From == FromDataFmt && c.To == ToDataFmt && c.ValidateData == ValidateFlag);
            Console.WriteLine("action converter {0} {1} -> {2} validate {3}: {4}", DataType, FromDataFmt, ToDataFmt, ValidateFlag, removed > 0 ? "unregistered" : "not registered");
            return removed > 0;
        }

        public List<IActionConverter> GetActionConverters(int InstanceID)
        {
            lock (_sync)
                return _data.Converters.Cast<IActionConverter>().ToList();
        }

        public List<IModule> GetModules(int InstanceID)
        {
            lock (_sync)
                return _data.Modules.Cast<IModule>().ToList();
        }

        public List<IModuleCategory> GetModuleCategories(int InstanceID)
        {
            return _data.Categories.Cast<IModuleCategory>().ToList();
        }

        public IDataDescr IDataDescrCreate(int InstanceID, short DataType, short DataFmtStd)
        {
            return new HostDataDescr { Code = DataType, Fmt = DataFmtStd };
        }

        public IManufacModulIds IManufacModulIdsCreate(int InstanceID, short ManufactiorId, short ModuleId)
        {
            return new HostManufacModulIds { Manufacturer = ManufactiorId, Module = ModuleId };
        }

        public IProtocol IProtocolCreate(int InstanceID, short Code, List<IDataDescr> DataTypes)
        {
            return new HostProtocol { ProtocolCode = Code, Types = DataTypes };
        }

        private readonly Queue<Tuple<NoahConsoleAction, NoahConsoleActionIcon, string, int>> _consoleActions = new Queue<Tuple<NoahConsoleAction, NoahConsoleActionIcon, string, int>>();

        public void NoahConsoleActionRequest(int InstanceID, NoahConsoleAction Action, NoahConsoleActionIcon Icon, string Text, int Timeout)
        {
            lock (_sync)
                _consoleActions.Enqueue(Tuple.Create(Action, Icon, Text, Timeout));
            Console.WriteLine("console action requested: {0} {1} \"{2}\" {3} ms", Action, Icon, Text, Timeout);
        }

        /// <summary>
        /// The oldest requested console action; with none, no action, no icon, no text and 1000 ms.
        /// </summary>
        public void NoahConsoleActionRetrieve(int InstanceID, out NoahConsoleAction Action, out NoahConsoleActionIcon Icon, out string Text, out int Timeout, out bool More)
        {
            lock (_sync)
            {
                Tuple<NoahConsoleAction, NoahConsoleActionIcon, string, int> request = _consoleActions.Count > 0 ? _consoleActions.Dequeue()
                    : Tuple.Create(NoahConsoleAction.NoActionFound, NoahConsoleActionIcon.None, "", 1000);
                Action = request.Item1;
                Icon = request.Item2;
                Text = request.Item3;
                Timeout = request.Item4;
                More = _consoleActions.Count > 0;
            }
        }

        public IPatient CurrentPatient(int InstanceID)
        {
            lock (_sync)
                return _data.Current;
        }
    }
}
