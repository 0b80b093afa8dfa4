/*
 * Describes an action held outside any session, with the same per-field readers, writers, Update
 * and Retrieve as IAction.
 */
using System;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    /// <summary>
    /// Compared with IAction, this has no SessionID member, no SessionID output in Retrieve and no
    /// Purge; IClientCore.PurgeUnBoundAction removes it instead.
    /// </summary>
    public interface IUnBoundAction : IBaseObject
    {
        DateTime CreateDate(int InstanceID);
        DateTime LastModifiedDate(int InstanceID);
        int UserID(int InstanceID);
        string UserInitials(int InstanceID);
        int ModuleID(int InstanceID);
        string Description(int InstanceID);
        short DeviceType(int InstanceID);
        short DataTypeCode(int InstanceID);
        short DataFmtStd(int InstanceID);
        short DataFmtExt(int InstanceID);
        /// <summary>
        /// Private and public payloads are separate byte arrays with their own getters and Put
        /// methods.
        /// </summary>
        byte[] PrivateData(int InstanceID);
        void PutPrivateData(int InstanceID, byte[] Data);
        byte[] PublicData(int InstanceID);
        void PutPublicData(int InstanceID, byte[] Data);
        /// <summary>
        /// IsRemoved reads a removal flag that Remove sets and Restore clears.
        /// </summary>
        bool IsRemoved(int InstanceID);
        void Remove(int InstanceID);
        void Restore(int InstanceID);
        bool Hidden(int InstanceID);
        DateTime ActionGroup(int InstanceID);
        int[] ReferencedActionIDs(int InstanceID);
        /// <summary>
        /// This setter shares its name with the getter above and differs only by the array
        /// parameter.
        /// </summary>
        void ReferencedActionIDs(int InstanceID, int[] RefsIDs);
        byte[] ConvertData(int InstanceID, short toFormat);
        /// <summary>
        /// The value-type arguments are nullable, so any of them may be passed as null.
        /// </summary>
        void Update(int InstanceID, string description, short? devicetype, int? moduleid, byte[] publicdata, byte[] privatedata, int[] refactionids,
                      short? DataTypeCode, short? DataFmtStd, short? DataFmtExt, bool? Hidden, DateTime? actionGroup);
        /// <summary>
        /// Has one out parameter per getter: ID stands for IBaseObject.ID and Removed stands for
        /// IsRemoved.
        /// </summary>
        void Retrieve(int InstanceID, out int ID, out DateTime CreateDate, out DateTime LastModifiedDate, out int UserID,
                      out string UserInitials, out int ModuleID, out string Description, out short DeviceType, out short DataTypeCode, out short DataFmtStd,
                      out short DataFmtExt, out bool Removed, out bool Hidden, out DateTime ActionGroup);
    }
}
