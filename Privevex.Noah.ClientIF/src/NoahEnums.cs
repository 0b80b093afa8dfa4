using System;

namespace Privevex.Noah.ClientIF
{
	#region Noah entenums

	/// <summary>
	/// Notice - The enumeration values may never be altered!
	/// </summary>
	public enum NCEventType: int
	{
        /// <summary>
        /// N/A
        /// </summary>
        NoEventFire,
		/// <summary>
		/// N/A
		/// </summary>
		CheckAlive,
        /// <summary>
        /// N/A
        /// </summary>
        ActionAdded,
        /// <summary>
        /// N/A
        /// </summary>
        ActionsAdded,
		/// <summary>
		/// N/A
		/// </summary>
		ActionUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		ActionRemoved,
		/// <summary>
		/// N/A
		/// </summary>
		ActionRestored,
		/// <summary>
		/// N/A
		/// </summary>
		ActionPurged,
		/// <summary>
		/// N/A
		/// </summary>
		ActionRefsUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		ActionRefsDeleted,
		/// <summary>
		/// N/A
		/// </summary>
		SessionAdded,
		/// <summary>
		/// N/A
		/// </summary>
		SessionPurged,
		/// <summary>
		/// N/A
		/// </summary>
		UnBoundActionAdded,
		/// <summary>
		/// N/A
		/// </summary>
		UnBoundActionUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		UnBoundActionRemoved,
		/// <summary>
		/// N/A
		/// </summary>
		UnBoundActionRestored,
		/// <summary>
		/// N/A
		/// </summary>
		UnBoundActionPurged,
		/// <summary>
		/// N/A
		/// </summary>
		UnBoundActionRefsUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		UnBoundActionRefsDeleted,
		/// <summary>
		/// N/A
		/// </summary>
		PreferenceAddedOrChanged,
		/// <summary>
		/// N/A
		/// </summary>
		LanguageChanged,
		/// <summary>
		/// N/A
		/// </summary>
		RegionChanged,
        /// <summary>
        /// N/A
        /// </summary>
        UserChanged,
		/// <summary>
		/// N/A
		/// </summary>
		UserUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		UserSetupDeleted,
		/// <summary>
		/// N/A
		/// </summary>
		UserSetupUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		PatientChanged,
		/// <summary>
		/// N/A
		/// </summary>
		PatientUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleAdded,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleRemoved,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		ActionConverterAdded,
		/// <summary>
		/// N/A
		/// </summary>
		ActionConverterRemoved,
		/// <summary>
		/// N/A
		/// </summary>
		ActionConverterUpdated,
        /// <summary>
        /// N/A
        /// </summary>
        RequestPatientChange,
		/// <summary>
		/// N/A
		/// </summary>
		RequestUserChange,
        /// <summary>
        /// N/A
        /// </summary>
        CloseModule,
		/// <summary>
		/// N/A
		/// </summary>
		CloseModuleRequest,
		/// <summary>
		/// N/A
		/// </summary>
		CloseModuleAccept,
		/// <summary>
		/// N/A
		/// </summary>
		CloseModuleDecline,
		/// <summary>
		/// N/A
		/// </summary>
		StorageUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleConnected,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleDisconnected,
		/// <summary>
		/// N/A
		/// </summary>
		ServerConnectionLost,
		/// <summary>
		/// N/A
		/// </summary>
		ServerReconnected,
		/// <summary>
		/// N/A
		/// </summary>
		GPDPEvent,
		/// <summary>
		/// N/A
		/// </summary>
		Disconnect,
		/// <summary>
		/// N/A
		/// </summary>
		NoahAppAdded,
		/// <summary>
		/// N/A
		/// </summary>
		NoahAppRemoved,
		/// <summary>
		/// N/A
		/// </summary>
		NoahAppUpdated,
		/// <summary>
		/// N/A
		/// </summary>
		GlobalClientSettingsChanged,
		/// <summary>
		/// N/A
		/// </summary>
		HIPAALogChanged,
        /// <summary>
        /// N/A
        /// </summary>
        MustDisconnect,
        /// <summary>
        /// N/A
        /// </summary>
        CanSwitchPatientCanceled,
        /// <summary>
        /// N/A
        /// </summary>
        StateReetsablished,
        /// <summary>
        /// N/A
        /// </summary>
        PatientSetupUpdated,
        /// <summary>
        /// N/A
        /// </summary>
        PatientSetupDeleted,
        /// <summary>
        /// N/A
        /// </summary>
        ResumeSuspendStartRecover,
        /// <summary>
        /// N/A
        /// </summary>
        ResumeSuspendEndRecover,
        /// <summary>
        /// N/A
        /// </summary>
        AppConnected,
        /// <summary>
        /// N/A
        /// </summary>
        AppDisconnected,
        /// <summary>
        /// N/A
        /// </summary>
        ManufacturerSetupChanged,
        /// <summary>
        /// N/A
        /// </summary>
        MobileAppAdded,

