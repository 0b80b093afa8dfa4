/*
 * Defines the audit-log record: HIPAAActivityType gives the broad kind of an entry,
 * HIPAAActivityInf gives the specific activity, and IHIPAALogRec reads each field of one record
 * through a member that takes the connection's InstanceID.
 */
namespace Privevex.Noah.ClientIF
{

#pragma warning disable 1591

    /// <summary>
    /// The values count up from UserLogin = 0. UserLogout is 1, PatientAdd is 8, ActionAdd is 23
    /// and PatientQuery is 33. Inserting or reordering a member therefore shifts every later
    /// number, and any value already stored as a number would then name a different activity.
    /// </summary>
    public enum HIPAAActivityInf
    {
        UserLogin = 0,
        UserLogout,
        UserAdd,
        UserEdit,
        UserDelete,
        UserChangeRights,
        UserLoggingEnabled,
        UserLoggingDisabled,
        PatientAdd,
        PatientEdit,
        PatientDelete,
        PatientView,
        PatientPrint,
        PatientPrintBasicReport,
        PatientPrintExtReport,
        PatientExportNHA,
        PatientExportDemographicComma,
        PatientExportInstrumentComma,
        PatientExportRemoteComma,
        PatientExportXML,
        PatientImportMerge,
        PatientImportReplace,
        PatientImportNew,
        ActionAdd,
        ActionEdit,
        ActionDelete,
        ActionPrint,
        ActionViewModuleFitting,
        ActionViewModuleMeasurement,
        ActionViewModuleProduct,
        ActionViewModuleOther,
        ExternalLog,
        ActionQuery,
        PatientQuery
    };

    /// <summary>
    /// The values run from User = 0 to External = 3. Nothing in these types ties an activity to its
    /// type, so a caller passes both separately, as HIPAALogAddRec does.
    /// </summary>
    public enum HIPAAActivityType
    {
        User = 0,
        Patient,
        Action,
        External
    };


    public interface IHIPAALogRec
    {
        /// <summary>
        /// The time comes back as a raw long, not a DateTime, while the retrieval calls in
        /// IClientCore filter records by DateTime.
        /// </summary>
        long DateTime(int InstanceID);
        string UserInitials(int InstanceID);
        string ComputerName(int InstanceID);
        string PatientFirstName(int InstanceID);
        string PatientLastName(int InstanceID);
        /// <summary>
        /// This is an int here, while IPatient.PatientNo is a string.
        /// </summary>
        int PatientNo(int InstanceID);
        HIPAAActivityType ActivityType(int InstanceID);
        HIPAAActivityInf ActivityInf(int InstanceID);
        short ActionDataTypeCode(int InstanceID);                       
        /// <summary>
        /// The program version comes back as four separate integers, read one part per call.
        /// </summary>
        int NoahVersionMajorPart(int InstanceID);
        int NoahVersionMinorPart(int InstanceID);
        int NoahVersionBuildPart(int InstanceID);
        int NoahVersionPrivatePart(int InstanceID);
        string Notes(int InstanceID);
        /// <summary>
        /// This is an untyped object, so the reader must know what type the writer stored.
        /// </summary>
        object ProprietaryData(int InstanceID);
    }
}
