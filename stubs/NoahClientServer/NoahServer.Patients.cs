using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Privevex.Noah.ClientIF;

namespace NoahClientServer
{
    /// <summary>
    /// Patients, sessions and actions, identifications and setups, and the console's requests.
    /// </summary>
    public partial class NoahServer
    {
        private HostPatient CurrentOrThrow()
        {
            if (_data.Current == null)
                throw new InvalidOperationException("No current patient.");
            return _data.Current;
        }

        /// <summary>
        /// Data of format 500 and higher must be XML, valid against the schemas of the validation
        /// files when the host has received any.
        /// </summary>
        private void Validate(HostAction action, byte[] data)
        {
            if (action.Fmt < 500 || data == null)
                return;
            XmlReaderSettings settings = new XmlReaderSettings();
            if (_validationFiles != null)
            {
                settings.ValidationType = ValidationType.Schema;
                using (ZipArchive zip = new ZipArchive(new MemoryStream(_validationFiles)))
                    foreach (ZipArchiveEntry entry in zip.Entries.Where(e => e.Name.EndsWith(".xsd", StringComparison.OrdinalIgnoreCase)))
                        using (Stream xsd = entry.Open())
                            settings.Schemas.Add(XmlSchema.Read(xsd, null));
            }
            try
            {
                using (XmlReader reader = XmlReader.Create(new MemoryStream(data), settings))
                    while (reader.Read())
                    {
                    }
            }
            catch (XmlException ex)
            {
                throw new FormatException("Action data of format " + action.Fmt + " does not validate: " + ex.Message);
            }
            catch (XmlSchemaValidationException ex)
            {
                throw new FormatException("Action data of format " + action.Fmt + " does not validate: " + ex.Message);
            }
        }

        public bool AddAction(int InstanceID, string description, short deviceType, short dataFmtStd, short dataFmtExt, int moduleID, short dataTypeCode,
            byte[] publicData, byte[] privateData, int[] refActionIDs, bool Hidden, DateTime actionGroup, out int actionID, out int sessionID)
        {
            int[] ids;
            bool ok = AddActions(InstanceID, new[] { description }, new[] { deviceType }, new[] { dataFmtStd }, new[] { dataFmtExt }, new[] { moduleID },
                new[] { dataTypeCode }, new[] { publicData }, new[] { privateData }, new[] { refActionIDs }, new[] { Hidden }, new[] { actionGroup }, out ids, out sessionID);
            actionID = ids[0];
            return ok;
        }

        /// <summary>
        /// Stores the actions in today's session of the current patient, made by the first one.
        /// </summary>
        public bool AddActions(int InstanceID, string[] descriptions, short[] deviceTypes, short[] dataFmtStds, short[] dataFmtExts, int[] moduleIDs,
            short[] dataTypeCodes, byte[][] publicDatas, byte[][] privateDatas, int[][] refActionIDss, bool[] Hiddens, DateTime[] actionGroups,
            out int[] actionIDs, out int sessionID)
        {
            List<HostAction> added = new List<HostAction>();
            HostClient client;
            lock (_sync)
            {
                client = Client(InstanceID);
                HostPatient patient = CurrentOrThrow();
                for (int i = 0; i < descriptions.Length; i++)
                {
                    HostAction action = new HostAction
                    {
                        ModuleId = moduleIDs[i], Created = DateTime.Now, Modified = DateTime.Now, Group = actionGroups[i], Text = descriptions[i],
                        Device = deviceTypes[i], TypeCode = dataTypeCodes[i], Fmt = dataFmtStds[i], Ext = dataFmtExts[i],
                        Public = publicDatas[i], Private = privateDatas[i], Refs = refActionIDss[i], IsHidden = Hiddens[i], Validate = Validate
                    };
                    Validate(action, action.Public);
                    added.Add(action);
                }
                HostSession session = patient.Sessions.FirstOrDefault(s => s.Created.Date == DateTime.Today);
                if (session == null)
                {
                    session = new HostSession { Id = _data.NextId++, Created = DateTime.Now };
                    patient.Sessions.Add(session);
                    Console.WriteLine("patient {0}: session {1} made", patient.Id, session.Id);
                }
                foreach (HostAction action in added)
                {
                    action.Id = _data.NextId++;
                    action.SessionId = session.Id;
                    session.Actions.Add(action);
                    Console.WriteLine("patient {0}: action {1} stored: \"{2}\" code {3} format {4} ext {5} module {6}, {7} bytes{8}", patient.Id, action.Id, action.Text,
                        action.TypeCode, action.Fmt, action.Ext, action.ModuleId, action.Public == null ? 0 : action.Public.Length,
                        action.Refs == null ? "" : ", references " + string.Join(" ", action.Refs));
                }
                sessionID = session.Id;
                actionIDs = added.Select(a => a.Id).ToArray();
            }
            foreach (HostClient other in ConnectedModules().Where(c => c != client))
                Send(other, NCEventType.ActionsAdded, actionIDs[0], sessionID);
            return true;
        }