        /// <summary>
        /// N/A
        /// </summary>
        MobileAppRemoved,

        /// <summary>
        /// N/A
        /// </summary>
        MobileInternetEnabled,

        /// <summary>
        /// N/A
        /// </summary>
        MobileInternetDisabled,

        /// <summary>
        /// N/A
        /// </summary>
        MobileLANEnabled,

        /// <summary>
        /// N/A
        /// </summary>
        MobileLANDisabled
    }

	/// <summary>
	/// Values are implicit (DateTime 0 through String 3), so reordering members changes the stored
	/// codes.
	/// </summary>
	public enum NCDataType: int
	{
		/// <summary>
		/// N/A
		/// </summary>
		DateTime,
		/// <summary>
		/// N/A
		/// </summary>
		Int16,
		/// <summary>
		/// N/A
		/// </summary>
		Int32,
		/// <summary>
		/// N/A
		/// </summary>
		String
	}

	/// <summary>
	/// Ok is 0, so an unset or default NCRCode reads as success. Later codes follow by declaration
	/// order.
	/// </summary>
	public enum NCRCode: int
	{
		/// <summary>
		/// N/A
		/// </summary>
		Ok,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleDoNotExist,
		/// <summary>
		/// N/A
		/// </summary>
		TooManyRunningModulesOfSameCategory,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleCategoryDoNotExist,
		/// <summary>
		/// N/A
		/// </summary>
		ModuleAlreadyRunning
	}

    /// <summary>
    /// Noah Conncetion States
    /// </summary>
    public enum NOAHConnectionState
    {
        /// <summary>
        /// Module is fully connected (client and server)
        /// </summary>
        Connected,
        /// <summary>
        /// One or both of the connections (client and server) are disconnected
        /// </summary>
        Disconnected,
        /// <summary>
        /// Client is in state due to a server connection lost
        /// </summary>
        ServerConnectionLost,
        /// <summary>
        /// Client is in state due to a succesfull server reconnection attempt
        /// </summary>
        ServerReConnected
    }

    /// <summary>
    /// NoahConsole opens skin for a special action.
    /// </summary>
    public enum NoahConsoleAction
    {
        /// <summary>
        /// No action received.
        /// </summary>
        NoActionFound,
        /// <summary>
        /// Show a balloon tip.
        /// </summary>
        ShowBaloonTip,
        /// <summary>
        /// Backup operation failed for an undefined reason.
        /// </summary>
        BackupFailUndefined,
        /// <summary>
        /// Backup operation failed because of insufficent space.
        /// </summary>
        BackupFailInsufficentSpace,
        /// <summary>
        /// Backup operation failed because of authentication.
        /// </summary>
        BackupFailAuthentication,
        /// <summary>
        /// Members from here have implicit values that continue the count, so
        /// BackupFailFileNotFound is 5 and ActivateNoahSoftwareUpdatesPlugin is 21. Add new actions
        /// only at the end to keep existing codes.
        /// </summary>
        BackupFailFileNotFound,
        BackupFailPathToLong,
        BackupFailDestinationPathCouldBeResolved,
        BackupFailDirectoryNotFound,
        BackupFailIoError,
        BackupWin32Exceprion,
        ActivateNoahConsole,
        ActivateHIPAALogPlugin,
        ActivateBackupPlugin,
        ActivateInformationPlugin,
        ActivateUserAdministrationPlugin,
        ActivateLogUtilityPlugin,
        ActivateNetworkToolConfigPlugin,
        ActivatePatientNumberingPlugin,
        ActivateNoahServerAdministration,
        UserOrPatientChanged,
        ActivateNoahSoftwareUpdatesPlugin
    }

    /// <summary>
    /// NoahConsole sets the icon of the message balloon tip.
    /// </summary>
    public enum NoahConsoleActionIcon
    {
        /// <summary>
        /// Values are explicit, so the icon codes stay fixed even if members are reordered.
        /// </summary>
        None = 0,
        Info = 1,
        Warning = 2,
        Error = 3,
    }

    /// <summary>
    /// Types of test operations.
    /// </summary>
    public enum TestType : int
    {
        /// <summary>
        /// Garbage collection.
        /// </summary>
        GarbageCollect = 0,
        /// <summary>
        /// Dump memoty usage.
        /// </summary>
        DumpMemoryUsage = 1,
        /// <summary>
        /// Signal patient lock timeout.
        /// </summary>
        LockPatient = 2,
        /// <summary>
        /// Signal patient unlock timeout.
        /// </summary>
        UnlockPatient = 3,
    }

