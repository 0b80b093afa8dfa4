/*
 * Declares the main client entry point. Initialize opens a connection and hands back an
 * InstanceID, and almost every other member takes that InstanceID as its first argument until
 * Uninitialize is called with it. Through it a caller sets the current user and patient, adds and
 * reads actions and archives, registers modules, converters and apps, locks patients, writes and
 * reads the audit log, and manages settings, permissions and mobile configuration. Its Create
 * members build the small descriptor objects that its Register and Put members accept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IClientCore
    {
        /// <summary>
        /// On return, LockedByUserID carries a user ID beside the bool result. LockPatient and
        /// LockPatientForDelete below have the same shape.
        /// </summary>
        bool SetCurrentPatient(int InstanceID, int PatientID, out int LockedByUserID);
        bool SetCurrentUser(int InstanceID, int userID);
        bool LogoffCurrentUser(int InstanceID);
        bool GetUserIDFromUserManager(int InstanceID, out int UserID);
        string ServerLocation(int InstanceID);
        bool ConnectedToLocalHost(int InstanceID);

        /// <summary>
        /// resultString is passed by ref, so the caller must give it a value before the call and
        /// the method may replace it with its own text.
        /// </summary>
        bool ValidateXMLAudiogramFormat(int InstanceID, byte[] data, ref string resultString);

        bool ValidateXMLFormatAction(int InstanceID, byte[] data, short dataType, short dataFmt, ref string resultString);

        /// <summary>
        /// The wrapper is passed by ref, so the caller's variable may point to a different object
        /// after the call.
        /// </summary>
        void HandleNoahDataObjectWrapper(int InstanceID, ref object noahDataObjectWrapper);
        void HandleNoahEngineDataObject(int InstanceID, ref object noahEngineDataObject);
        int GetNumberOfConnectedNoahClients(int InstanceID);
        bool IsNoahAlive(int InstanceID);
        void PutPatientIdentification(int InstanceID, int PatientID, int manufactureID, string identification);
        void GetPatientFromIdentification(int InstanceID, string identification, int manufactureID, out int[] clientIDs);
        void DeletePatientIdentification(int InstanceID, int PatientID, int manufactureID, string identification);
        /// <summary>
        /// NoahDataObjects is a flag passed straight through. The company-modules variant drops
        /// patientId and reads setups per module only.
        /// </summary>
        PatientSetup[] GetPatientsSetup(int InstanceID, int patientId, int moduleId, bool NoahDataObjects);
        PatientSetup[] GetPatientSetupForCompanyModules(int InstanceID, int moduleId, bool NoahDataObjects);
        NOAHConnectionState ConnectionState(int InstanceID);
        /// <summary>
        /// Preferences are raw byte arrays keyed by an integer ID. On write, allowUpdate is passed
        /// with the data.
        /// </summary>
        void GetPreference(int InstanceID, int preferenceID, out byte[] preference);
        void SetPreference(int InstanceID, int preferenceID, byte[] preference, bool allowUpdate);
        /// <summary>
        /// One of only three members without a leading InstanceID, because this one produces it.
        /// ServerTCPPort is nullable, so it may be omitted. EventFct receives events, and WinSesID,
        /// WinUserName and FullAppPath describe the calling process, which IConnection later reads
        /// back.
        /// </summary>
        void Initialize(NCEventDelegate EventFct, string ServerName, int? ServerTCPPort, NoahAppType ConnectType, object CallbackFct,
                        uint WinSesID, string WinUserName, string FullAppPath, out int InstanceID);
        /// <summary>
        /// Needs no InstanceID. All values are outputs except SetTimeAllDisconnected, which is an
        /// input placed among them.
        /// </summary>
        void GetNoahClientDataNoConnectCall(out int CurrentUserID, out string CurentUserName, out int CurrentPatientID, out string CurrentPatientName, out string ServerName, bool SetTimeAllDisconnected, out bool ModulesCanSetPatient);
        /// <summary>
        /// Needs no InstanceID. When omitted, PortNo is 8200 and Timeout is 2500.
        /// </summary>
        bool CheckServerAvailabilityNoConnectCall(string Server, int PortNo = 8200, int Timeout = 2500);
        void Uninitialize(int InstanceID);
        IUser CurrentUser(int InstanceID);
        IUser GetSetCurrentUser(int InstanceID);
        IPatient CurrentPatient(int InstanceID);
        /// <summary>
        /// Unlike AddAction, this takes an explicit createDate and reports both the new actionId
        /// and the sessionId.
        /// </summary>
        bool AddNonCurrentAction(int InstanceID, DateTime createDate, string description, short deviceType, short dataFmtStd, short dataFmtExt, int moduleID, short dataTypeCode, byte[] publicData, byte[] privateData, int[] refActionIds, out int actionId, out int sessionId, bool hidden, DateTime actionGroup);
        /// <summary>
        /// selectUnBoundActionArchive chooses which archive is counted for the given actionId. The
        /// list readers below return archives of bound and unbound actions separately.
        /// </summary>
        int GetArchivedActionsCount(int InstanceID, int actionId, bool selectUnBoundActionArchive);
        List<IAction> GetArchivedActions(int InstanceID, int actionId);
        /// <summary>
        /// Archives for the whole current patient, grouped in a dictionary under int keys.
        /// </summary>
        Dictionary<int, List<IAction>> GetArchivedActionsForPatient(int InstanceID);
        List<IUnBoundAction> GetArchivedUnBoundActions(int InstanceID, int actionId);
        bool AddAction(int InstanceID, string description, short deviceType, short dataFmtStd, short dataFmtExt, int moduleID, short dataTypeCode, byte[] publicData, byte[] privateData, int[] refActionIDs, bool Hidden, DateTime actionGroup, out int actionID, out int sessionID);
        /// <summary>
        /// Each array is the plural of one AddAction parameter, so a single call carries several
        /// actions. It returns one actionIDs array and only one sessionID for the whole batch.
        /// </summary>
        bool AddActions(int InstanceID, string[] descriptions, short[] deviceTypes, short[] dataFmtStds, short[] dataFmtExts, int[] moduleIDs, short[] dataTypeCodes, byte[][] publicDatas, byte[][] privateDatas, int[][] refActionIDss, bool[] Hiddens, DateTime[] actionGroups, out int[] actionIDs, out int sessionID);
        /// <summary>
        /// An unbound action gets an actionID but no session, and it is purged by
        /// PurgeUnBoundAction, which also takes its DataTypeCode.
        /// </summary>
        void AddUnBoundAction(int InstanceID, string description, short deviceType, short dataFmtStd, short dataFmtExt, int moduleID,
                              short dataTypeCode, byte[] publicData, byte[] privateData, int[] refActionIDs, bool Hidden, DateTime actionGroup,
                              out int actionID);
        void PurgeUnBoundAction(int InstanceID, int actionID, short DataTypeCode);
        void ChangeLanguageID(int InstanceID, int languageID);
        int GetLanguageID(int InstanceID);
        int GetRegionID(int InstanceID);
        void ChangeRegionID(int InstanceID, int regionID);
        List<IAction> GetActionCollection(int InstanceID, int moduleID);
        ISession GetCurrentSession(int InstanceID);
        ISession GetLatestSession(int InstanceID);
        List<IUnBoundAction> GetUnBoundActions(int InstanceID);
        IUnBoundAction GetUnBoundAction(int InstanceID, int actionID);
        NCRCode IMCRequest(int InstanceID, int IMCServerID, int IMCClientID, Object IMCClient);
        void RevokeIMCRequest(int InstanceID, int ModuleID);
        /// <summary>
        /// The TableHandle returned here is the value DisconnectModule takes; IRunningModuleDescr
        /// also reports it per running module.
        /// </summary>
        NCRCode ConnectModule(int InstanceID, int IMCModuleID, bool PrintHandler, bool SwitchPatientWithoutDisconnect, out Object IMCClient, out int TableHandle);
        NCRCode DisconnectModule(int InstanceID, int TableHandle);
        /// <summary>
        /// RegisterModule2 and RegisterModule3 take identical parameter lists.
        /// </summary>
        bool RegisterModule2(int InstanceID, int ManufactureID, int ManufactureModuleID, string ModuleName, int ModuleCategory, string CLSID, string ButtonDLLPath, string HelpPath,
                             string PrintHandler, bool Show, List<IDataDescr> ActionMake, List<IDataDescr> ActionShow, List<IProtocol> Protocols, List<IManufacModulIds> SubSelect,
                             List<IManufacModulIds> ModuleAlias, string IMCServer, string UninstallCmd);
        bool RegisterModule3(int InstanceID, int ManufactureID, int ManufactureModuleID, string ModuleName, int ModuleCategory, string CLSID, string ButtonDLLPath, string HelpPath,
                             string PrintHandler, bool Show, List<IDataDescr> ActionMake, List<IDataDescr> ActionShow, List<IProtocol> Protocols, List<IManufacModulIds> SubSelect,
                             List<IManufacModulIds> ModuleAlias, string IMCServer, string UninstallCmd);
        /// <summary>
        /// Compared with the older register calls, this adds a nullable ReplaceManufactureModuleID
        /// and a Version, takes ExePath where they take CLSID, and has no SubSelect list.
        /// </summary>
        bool RegisterModule4(int InstanceID, int ManufactureID, int ManufactureModuleID, int? ReplaceManufactureModuleID, string ModuleName, string Version, int ModuleCategory, string ExePath, string ButtonDLLPath, string HelpPath,
                             string PrintHandler, bool Show, List<IDataDescr> ActionMake, List<IDataDescr> ActionShow, List<IProtocol> Protocols,
                             List<IManufacModulIds> ModuleAlias, string IMCServer, string UninstallCmd);
        bool UnregisterModule(int InstanceID, int ManufactureID, int ManufactureModuleID);
        List<IRunningModuleDescr> GetRunningModules(int InstanceID);
        /// <summary>
        /// Registration uses VersionType, CLSIDorPath and the key fields, while
        /// UnregisterActionConverter identifies the converter by the key fields alone.
        /// </summary>
        bool RegisterActionConverter(int InstanceID, NoahVersionType VersionType, string CLSIDorPath, short DataType, short FromDataFmt, short ToDataFmt, bool ValidateFlag);
        bool UnregisterActionConverter(int InstanceID, short DataType, short FromDataFmt, short ToDataFmt, bool ValidateFlag);
        /// <summary>
        /// An app is identified by CompanyName plus AppName, which is all UnregisterNoahApp takes.
        /// </summary>
        bool RegisterNoahApp(int InstanceID, string CompanyName, string AppName, NoahAppType AppType, string ExePath, string ExeStartIn, string CmdLineArgs);
        bool UnregisterNoahApp(int InstanceID, string CompanyName, string AppName);
        /// <summary>
        /// OnlyIfNotSet is passed so the caller can request the change only when no preference
        /// exists yet.
        /// </summary>
        bool SetPreferredNoahApp(int InstanceID, string CompanyName, string AppName, NoahAppType PreferredAppType, string ExePath, bool OnlyIfNotSet);
        void ModulesCanSetPatient(int InstanceID, bool Enable);
        /// <summary>
        /// These mirror IBSCallBack's methods, with an InstanceID added.
        /// </summary>
        bool SetPatientIDByInfo(int InstanceID, int[] ClientIDs, out int ClientID);
        bool GetPatientIDsByInfo(int InstanceID, object ClientInfo, out int[] ClientID);
        bool StartNoahGUI(int InstanceID);
        NCRCode LegalToStartModule(int InstanceID, int ModuleID);
        void ClientRegistryEntriesToRepository(int InstanceID, string SettingsPath, string ServerName, int[] ExcludeModulesIDs, out List<string> ModulesExported);
        /// <summary>
        /// The request and retrieve calls carry the same four fields. Retrieve also sets More, a
        /// flag returned with each call.
        /// </summary>
        void NoahConsoleActionRequest(int InstanceID, NoahConsoleAction Action, NoahConsoleActionIcon Icon, string Text, int Timeout);
        void NoahConsoleActionRetrieve(int InstanceID, out NoahConsoleAction Action, out NoahConsoleActionIcon Icon, out string Text, out int Timeout, out bool More);
        /// <summary>
        /// Keyed by both PatientID and actionID.
        /// </summary>
        bool LockRquest(int InstanceID, int PatientID, int actionID);
        /// <summary>
        /// Takes the patient fields as twenty separate arguments and returns an int.
        /// </summary>
        int PutPatient(int InstanceID, int PatientID, string patientNo, string createdBy, string firstName, string lastName, string middleName, string address1, string address2, string city, string province, string postalCode, string homeTelephone, string workTelephone, string physician, string referral, string insurance1, string insurance2, short gender, DateTime birthDate);
        List<IPatient> QueryPatient(int InstanceID, string firstName, string middleName, string lastName, DateTime birthDate);
        NoahVersion GetServerVersion(int InstanceID);
        DatabaseBlobs GetDatabaseBlobs(int InstanceID);
        string GetDbAssemblyName(int InstanceID);
        LicenseInfo GetLicenseInfo(int InstanceID);
        void PutNewStorage(int InstanceID, string stgName);
        void GetNoahUser(int InstanceID, int userID, out IUser user);
        void GetNoahUserIDList(int InstanceID, out int[] userIDList);
        /// <summary>
        /// These Create members build descriptor objects for the other calls. IDataDescr and
        /// IProtocol items fill the RegisterModule lists, and IManufacModulIds, built from two
        /// shorts, fills SubSelect and ModuleAlias.
        /// </summary>
        IDataDescr IDataDescrCreate(int InstanceID, short DataType, short DataFmtStd);
        IManufacModulIds IManufacModulIdsCreate(int InstanceID, short ManufactiorId, short ModuleId);
        IProtocol IProtocolCreate(int InstanceID, short Code, List<IDataDescr> DataTypes);
        /// <summary>
        /// The result is the element type that PutManufacturerSetup takes in its array.
        /// </summary>
        IManufacturerSetup IManufacturerSetupCreate(int InstanceID, int ManufacturerID, string Key, byte[] data);
        /// <summary>
        /// The arguments match the IAppPermission getters in order, and the results are what
        /// PutAppPermissions and DelAppPermissions take.
        /// </summary>
        IAppPermission IAppPermissionCreate(int InstanceID, int permissionID, string name, NCDataType type, bool required, bool def, bool readOnly, int minLength, int maxLength);
        /// <summary>
        /// Builds the object PutMobileCnf stores. Its AccessLevel argument is read back as
        /// DefaultAccessLevel.
        /// </summary>
        IMobileCnf IMobileCnfCreate(int InstanceID, bool IsProvisioned, bool InternetEnabled, bool LANEnabled, string HostName, NCAppAccessLevel AccessLevel, NCGeoLocation GeoLocation, string EMail, string proxyHost, ushort proxyPort, bool useProxy, bool UpdateCnf);
        /// <summary>
        /// CloseModule, CloseModuleRequest and CloseModuleAccept all take the RunningModuleHandle.
        /// Accept returns a bool and carries the caller's Accept answer.
        /// </summary>
        void CloseModule(int InstanceID, int RunningModuleID, int RunningModuleHandle);
        void CloseModuleRequest(int InstanceID, int ModuleID, int RunningModuleHandle);
        bool CloseModuleAccept(int InstanceID, bool Accept, int RunningModuleHandle);
        string GetManufactureName(int InstanceID, int ManufactureID);
        byte[] ConvertPublicData(int InstanceID, short dataTypeCode, short fromFormat, short toFormat, byte[] publicData);
        string GetLanguageFilesDir(int InstanceID);
        List<IConnection> GetConnections(int InstanceID);
        List<INoahApp> GetNoahApps(int InstanceID);
        DateTime NoahServerTime(int InstanceID);
        /// <summary>
        /// Locks are taken per patient and released by UnlockPatient. The ForDelete variant has the
        /// same shape, and DumpPatientLocks takes no patient.
        /// </summary>
        bool LockPatient(int InstanceID, int PatientID, out int LockedByUserID);
        bool LockPatientForDelete(int InstanceID, int PatientID, out int LockedByUserID);
        bool UnlockPatient(int InstanceID, int PatientID);
        void DumpPatientLocks(int InstanceID);
        /// <summary>
        /// Settings are untyped objects stored under string keys, each with a set, get and remove
        /// member.
        /// </summary>
        void SetGlobalClientSettings(int InstanceID, string Key, object o);
        object GetGlobalClientSettings(int InstanceID, string Key);
        void RemoveGlobalClientSettings(int InstanceID, string Key);
        bool HIPAALogEnabled(int InstanceID);
        void MobileAppEditPatientsEnable(int InstanceID, bool Enable);
        bool MobileAppEditPatientsEnabled(int InstanceID);
        void HIPAALogEnable(int InstanceID, bool Enable);
        /// <summary>
        /// The caller supplies the activity, data type code, patient and notes, but no time, user,
        /// computer or version, even though IHIPAALogRec exposes those fields.
        /// </summary>
        void HIPAALogAddRec(int InstanceID, HIPAAActivityType ActivityType, HIPAAActivityInf ActivityInf, short ActionDataTypeCode,
                     string PatientFirstName, string PatientLastName, int PatientID, string Notes, object ProprietaryData);
        /// <summary>
        /// ObjNextRec is passed by ref, so the method can hand back an object that the caller
        /// passes into the next call together with the same StartDT and StopDT.
        /// </summary>
        List<IHIPAALogRec> HIPAALogRetrieveRecs(int InstanceID, ref object ObjNextRec, DateTime StartDT, DateTime StopDT);
        /// <summary>
        /// Returns one array per column. DateTimeC holds the times as DateTime values, while
        /// DateTime holds them as strings.
        /// </summary>
        void HIPAALogRetrieveAsStrings(int InstanceID, ref object ObjNextRec, DateTime StartDT, DateTime StopDT, out DateTime[] DateTimeC,
                            out string[] DateTime, out string[] NoahUser, out string[] ComputerName, out string[] Patient,
                            out string[] ActivityType, out string[] ActivityInf, out string[] NoahVersion, out string[] Notes, out object[] ProprietaryData);
        /// <summary>
        /// Threshold is a double here, while SetNetPerfThreshold takes an int of milliseconds.
        /// </summary>
        void NetPerf(int InstanceID, int PacketSize, double Threshold, out long ElapsedTicks, out long FrequencyTicks);
        void SetNetPerfThreshold(int InstanceID, int ThresholdMilliSecs);
        int GetNetPerfThreshold(int InstanceID);
        void RequestNoahClientsToDisconnect(int InstanceID);
        void KillNoahApps(int InstanceID, bool KillCaller);
        void MsgToAllNoahClients(int InstanceID, bool ExcludeRequester, string Msg);
        string GetPathToNetworkTool(int InstanceID);
        Int64 TestFct(int InstanceID, TestType tt, int Aux);
        void EventTest(int InstanceID, bool EventToAll, NCEventType EventType, int UpdatedID, int ActionId,
            int SessionId, int ModuleId, int UserId, int RunningModuleHandle, string Description);
        /// <summary>
        /// A per-connection untyped object, read here and replaced by SetNetPerfThreshold's
        /// neighbour SetNoahCallContext.
        /// </summary>
        object NoahCallContext(int InstanceID);
        void SetNoahCallContext(int InstanceID, object o);
        void SendNotification(int InstanceID, object Notification);
        List<IConnectedClientInfo> GetConnectedClientInfo(int InstanceID);
        void RegisterDatabaseInterface(int InstanceID, string file);
        void StopNoahServerService(int InstanceID);
        void StartNoahServerService(int InstanceID);
        string ClientSettingsCollectionDump(int InstanceID, bool DumpToLogFile);
        string[] GetFormattedManufactures(int InstanceID);
        string[] GetFormattedActionCategories(int InstanceID);
        string[] GetFormattedModuleCategories(int InstanceID);
        string[] GetFormattedProtocols(int InstanceID);
        string[] GetFormattedDataTypes(int InstanceID);
        string[] GetFormattedModules(int InstanceID);
        string[] GetFormattedActionConverters(int InstanceID);
        string[] GetFormattedNoahApps(int InstanceID);
        string[] GetFormattedModuleAliases(int InstanceID);
        /// <summary>
        /// GetManufacturerSetupKeys lists the keys for a manufacturer, GetManufacturerSetup reads
        /// the entries for chosen keys, and PutManufacturerSetup writes entries back as an array.
        /// </summary>
        string[] GetManufacturerSetupKeys(int InstanceID, int manufacturerid);
        IManufacturerSetup[] GetManufacturerSetup(int InstanceID, int manufacturerid, string[] keys);
        void PutManufacturerSetup(int InstanceID, IManufacturerSetup[] setupdata);
        /// <summary>
        /// Mobile app permissions are int ID arrays attached to one ModuleID, with put, get and
        /// delete members.
        /// </summary>
        void PutMobileAppPermissions(int InstanceID, int ModuleID, int[] PermissionIDs);
        int[] GetMobileAppPermissions(int InstanceID, int ModuleID);
        void DelMobileAppPermissions(int InstanceID, int ModuleID, int[] PermissionIDs);
        void PutAppPermissions(int InstanceID, IAppPermission[] appPermissions);
        IAppPermission[] GetAppPermissions(int InstanceID);
        void DelAppPermissions(int InstanceID, IAppPermission[] appPermissions);
        IMobileApp[] GetMobileApps(int InstanceID);
        /// <summary>
        /// Remote host names are checked with IsHostNameAvailable, then added, deleted or listed;
        /// ClaimRemoteHostNames takes an ownershipKey and returns names as well.
        /// </summary>
        bool IsHostNameAvailable(int InstanceID, string hostName);
        void AddNameToRemoteHost(int InstanceID, string hostName);
        void DeleteNameForRemoteHost(int InstanceID, string hostName);
        IEnumerable<string> GetNamesForRemoteHost(int InstanceID);
        IEnumerable<string> ClaimRemoteHostNames(int InstanceID, string ownershipKey);
        void ChangeEmail(int InstanceID, string email);
        void PutMobileCnf(int InstanceID, IMobileCnf mobileCnf);
        IMobileCnf GetMobileCnf(int InstanceID);
        void LogCollectedLockData(int InstanceID, bool LockEventLocks);
        void RegisterNoahClientExtensionDLL(int InstanceID, string Path);
        void PutValidationFiles(int InstanceID, byte[] ba);
    }
}
