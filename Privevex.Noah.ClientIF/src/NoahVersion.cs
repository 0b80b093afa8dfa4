using System;
using System.Diagnostics;
using System.Reflection;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// A file version with a patch text; the parameterless constructor reads this assembly's.
    /// </summary>
    [Serializable]
    public class NoahVersion
    {
        public NoahVersion()
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            FileMajorPart = fvi.FileMajorPart;
            FileMinorPart = fvi.FileMinorPart;
            FileBuildPart = fvi.FileBuildPart;
            FilePrivatePart = fvi.FilePrivatePart;
            PatchVersion = String.Empty;
        }

        public int FileMajorPart { get; set; }
        public int FileMinorPart { get; set; }
        public int FileBuildPart { get; set; }
        public int FilePrivatePart { get; set; }
        public string PatchVersion { get; set; }
    }

    /// <summary>
    /// The host's blob size limits in bytes.
    /// </summary>
    [Serializable]
    public class DatabaseBlobs
    {
        public int MaxBigBlobSize { get; set; }
        public int MaxSmallBlobSize { get; set; }
        public int MaxSetupBlobSize { get; set; }
    }

    [Serializable]
    public class LicenseInfo
    {
    }

    /// <summary>
    /// Client and server versions, blob sizes and the patient setting, as Common.GetNoahProperties
    /// gives them; the server values are null while not connected.
    /// </summary>
    public class NoahProperties
    {
        public NoahVersion ClientVersion { get; internal set; }
        public NoahVersion ServerVersion { get; internal set; }
        public DatabaseBlobs DatabaseBlobs { get; internal set; }
        public bool? ModulesCanSetPatient { get; internal set; }
    }

    /// <summary>
    /// One stored setup blob of a patient for a module.
    /// </summary>
    [Serializable]
    public class PatientSetup
    {
        public int ID { get; set; }
        public DateTime CreateDate { get; set; }
        public int PatientId { get; set; }
        public int ModuleId { get; set; }
        public byte[] Setup { get; set; }
    }
}