    /// <summary>
    /// Type of application.
    /// </summary>
    [Flags]
    public enum NoahAppType : ulong
    {
        /// <summary>
        /// No type configured for this appliction.
        /// </summary>
        NoType = 0x0000000000000000,
        
        /// <summary>
        /// Used for all concrete applications.
        /// </summary>
        BusinessSystem = 0x0000000000000001,
        /// <summary>
        /// Used for concrete applications that operates only on sessions.
        /// </summary>
        PatientManger = 0x0000000000000002,
        /// <summary>
        /// Used for concrete admin applications, only user setup and user delete are allowed.
        /// </summary>
        UserManger = 0x0000000000000004,
        /// <summary>
        /// Client proxy is a technical application type to allow to use the full client API features from PocketPC devices.
        /// </summary>
        ClientProxy = 0x0000000000000010,
        /// <summary>
        /// Each flag must keep its own bit, because values are combined with bitwise OR and tested
        /// with masks.
        /// </summary>
        Register3 = 0x0000000000000020,
        Register4 = 0x0000000000000040,
        /// <summary>
        /// Topic endpoint.
        /// </summary>
        ModuleServer = 0x0000000000000080,
        /// <summary>
        /// Used for all internal NOAH plugins.
        /// </summary>
        NoahClientInternal = 0x0000000000000100,
        /// <summary>
        /// Used for integration testing.
        /// </summary>
        TestApplication = 0x0000000000000200,
        /// <summary>
        /// Used for NITA 2
        /// </summary>
        Backup = 0x0000000000000400,
        /// <summary>
        /// Used for NetTool
        /// </summary>
        NetPerf = 0x0000000000000800,
        /// <summary>
        /// Used for the noah console
        /// </summary>
        NoahConsole = 0x0000000000001000,
        /// <summary>
        /// App is from other vendor than NOAH
        /// </summary>
        NonNoahPlugin = 0x0000000000002000,
        /// <summary>
        /// HIPAALogPlugin which is a plugin of noah console
        /// </summary>
        HIPAALogPlugin = 0x0000000000004000,
        /// <summary>
        /// UserAdmPlugin which is a plugin of noah console
        /// </summary>
        UserAdmPlugin = 0x0000000000008000,
        /// <summary>
        /// PatientNoPlugin which is a plugin of noah console
        /// </summary>
        PatientNoPlugin = 0x0000000000010000,
        /// <summary>
        /// BackupPlugin which is a plugin of noah console
        /// </summary>
        BackupPlugin = 0x0000000000020000,
        /// <summary>
        /// NoahInfPlugin which is a plugin of noah console
        /// </summary>
        NoahInfPlugin = 0x0000000000040000,
        /// <summary>
        /// InternetUpdate
        /// </summary>
        InternetUpdate = 0x0000000000080000,
        /// <summary>
        /// NetworkToolConfigPlugin
        /// </summary>
        NetworkToolConfigPlugin = 0x0000000000100000,
        /// <summary>
        /// UpdateSoftwareAPI
        /// </summary>
        UpdateSoftwareAPI = 0x0000000000200000,
        /// <summary>
        /// Single-type flags double each time up to 0x4000000. A new type needs an unused bit, and
        /// the ulong base allows bits up to 63.
        /// </summary>
        NoahMessagePlugin = 0x0000000000400000,
        NoahLogUtillPlugin = 0x0000000000800000,
        NoahExtension = 0x0000000001000000,
        ServerAdministrationPlugin = 0x0000000002000000,
        /// <summary>
        /// The combined values below reuse bits already defined above, so they are masks rather
        /// than new types.
        /// </summary>
        SoftwareUpdatePlugin = 0x0000000004000000,
        /// <summary>
        /// Mask of the business system, patient manager and user manager types.
        /// </summary>
        BSNoahAppMask = 0x0000000000000007,
        /// <summary>
        /// Module server combined with client proxy.
        /// </summary>
        ModuleServer3 = 0x0000000000000090,
        /// <summary>
        /// Types that prevent the patient delete lock.
        /// </summary>
        PreventPatientDeleteLock = 0x0000000000000090,
    }

    /// <summary>
    /// Unknown is 0, so an unset or default value reads as Unknown.
    /// </summary>
    public enum NoahVersionType
    {
        Unknown,
        LegacyHost,
        Noah2,
        Noah3,
        Noah4
    }

    /// <summary>
    /// None is pinned at 0, and the regions follow implicitly from CentralUS = 1 to WestEurope = 7.
    /// Inserting a region in the middle shifts every later code.
    /// </summary>
    public enum NCGeoLocation
    {
        None = 0,
        CentralUS,
        SouthCentralUS,
        NorthCentralUS,
        WestUS,
        EastUS,
        NorthEurope,
        WestEurope,
    }
	#endregion

}
