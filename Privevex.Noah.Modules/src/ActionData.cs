/*
 * Holds a snapshot of an action's values in memory and serves them through IAction, ignoring the
 * instance id that every member takes. One constructor reads each value from another IAction under
 * the root's InstanceId; the other reads them from a module Action. Both fill the same fields.
 * Afterwards only Format, the public and private data and the references can change. ID returns 0
 * and IsRemoved returns false. Members about storage, dates, session, user, conversion and edits
 * throw NotSupportedException.
 */
using System;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// An action's values held in memory and not stored on the host: a converted action, or a new
    /// action handed to a converter for validation.
    /// </summary>
    internal class ActionData : IAction
    {
        private readonly string _description;
        /// <summary>
        /// Set only in a constructor; no IAction member of this class changes these.
        /// </summary>
        private readonly short _deviceType, _dataTypeCode, _formatExt;
        private readonly int _moduleId;
        private readonly bool _hidden;
        private readonly DateTime _actionGroup;
        /// <summary>
        /// Not readonly: PutPublicData, PutPrivateData and the setter overload of
        /// ReferencedActionIDs replace these arrays. Each stores the reference it is given.
        /// </summary>
        private byte[] _publicData, _privateData;
        private int[] _references;

        internal ActionData(IAction action)
        {
            // Every value is read under this one id, the root's InstanceId at construction time.
            int iid = Global.Root.InstanceId;
            _description = action.Description(iid);
            _deviceType = action.DeviceType(iid);
            _dataTypeCode = action.DataTypeCode(iid);
            // Format goes through its property, because it stays settable after construction.
            Format = action.DataFmtStd(iid);
            _formatExt = action.DataFmtExt(iid);
            _moduleId = action.ModuleID(iid);
            _hidden = action.Hidden(iid);
            _actionGroup = action.ActionGroup(iid);
            _publicData = action.PublicData(iid);
            _privateData = action.PrivateData(iid);
            _references = action.ReferencedActionIDs(iid);
        }

        internal ActionData(Action action)
        {
            _description = action.Description;
            _deviceType = action.DeviceType;
            // Code, Format and FormatExt come from the Action's DataType object; the IAction
            // constructor reads the same three values through separate calls.
            _dataTypeCode = action.DataType.Code;
            Format = action.DataType.Format;
            _formatExt = action.DataType.FormatExt;
            _moduleId = action.ModuleId;
            _hidden = action.Hidden;
            _actionGroup = action.ActionGroup;
            _publicData = action.GetPublicData();
            _privateData = action.GetPrivateData();
            _references = action.ReferencedActions;
        }

        /// <summary>
        /// The internal setter lets code in this assembly give the snapshot a new standard format,
        /// which DataFmtStd then reports.
        /// </summary>
        internal short Format { get; set; }

        /// <summary>
        /// The snapshot has no host id, so ID is always 0, whatever instance id is passed.
        /// </summary>
        public int ID(int InstanceID) { return 0; }
        public string Description(int InstanceID) { return _description; }
        public short DeviceType(int InstanceID) { return _deviceType; }
        public short DataTypeCode(int InstanceID) { return _dataTypeCode; }
        public short DataFmtStd(int InstanceID) { return Format; }
        public short DataFmtExt(int InstanceID) { return _formatExt; }
        public int ModuleID(int InstanceID) { return _moduleId; }
        public bool Hidden(int InstanceID) { return _hidden; }
        public DateTime ActionGroup(int InstanceID) { return _actionGroup; }
        public byte[] PublicData(int InstanceID) { return _publicData; }
        /// <summary>
        /// Replaces the held array. The next PublicData call returns exactly this array.
        /// </summary>
        public void PutPublicData(int InstanceID, byte[] Data) { _publicData = Data; }
        public byte[] PrivateData(int InstanceID) { return _privateData; }
        public void PutPrivateData(int InstanceID, byte[] Data) { _privateData = Data; }
        public int[] ReferencedActionIDs(int InstanceID) { return _references; }
        /// <summary>
        /// This overload is the setter for the references; the one-argument overload above reads
        /// them.
        /// </summary>
        public void ReferencedActionIDs(int InstanceID, int[] RefsIDs) { _references = RefsIDs; }
        /// <summary>
        /// A snapshot is never marked removed.
        /// </summary>
        public bool IsRemoved(int InstanceID) { return false; }

        /// <summary>
        /// These members need a stored action's host record, which a snapshot has none of, so each
        /// throws.
        /// </summary>
        public void SetID(int InstanceID, int ID) { throw new NotSupportedException(); }
        public DateTime CreateDate(int InstanceID) { throw new NotSupportedException(); }
        public DateTime LastModifiedDate(int InstanceID) { throw new NotSupportedException(); }
        public int SessionID(int InstanceID) { throw new NotSupportedException(); }
        public int UserID(int InstanceID) { throw new NotSupportedException(); }
        public string UserInitials(int InstanceID) { throw new NotSupportedException(); }
        public void Remove(int InstanceID) { throw new NotSupportedException(); }
        public void Restore(int InstanceID) { throw new NotSupportedException(); }
        public byte[] ConvertData(int InstanceID, short toFormat) { throw new NotSupportedException(); }
        public void Purge(int InstanceID) { throw new NotSupportedException(); }

        public void Update(int InstanceID, string description, short? devicetype, int? moduleid, byte[] publicdata, byte[] privatedata, int[] refactionids,
            short? DataTypeCode, short? DataFmtStd, short? DataFmtExt, bool? Hidden, DateTime? actionGroup)
        {
            // Edits go through the setters above instead; Update covers many fields at once and is
            // refused.
            throw new NotSupportedException();
        }

        public void Retrieve(int InstanceID, out int Id, out DateTime CreateDate, out DateTime LastModifiedDate, out int SessionID, out int UserID,
            out string UserInitials, out int ModuleID, out string Description, out short DeviceType, out short DataTypeCode, out short DataFmtStd,
            out short DataFmtExt, out bool Removed, out bool Hidden, out DateTime ActionGroup)
        {
            throw new NotSupportedException();
        }
    }
}
