// The members of INoahClient that the project does not call: the host stand-in does not support them.
using System;
using System.Collections.Generic;
using Privevex.Noah.ClientIF;

namespace NoahClientServer
{
    public partial class NoahServer
    {
        public bool SetCurrentPatient(int InstanceID, int PatientID, out int LockedByUserID) { throw new NotSupportedException(); }
        public bool SetCurrentUser(int InstanceID, int userID) { throw new NotSupportedException(); }
        public bool LogoffCurrentUser(int InstanceID) { throw new NotSupportedException(); }
        public bool GetUserIDFromUserManager(int InstanceID, out int UserID) { throw new NotSupportedException(); }
        public string ServerLocation(int InstanceID) { throw new NotSupportedException(); }
        public bool ConnectedToLocalHost(int InstanceID) { throw new NotSupportedException(); }
        public bool ValidateXMLAudiogramFormat(int InstanceID, byte[] data, ref string resultString) { throw new NotSupportedException(); }
        public bool ValidateXMLFormatAction(int InstanceID, byte[] data, short dataType, short dataFmt, ref string resultString) { throw new NotSupportedException(); }
        public void HandleNoahDataObjectWrapper(int InstanceID, ref object noahDataObjectWrapper) { throw new NotSupportedException(); }
        public void HandleNoahEngineDataObject(int InstanceID, ref object noahEngineDataObject) { throw new NotSupportedException(); }
        public int GetNumberOfConnectedNoahClients(int InstanceID) { throw new NotSupportedException(); }
        public NOAHConnectionState ConnectionState(int InstanceID) { throw new NotSupportedException(); }
        public void GetPreference(int InstanceID, int preferenceID, out byte[] preference) { throw new NotSupportedException(); }
        public void SetPreference(int InstanceID, int preferenceID, byte[] preference, bool allowUpdate) { throw new NotSupportedException(); }
        public IUser CurrentUser(int InstanceID) { throw new NotSupportedException(); }
        public IUser GetSetCurrentUser(int InstanceID) { throw new NotSupportedException(); }
        public bool AddNonCurrentAction(int InstanceID, DateTime createDate, string description, short deviceType, short dataFmtStd, short dataFmtExt, int moduleID, short dataTypeCode, byte[] publicData, byte[] privateData, int[] refActionIds, out int actionId, out int sessionId, bool hidden, DateTime actionGroup) { throw new NotSupportedException(); }
        public Dictionary<int, List<IAction>> GetArchivedActionsForPatient(int InstanceID) { throw new NotSupportedException(); }
        public void ChangeLanguageID(int InstanceID, int languageID) { throw new NotSupportedException(); }
        public int GetLanguageID(int InstanceID) { throw new NotSupportedException(); }
        public int GetRegionID(int InstanceID) { throw new NotSupportedException(); }
        public void ChangeRegionID(int InstanceID, int regionID) { throw new NotSupportedException(); }
        public List<IAction> GetActionCollection(int InstanceID, int moduleID) { throw new NotSupportedException(); }
        public ISession GetCurrentSession(int InstanceID) { throw new NotSupportedException(); }
        public ISession GetLatestSession(int InstanceID) { throw new NotSupportedException(); }
        public NCRCode IMCRequest(int InstanceID, int IMCServerID, int IMCClientID, Object IMCClient) { throw new NotSupportedException(); }
        public void RevokeIMCRequest(int InstanceID, int ModuleID) { throw new NotSupportedException(); }
        public bool RegisterModule2(int InstanceID, int ManufactureID, int ManufactureModuleID, string ModuleName, int ModuleCategory, string CLSID, string ButtonDLLPath, string HelpPath, string PrintHandler, bool Show, List<IDataDescr> ActionMake, List<IDataDescr> ActionShow, List<IProtocol> Protocols, List<IManufacModulIds> SubSelect, List<IManufacModulIds> ModuleAlias, string IMCServer, string UninstallCmd) { throw new NotSupportedException(); }
        public bool RegisterModule3(int InstanceID, int ManufactureID, int ManufactureModuleID, string ModuleName, int ModuleCategory, string CLSID, string ButtonDLLPath, string HelpPath, string PrintHandler, bool Show, List<IDataDescr> ActionMake, List<IDataDescr> ActionShow, List<IProtocol> Protocols, List<IManufacModulIds> SubSelect, List<IManufacModulIds> ModuleAlias, string IMCServer, string UninstallCmd) { throw new NotSupportedException(); }
        public List<IRunningModuleDescr> GetRunningModules(int InstanceID) { throw new NotSupportedException(); }
        public bool RegisterNoahApp(int InstanceID, string CompanyName, string AppName, NoahAppType AppType, string ExePath, string ExeStartIn, string CmdLineArgs) { throw new NotSupportedException(); }
        public bool UnregisterNoahApp(int InstanceID, string CompanyName, string AppName) { throw new NotSupportedException(); }
        public bool SetPreferredNoahApp(int InstanceID, string CompanyName, string AppName, NoahAppType PreferredAppType, string ExePath, bool OnlyIfNotSet) { throw new NotSupportedException(); }
        public void ModulesCanSetPatient(int InstanceID, bool Enable) { throw new NotSupportedException(); }
        public bool GetPatientIDsByInfo(int InstanceID, object ClientInfo, out int[] ClientID) { throw new NotSupportedException(); }
        public bool StartNoahGUI(int InstanceID) { throw new NotSupportedException(); }
        public void ClientRegistryEntriesToRepository(int InstanceID, string SettingsPath, string ServerName, int[] ExcludeModulesIDs, out List<string> ModulesExported) { throw new NotSupportedException(); }
        public bool LockRquest(int InstanceID, int PatientID, int actionID) { throw new NotSupportedException(); }
        public int PutPatient(int InstanceID, int PatientID, string patientNo, string createdBy, string firstName, string lastName, string middleName, string address1, string address2, string city, string province, string postalCode, string homeTelephone, string workTelephone, string physician, string referral, string insurance1, string insurance2, short gender, DateTime birthDate) { throw new NotSupportedException(); }
        public List<IPatient> QueryPatient(int InstanceID, string firstName, string middleName, string lastName, DateTime birthDate) { throw new NotSupportedException(); }
        public string GetDbAssemblyName(int InstanceID) { throw new NotSupportedException(); }
        public LicenseInfo GetLicenseInfo(int InstanceID) { throw new NotSupportedException(); }
        public void PutNewStorage(int InstanceID, string stgName) { throw new NotSupportedException(); }
        public void GetNoahUser(int InstanceID, int userID, out IUser user) { throw new NotSupportedException(); }
        public void GetNoahUserIDList(int InstanceID, out int[] userIDList) { throw new NotSupportedException(); }
        public IManufacturerSetup IManufacturerSetupCreate(int InstanceID, int ManufacturerID, string Key, byte[] data) { throw new NotSupportedException(); }
        public IAppPermission IAppPermissionCreate(int InstanceID, int permissionID, string name, NCDataType type, bool required, bool def, bool readOnly, int minLength, int maxLength) { throw new NotSupportedException(); }
        public IMobileCnf IMobileCnfCreate(int InstanceID, bool IsProvisioned, bool InternetEnabled, bool LANEnabled, string HostName, NCAppAccessLevel AccessLevel, NCGeoLocation GeoLocation, string EMail, string proxyHost, ushort proxyPort, bool useProxy, bool UpdateCnf) { throw new NotSupportedException(); }
        public void CloseModule(int InstanceID, int RunningModuleID, int RunningModuleHandle) { throw new NotSupportedException(); }
        public void CloseModuleRequest(int InstanceID, int ModuleID, int RunningModuleHandle) { throw new NotSupportedException(); }
        public bool CloseModuleAccept(int InstanceID, bool Accept, int RunningModuleHandle) { throw new NotSupportedException(); }
        public string GetManufactureName(int InstanceID, int ManufactureID) { throw new NotSupportedException(); }
        public byte[] ConvertPublicData(int InstanceID, short dataTypeCode, short fromFormat, short toFormat, byte[] publicData) { throw new NotSupportedException(); }
        public string GetLanguageFilesDir(int InstanceID) { throw new NotSupportedException(); }
        public List<IConnection> GetConnections(int InstanceID) { throw new NotSupportedException(); }
        public List<INoahApp> GetNoahApps(int InstanceID) { throw new NotSupportedException(); }
        public DateTime NoahServerTime(int InstanceID) { throw new NotSupportedException(); }
        public bool LockPatient(int InstanceID, int PatientID, out int LockedByUserID) { throw new NotSupportedException(); }
        public bool LockPatientForDelete(int InstanceID, int PatientID, out int LockedByUserID) { throw new NotSupportedException(); }
        public bool UnlockPatient(int InstanceID, int PatientID) { throw new NotSupportedException(); }
        public void DumpPatientLocks(int InstanceID) { throw new NotSupportedException(); }
        public void SetGlobalClientSettings(int InstanceID, string Key, object o) { throw new NotSupportedException(); }
        public object GetGlobalClientSettings(int InstanceID, string Key) { throw new NotSupportedException(); }
        public void RemoveGlobalClientSettings(int InstanceID, string Key) { throw new NotSupportedException(); }
        public bool HIPAALogEnabled(int InstanceID) { throw new NotSupportedException(); }
        public void MobileAppEditPatientsEnable(int InstanceID, bool Enable) { throw new NotSupportedException(); }
        public bool MobileAppEditPatientsEnabled(int InstanceID) { throw new NotSupportedException(); }
        public void HIPAALogEnable(int InstanceID, bool Enable) { throw new NotSupportedException(); }
        public void HIPAALogAddRec(int InstanceID, HIPAAActivityType ActivityType, HIPAAActivityInf ActivityInf, short ActionDataTypeCode, string PatientFirstName, string PatientLastName, int PatientID, string Notes, object ProprietaryData) { throw new NotSupportedException(); }
        public List<IHIPAALogRec> HIPAALogRetrieveRecs(int InstanceID, ref object ObjNextRec, DateTime StartDT, DateTime StopDT) { throw new NotSupportedException(); }
        public void HIPAALogRetrieveAsStrings(int InstanceID, ref object ObjNextRec, DateTime StartDT, DateTime StopDT, out DateTime[] DateTimeC, out string[] DateTime, out string[] NoahUser, out string[] ComputerName, out string[] Patient, out string[] ActivityType, out string[] ActivityInf, out string[] NoahVersion, out string[] Notes, out object[] ProprietaryData) { throw new NotSupportedException(); }
        public void NetPerf(int InstanceID, int PacketSize, double Threshold, out long ElapsedTicks, out long FrequencyTicks) { throw new NotSupportedException(); }
        public void SetNetPerfThreshold(int InstanceID, int ThresholdMilliSecs) { throw new NotSupportedException(); }
        public int GetNetPerfThreshold(int InstanceID) { throw new NotSupportedException(); }
        public void RequestNoahClientsToDisconnect(int InstanceID) { throw new NotSupportedException(); }
        public void KillNoahApps(int InstanceID, bool KillCaller) { throw new NotSupportedException(); }
        public void MsgToAllNoahClients(int InstanceID, bool ExcludeRequester, string Msg) { throw new NotSupportedException(); }
        public string GetPathToNetworkTool(int InstanceID) { throw new NotSupportedException(); }
        public Int64 TestFct(int InstanceID, TestType tt, int Aux) { throw new NotSupportedException(); }
        public void EventTest(int InstanceID, bool EventToAll, NCEventType EventType, int UpdatedID, int ActionId, int SessionId, int ModuleId, int UserId, int RunningModuleHandle, string Description) { throw new NotSupportedException(); }
        public object NoahCallContext(int InstanceID) { throw new NotSupportedException(); }
        public void SetNoahCallContext(int InstanceID, object o) { throw new NotSupportedException(); }
        public void SendNotification(int InstanceID, object Notification) { throw new NotSupportedException(); }
        public List<IConnectedClientInfo> GetConnectedClientInfo(int InstanceID) { throw new NotSupportedException(); }
        public void RegisterDatabaseInterface(int InstanceID, string file) { throw new NotSupportedException(); }
        public void StopNoahServerService(int InstanceID) { throw new NotSupportedException(); }
        public void StartNoahServerService(int InstanceID) { throw new NotSupportedException(); }
        public string ClientSettingsCollectionDump(int InstanceID, bool DumpToLogFile) { throw new NotSupportedException(); }
        public string[] GetFormattedManufactures(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedActionCategories(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedModuleCategories(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedProtocols(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedDataTypes(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedModules(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedActionConverters(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedNoahApps(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetFormattedModuleAliases(int InstanceID) { throw new NotSupportedException(); }
        public string[] GetManufacturerSetupKeys(int InstanceID, int manufacturerid) { throw new NotSupportedException(); }
        public IManufacturerSetup[] GetManufacturerSetup(int InstanceID, int manufacturerid, string[] keys) { throw new NotSupportedException(); }
        public void PutManufacturerSetup(int InstanceID, IManufacturerSetup[] setupdata) { throw new NotSupportedException(); }
        public void PutMobileAppPermissions(int InstanceID, int ModuleID, int[] PermissionIDs) { throw new NotSupportedException(); }
        public int[] GetMobileAppPermissions(int InstanceID, int ModuleID) { throw new NotSupportedException(); }
        public void DelMobileAppPermissions(int InstanceID, int ModuleID, int[] PermissionIDs) { throw new NotSupportedException(); }
        public void PutAppPermissions(int InstanceID, IAppPermission[] appPermissions) { throw new NotSupportedException(); }
        public IAppPermission[] GetAppPermissions(int InstanceID) { throw new NotSupportedException(); }
        public void DelAppPermissions(int InstanceID, IAppPermission[] appPermissions) { throw new NotSupportedException(); }
        public IMobileApp[] GetMobileApps(int InstanceID) { throw new NotSupportedException(); }
        public bool IsHostNameAvailable(int InstanceID, string hostName) { throw new NotSupportedException(); }
        public void AddNameToRemoteHost(int InstanceID, string hostName) { throw new NotSupportedException(); }
        public void DeleteNameForRemoteHost(int InstanceID, string hostName) { throw new NotSupportedException(); }
        public IEnumerable<string> GetNamesForRemoteHost(int InstanceID) { throw new NotSupportedException(); }
        public IEnumerable<string> ClaimRemoteHostNames(int InstanceID, string ownershipKey) { throw new NotSupportedException(); }
        public void ChangeEmail(int InstanceID, string email) { throw new NotSupportedException(); }
        public void PutMobileCnf(int InstanceID, IMobileCnf mobileCnf) { throw new NotSupportedException(); }
        public IMobileCnf GetMobileCnf(int InstanceID) { throw new NotSupportedException(); }
        public void LogCollectedLockData(int InstanceID, bool LockEventLocks) { throw new NotSupportedException(); }
        public void RegisterNoahClientExtensionDLL(int InstanceID, string Path) { throw new NotSupportedException(); }
        public List<IActionCategory> GetActionCategories(int InstanceID) { throw new NotSupportedException(); }
        public List<IManufacture> GetManufatures(int InstanceID) { throw new NotSupportedException(); }
        public List<IDataType> GetDataTypes(int InstanceID) { throw new NotSupportedException(); }
        public List<IProtocol> GetProtocols(int InstanceID) { throw new NotSupportedException(); }
        public List<IModuleAlias> GetModuleAliases(int InstanceID) { throw new NotSupportedException(); }
    }
}