        public int GetArchivedActionsCount(int InstanceID, int actionId, bool selectUnBoundActionArchive)
        {
            return selectUnBoundActionArchive ? GetArchivedUnBoundActions(InstanceID, actionId).Count : GetArchivedActions(InstanceID, actionId).Count;
        }

        public List<IUnBoundAction> GetUnBoundActions(int InstanceID)
        {
            lock (_sync)
                return CurrentOrThrow().Unbound.Cast<IUnBoundAction>().ToList();
        }

        public IUnBoundAction GetUnBoundAction(int InstanceID, int actionID)
        {
            lock (_sync)
                return CurrentOrThrow().Unbound.FirstOrDefault(a => a.Id == actionID);
        }

        /// <summary>
        /// The earlier versions of an unbound action, oldest first.
        /// </summary>
        public List<IUnBoundAction> GetArchivedUnBoundActions(int InstanceID, int actionId)
        {
            lock (_sync)
                return CurrentOrThrow().Unbound.Single(a => a.Id == actionId).Archive.Cast<IUnBoundAction>().ToList();
        }

        public void AddUnBoundAction(int InstanceID, string description, short deviceType, short dataFmtStd, short dataFmtExt, int moduleID, short dataTypeCode,
            byte[] publicData, byte[] privateData, int[] refActionIDs, bool Hidden, DateTime actionGroup, out int actionID)
        {
            lock (_sync)
            {
                HostAction action = new HostAction
                {
                    Id = _data.NextId++, ModuleId = moduleID, Created = DateTime.Now, Modified = DateTime.Now, Group = actionGroup, Text = description,
                    Device = deviceType, TypeCode = dataTypeCode, Fmt = dataFmtStd, Ext = dataFmtExt, Public = publicData, Private = privateData,
                    Refs = refActionIDs, IsHidden = Hidden, Validate = Validate, NextId = () => _data.NextId++
                };
                Validate(action, publicData);
                CurrentOrThrow().Unbound.Add(action);
                actionID = action.Id;
            }
            Console.WriteLine("unbound action {0} stored", actionID);
        }

        public void PurgeUnBoundAction(int InstanceID, int actionID, short DataTypeCode)
        {
            int removed;
            lock (_sync)
                removed = CurrentOrThrow().Unbound.RemoveAll(a => a.Id == actionID && a.TypeCode == DataTypeCode);
            Console.WriteLine("unbound action {0}: {1}", actionID, removed > 0 ? "removed" : "not found");
        }

        public List<IAction> GetArchivedActions(int InstanceID, int actionId)
        {
            lock (_sync)
            {
                HostAction action = (HostAction)CurrentOrThrow().GetAction(InstanceID, actionId);
                return action.Archive.Cast<IAction>().ToList();
            }
        }

        public void PutValidationFiles(int InstanceID, byte[] ba)
        {
            using (ZipArchive zip = new ZipArchive(new MemoryStream(ba)))
                Console.WriteLine("validation files received: " + string.Join(", ", zip.Entries.Select(e => e.Name)));
            lock (_sync)
                _validationFiles = ba;
        }

        public NCRCode LegalToStartModule(int InstanceID, int ModuleID)
        {
            NCRCode rc;
            lock (_sync)
                rc = !_data.Modules.Any(m => m.Id == ModuleID) ? NCRCode.ModuleDoNotExist
                    : _clients.Values.Any(c => c.Id != InstanceID && c.ModuleId == ModuleID && c.TableHandle != 0) ? NCRCode.ModuleAlreadyRunning : NCRCode.Ok;
            Console.WriteLine("instance {0}: may module {1} start? {2}", InstanceID, ModuleID, rc);
            return rc;
        }

        public void PutPatientIdentification(int InstanceID, int PatientID, int manufactureID, string identification)
        {
            lock (_sync)
                _identifications.Add(Tuple.Create(PatientID, manufactureID, identification));
            Console.WriteLine("identification \"{0}\" of manufacturer {1} stored for patient {2}", identification, manufactureID, PatientID);
        }

