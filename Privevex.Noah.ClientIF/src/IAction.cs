/*
 * Describes one stored action as a set of per-field readers and writers, each taking the
 * connection's InstanceID. Update changes several fields in one call and Retrieve reads them all
 * in one call. The action's own identity comes from IBaseObject, and ReferencedActionIDs links it
 * to other actions by their IDs.
 */
using System;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IAction : IBaseObject
    {
        DateTime  CreateDate(int InstanceID);
        DateTime  LastModifiedDate(int InstanceID);
        int       SessionID(int InstanceID);
        int       UserID(int InstanceID);
        string    UserInitials(int InstanceID);
        int       ModuleID(int InstanceID);
        string    Description(int InstanceID);
        short     DeviceType(int InstanceID);
        short     DataTypeCode(int InstanceID);
        short     DataFmtStd(int InstanceID);
        short     DataFmtExt(int InstanceID);
        /// <summary>
        /// Private and public data are two separate byte payloads, each with its own getter and its
        /// own Put method.
        /// </summary>
        byte[]    PrivateData(int InstanceID);
        void      PutPrivateData(int InstanceID, byte[] Data);
        byte[]    PublicData(int InstanceID);
        void      PutPublicData(int InstanceID, byte[] Data);
        /// <summary>
        /// Removal is a flag that Remove sets and Restore clears, read back through IsRemoved;
        /// Purge is a separate member.
        /// </summary>
        bool      IsRemoved(int InstanceID);
        void      Remove(int InstanceID);
        void      Restore(int InstanceID);
        bool      Hidden(int InstanceID);
        DateTime  ActionGroup(int InstanceID);
        /// <summary>
        /// This getter and the setter below share one name and differ only by the array parameter.
        /// </summary>
        int[]     ReferencedActionIDs(int InstanceID);
        void      ReferencedActionIDs(int InstanceID, int[] RefsIDs);
        /// <summary>
        /// Returns the data converted to the requested format code as a new byte array.
        /// </summary>
        byte[]    ConvertData(int InstanceID, short toFormat);
        /// <summary>
        /// The value-type fields are nullable here, so a caller can pass null for any of them; the
        /// string and array parameters can already be null because they are reference types.
        /// </summary>
        void      Update(int InstanceID, string description, short? devicetype, int? moduleid, byte[] publicdata, byte[] privatedata, int[] refactionids, short? DataTypeCode, short? DataFmtStd, short? DataFmtExt, bool? Hidden, DateTime? actionGroup);
        /// <summary>
        /// Has an out parameter for each getter above: Id stands for IBaseObject.ID and Removed
        /// stands for IsRemoved. One call returns what would otherwise take fifteen calls.
        /// </summary>
        void      Retrieve(int InstanceID, out int Id, out DateTime CreateDate, out DateTime LastModifiedDate, out int SessionID, out int UserID,
                      out string UserInitials, out int ModuleID, out string Description, out short DeviceType, out short DataTypeCode, out short DataFmtStd,
                      out short DataFmtExt, out bool Removed, out bool Hidden, out DateTime ActionGroup);
        void      Purge(int InstanceID);
    }
}