        public void GetPatientFromIdentification(int InstanceID, string identification, int manufactureID, out int[] clientIDs)
        {
            lock (_sync)
                clientIDs = _identifications.Where(i => i.Item2 == manufactureID && i.Item3 == identification).Select(i => i.Item1).Distinct().ToArray();
            if (clientIDs.Length == 0)
                clientIDs = null;
        }

        public void DeletePatientIdentification(int InstanceID, int PatientID, int manufactureID, string identification)
        {
            int removed;
            lock (_sync)
                removed = _identifications.RemoveAll(i => i.Item1 == PatientID && i.Item2 == manufactureID && i.Item3 == identification);
            Console.WriteLine("identification \"{0}\" of manufacturer {1} for patient {2}: {3}", identification, manufactureID, PatientID, removed > 0 ? "deleted" : "not found");
        }

        public PatientSetup[] GetPatientsSetup(int InstanceID, int patientId, int moduleId, bool NoahDataObjects)
        {
            lock (_sync)
                return _data.Patients.Where(p => p.Id == patientId).SelectMany(p => p.Setups.Values).Where(s => s.ModuleId == moduleId).ToArray();
        }

        public PatientSetup[] GetPatientSetupForCompanyModules(int InstanceID, int moduleId, bool NoahDataObjects)
        {
            lock (_sync)
                return CurrentOrThrow().Setups.Values.Where(s => s.ModuleId / 65536 == moduleId / 65536).ToArray();
        }

        /// <summary>
        /// One candidate becomes the current patient; with several or none the host's patient
        /// chooser (the console's "patient" command) decides.
        /// </summary>
        public bool SetPatientIDByInfo(int InstanceID, int[] ClientIDs, out int ClientID)
        {
            ClientID = 0;
            if (ClientIDs != null && ClientIDs.Length == 1)
            {
                ClientID = ClientIDs[0];
                return SwitchPatient(ClientID, InstanceID);
            }
            Console.WriteLine("choose the patient: patient <id>; candidates: " + (ClientIDs == null || ClientIDs.Length == 0 ? "any of "
                + string.Join(" ", _data.Patients.Select(p => p.Id)) : string.Join(" ", ClientIDs)));
            return false;
        }

        /// <summary>
        /// Asks each connected module but the one that asked for the switch; when all accept, the
        /// patient changes and the modules that close on a switch are asked to close.
        /// </summary>
        public bool SwitchPatient(int id, int requester = 0)
        {
            HostPatient patient = _data.Patients.Single(p => p.Id == id);
            List<HostClient> modules = ConnectedModules();
            foreach (HostClient module in modules.Where(m => m.Id != requester))
            {
                bool accepted = module.Callback == null || ((IMSCallBack)module.Callback).CanSwitchPatient();
                Console.WriteLine("instance {0}: switch to patient {1} {2}", module.Id, id, accepted ? "accepted" : "declined");
                if (!accepted)
                {
                    foreach (HostClient other in modules.Where(m => m != module))
                        Send(other, NCEventType.CanSwitchPatientCanceled, patientId: id);
                    return false;
                }
            }
            lock (_sync)
                _data.Current = patient;
            Console.WriteLine("current patient is {0} {1} {2}", patient.Id, patient.First, patient.Last);
            foreach (HostClient module in modules)
                Send(module, module.SwitchWithoutDisconnect ? NCEventType.PatientChanged : NCEventType.CloseModule, patientId: id);
            return true;
        }

        public void RequestClose()
        {
            foreach (HostClient module in ConnectedModules())
            {
                bool accepted = module.Callback == null || ((IMSCallBack)module.Callback).AcceptToDisconnect();
                Console.WriteLine("instance {0}: close {1}", module.Id, accepted ? "accepted" : "refused");
                if (accepted)
                    Send(module, NCEventType.CloseModule);
            }
        }

        /// <summary>
        /// Starts the print handler of the module that made the action.
        /// </summary>
        public void Print(int actionId)
        {
            HostAction action;
            HostModule module;
            lock (_sync)
            {
                action = _data.Patients.SelectMany(p => p.Sessions).SelectMany(s => s.Actions).Single(a => a.Id == actionId);
                module = _data.Modules.FirstOrDefault(m => m.Id == action.ModuleId);
                if (module == null)
                    throw new InvalidOperationException("module " + action.ModuleId + " that made action " + actionId + " is not registered");
            }
            string args = "/ModuleId:" + module.Id + " /ActionId:" + action.Id + " /Print";
            Process.Start(module.Print, args);
            Console.WriteLine("print handler started: {0} {1}", module.Print, args);
        }
    }
}
