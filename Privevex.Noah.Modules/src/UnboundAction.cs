using System;
using System.Linq;
using System.Collections.Generic;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// UnBoundAction class describing functionality and properties of a UnBoundAction object
    /// </summary>
    public sealed class UnboundAction : NoahObjectBase, IComparable<UnboundAction>
    {
        /// <summary>
        /// Logger #LOG#
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #region Private Members
        private bool preventInternalUpdates;

        private bool _isArchived;
        private DateTime _actionGroup;
        private DateTime _createDate;
        private DateTime _lastModifiedDate;
        private string _description;
        private Int16 _deviceType;
        private bool _hidden;
        private Int32 _moduleId;
        private DataType _dataType;
        private Module _module;
        private UnboundActions _parent;
        private byte[] _privateData;
        private byte[] _publicData;
        private Int32[] _referencedActions;
        private String _userInitials;
        internal readonly IUnBoundAction _noahUnboundActionReference;

        private readonly Dictionary<string, bool> _propertyCached = new Dictionary<string, bool>();
        #endregion

        #region Public Members

        /// <summary>
        /// Constructor: Create new UnBoundAction class
        /// </summary>
        public UnboundAction() : base(NoahObjectType.UnBoundAction)
        {
        }

        /// <summary>
        /// Retrieve all data from Conduit/Database
        /// </summary>
        private void RetriveProperties()
        {
            // Without a store object there is nothing to read, so every field keeps its default
            // value.
            if (_noahUnboundActionReference == null)
            {
                return;
            }
            int iid = Global.Root.InstanceId;
            Id = base.Id = _noahUnboundActionReference.ID(iid);
            // An earlier version that the host keeps as archive is removed from the live list.
            _isArchived = _noahUnboundActionReference.IsRemoved(iid);
            _actionGroup = _noahUnboundActionReference.ActionGroup(iid);
            _createDate = _noahUnboundActionReference.CreateDate(iid);
            _lastModifiedDate = _noahUnboundActionReference.LastModifiedDate(iid);
            _description = _noahUnboundActionReference.Description(iid);
            _deviceType = _noahUnboundActionReference.DeviceType(iid);
            _hidden = _noahUnboundActionReference.Hidden(iid);
            _moduleId = _noahUnboundActionReference.ModuleID(iid);
            _dataType = new DataType(_noahUnboundActionReference.DataTypeCode(iid), _noahUnboundActionReference.DataFmtStd(iid), _noahUnboundActionReference.DataFmtExt(iid));

            _privateData = _noahUnboundActionReference.PrivateData(iid);
            _publicData = _noahUnboundActionReference.PublicData(iid);
            _referencedActions = _noahUnboundActionReference.ReferencedActionIDs(iid);
            _userInitials = _noahUnboundActionReference.UserInitials(iid);
            // The module id is cast straight to the module enum, so a combined id with no named
            // member still gives a Module.
            _module = new Module((ModuleEnum)_moduleId);
        }

        /// <summary>
        /// Test if both arrays are different (one is filled, other is null, not same length or content is different)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns>True if arrays are different</returns>
        private static bool HasDifferentContent<T>(T[] array1, T[] array2)
        {
            if ((array1 != null) && (array2 != null))
            {
                // Two non-null arrays of different length always count as different, before any
                // element is compared.
                if (array1.Length != array2.Length)
                {
                    return true;
                }
                for (int i = 0; i < array1.Length; i++)
                {
                    // Elements are compared with Equals, so a null element in the first array
                    // throws here.
                    if (!array1[i].Equals(array2[i]))
                    {
                        return true;
                    }
                }
                return false;
            }
            // Two nulls count as equal; one null and one filled array count as different.
            if ((array1 == null) && (array2 == null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Update the item with passed new values
        /// </summary>
        /// <param name="item"></param>
        public void Update(UnboundAction item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            // Passing null for the format parts builds a DataType from the type code alone, so any
            // standard or extended format on the item is not carried over.
            Update(item._description, item._deviceType, item._moduleId, item._publicData, item._privateData, item._referencedActions, item._dataType.Code, null, null, item._hidden, item._actionGroup);
        }


        /// <summary>
        /// Returns the number of all archived ubound actions linked with the item.
        /// </summary>
        /// <returns></returns>
        public int GetArchivedActionsCount()
        {
            // Without a store object the count is zero instead of an error.
            return (_noahUnboundActionReference != null) ? Global.Root.NoahClientInstance.GetArchivedActionsCount(Global.Root.InstanceId, Id, true) : 0;
        }

        /// <summary>
        /// Returns the all archived ubound actions linked with the item.
        /// </summary>
        /// <returns></returns>
        public System.Collections.ObjectModel.ReadOnlyCollection<UnboundAction> GetArchivedActions()
        {
            // This method has no null check on the store object, unlike the count above.
            return NoahObject.WrapNewUnboundActions(Global.Root.NoahClientInstance.GetArchivedUnBoundActions(Global.Root.InstanceId, Id));
        }

        /// <summary>
        /// Update the item with passed new values
        /// </summary>
        /// <param name="description"></param>
        /// <param name="deviceType"></param>
        /// <param name="moduleId"></param>
        /// <param name="publicData"></param>
        /// <param name="privateData"></param>
        /// <param name="refactionIds"></param>
        /// <param name="dataTypeCode"></param>
        /// <param name="dataFormatStd"></param>
        /// <param name="dataFormatExt"></param>
        /// <param name="hidden"></param>
        /// <param name="actionGroup"></param>
        internal void Update(string description, Int16? deviceType, Int32? moduleId, byte[] publicData, byte[] privateData, Int32[] refactionIds, Int16? dataTypeCode, Int16? dataFormatStd, Int16? dataFormatExt, bool? hidden, DateTime? actionGroup)
        {
            // Without a store object the whole update is silently dropped, so local fields stay
            // unchanged too.
            if (_noahUnboundActionReference == null)
                return;

            // Null arguments mean "keep the current value" for the scalar fields.
            if (deviceType != null && _deviceType != (Int16)deviceType)
                _deviceType = (Int16)deviceType;

            if (moduleId != null && _moduleId != (Int32)moduleId)
                _moduleId = (Int32)moduleId;

            if (hidden != null && _hidden != (bool)hidden)
                _hidden = (bool)hidden;

            if (actionGroup != null && _actionGroup != (DateTime)actionGroup)
            {
                _actionGroup = (DateTime)actionGroup;
            }

            if (description != null && !string.Equals(_description, description))
                _description = description;

            // A new DataType is built only when at least one of the three parts is given;
            // otherwise the current one is kept.
            if (dataTypeCode != null || dataFormatStd != null || dataFormatExt != null)
            {
                DataType dataType = new DataType(dataTypeCode ?? _dataType.Code, dataFormatStd ?? _dataType.Format, dataFormatExt ?? _dataType.FormatExt);
                if (!_dataType.Equals(dataType))
                    _dataType = dataType;
            }

            #region PublicData
            // Unlike the scalar fields, null data here means "clear", not "keep": passing null
            // sets the stored public data to null.
            if (publicData != null)
            {
                if (_publicData != null)
                {
                    if (HasDifferentContent(_publicData, publicData))
                    {
                        _publicData = publicData;
                    }
                }
                else
                {
                    _publicData = publicData;
                }
            }
            else
            {
                if (_publicData != null)
                {
                    _publicData = null;
                }
            }
            #endregion

            #region PrivateData
            // Null private data also clears the stored value instead of keeping it.
            if (privateData != null)
            {
                if (_privateData != null)
                {
                    if (HasDifferentContent(_privateData, privateData))
                    {
                        _privateData = privateData;
                    }
                }
                else
                {
                    _privateData = privateData;
                }
            }
            else
            {
                if (_privateData != null)
                {
                    _privateData = null;
                }
            }
            #endregion

            #region RefactionIds
            // A null reference list clears all references; the array is stored as passed, not
            // copied.
            if (refactionIds != null)
            {
                if (_referencedActions != null)
                {
                    if (HasDifferentContent(_referencedActions, refactionIds))
                    {
                        _referencedActions = refactionIds;
                    }
                }
                else
                {
                    _referencedActions = refactionIds;
                }
            }
            else
            {
                if (_referencedActions != null)
                {
                    _referencedActions = null;
                }
            }
            #endregion

            // Update the UBA, which gives it a new id
            _noahUnboundActionReference.Update(Global.Root.InstanceId, _description, _deviceType, _moduleId, _publicData, _privateData, _referencedActions, _dataType.Code, null, null, false, null);
            // The store gives the action a new id on every update, so any id read before this call
            // is stale afterwards.
            Id = _noahUnboundActionReference.ID(Global.Root.InstanceId);
        }

        /// <summary>
        /// Create new UnBoundAction class from passed IUnBoundAction class
        /// </summary>
        /// <param name="parent"></param>
        internal UnboundAction(UnboundActions parent)
        {
            // This constructor does not go through the base constructor that takes the object
            // type, and it leaves the store object null, so the update methods do nothing on such
            // an action.
            _parent = parent;
        }

        /// <summary>
        /// Create new UnBoundAction class from passed IUnBoundAction class
        /// </summary>
        /// <param name="unboundAction"></param>
        /// <param name="parent"></param>
        internal UnboundAction(IUnBoundAction unboundAction, UnboundActions parent) : base(NoahObjectType.UnBoundAction)
        {
            _noahUnboundActionReference = unboundAction;
            _parent = parent;
            // Fields are filled only after the store object and parent are set.
            RetriveProperties();
        }

        /// <summary>
        /// Creates a new UnboundAction by cloning the provided action
        /// </summary>
        /// <param name="clone"></param>
        internal UnboundAction(UnboundAction clone)
        {
            // The copy has no store object and no parent, and it keeps the default Id of zero, so
            // it works only as a detached value holder.
            _isArchived = clone._isArchived;
            _actionGroup = clone._actionGroup;
            _createDate = clone._createDate;
            _lastModifiedDate = clone._lastModifiedDate;
            _description = clone._description;
            _deviceType = clone._deviceType;
            _hidden = clone._hidden;
            _moduleId = clone._moduleId;
            _dataType = clone._dataType;

            // The byte and reference arrays are shared with the source, not copied, so changing
            // one array's contents changes it in both.
            _privateData = clone._privateData;
            _publicData = clone._publicData;
            _referencedActions = clone._referencedActions;
            _userInitials = clone._userInitials;
            _module = clone._module;

            _parent = null;
        }

        /// <summary>
        /// Ensure that each reference to an action is a new object
        /// to avoid that the equality comparer fails when comparing two
        /// unbound actions.
        /// </summary>
        /// <returns></returns>
        public UnboundAction Copy()
        {
            // The copy has no store object, so Update, SetPublicData and SetPrivateData do nothing
            // on it.
            return new UnboundAction(this);
        }

        /// <summary>
        /// ActionGroup of the UnBoundAction
        /// </summary>
        public DateTime ActionGroup
        {
            get { return _actionGroup; }
            set { _actionGroup = value; }
        }

        /// <summary>
        /// Create Date of the UnBoundAction
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createDate; }
            internal set { _createDate = value; }
        }

        /// <summary>
        /// DataType of the UnBoundAction
        /// </summary>
        public DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Description of the UnBoundAction
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// DeviceType of the UnBoundAction
        /// </summary>
        public Int16 DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        /// <summary>
        /// Hidden flag of the UnBoundAction
        /// </summary>
        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        /// <summary>
        /// Last Modified Date of the UnBoundAction
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate; }
            internal set { _lastModifiedDate = value; }
        }

        /// <summary>
        /// Module of the UnBoundAction
        /// </summary>
        public Module Module
        {
            get { return _module; }
            internal set { _module = value; }
        }

        /// <summary>
        /// ModuleId of the UnBoundAction
        /// </summary>
        public Int32 ModuleId
        {
            get { return _moduleId; }
            internal set { _moduleId = value; }
        }

        /// <summary>
        /// Parent class of the UnBoundAction
        /// </summary>
        public UnboundActions Parent
        {
            get { return _parent; }
            internal set { _parent = value; }
        }

        /// <summary>
        /// Retrieve the private data of the UnBoundAction
        /// </summary>
        /// <returns>byte array contaning the private data</returns>
        public byte[] GetPrivateData()
        {
            return _privateData;
        }

        /// <summary>
        /// Set the private data of the UnBoundAction
        /// </summary>
        /// <param name="data">byte array contaning the private data</param>
        public void SetPrivateData(byte[] data)
        {
            // This writes every current field back to the store, not only the private data, and
            // gives the action a new Id.
            Update(this._description, this._deviceType, this._moduleId, this._publicData, data, this._referencedActions, this._dataType.Code, null, null, this._hidden, this._actionGroup);
        }

        /// <summary>
        /// Retrieve the public data of the UnBoundAction
        /// </summary>
        /// <returns>byte array contaning the public data</returns>
        public byte[] GetPublicData()
        {
            return _publicData;
        }

        /// <summary>
        /// Convert ManufacturerModuleIds
        /// </summary>
        /// <param name="manufacturerModuleIds"></param>
        private static int GetCombinedModuleId(IManufacModulIds manufacturerModuleIds)
        {
            // The combined id is manufacturer times 32 plus module, e.g. manufacturer 3 and module
            // 5 give 101.
            return (manufacturerModuleIds.ManufactureID(Global.Root.InstanceId) * 32) + manufacturerModuleIds.ManufactureModuleID(Global.Root.InstanceId);
        }

        /// <summary>
        /// Removal/Update Module method
        /// </summary>
        /// <returns>true if can remove, false if not</returns>
        internal bool CanModuleRemoveAction()
        {
            //Intern Information Module Allowed to Remove Actions from Noah Modules & Data Modules & Service Modules.

            Dictionary<int, IManufacModulIds> myManufacModulIds = API.NoahManager.CurrentSession.GetManufacModulIdsAndName();

            // The current module's combined id is compared with the enum bounds below to find
            // which range it falls in.
            int manufacturerModuleId = GetCombinedModuleId(NoahManager.CurrentUserManufacModulIds);

            // This module may always remove, whatever owns the action.
            if (NoahManager.CurrentUserManufacModulIds.ManufactureModuleID(Global.Root.InstanceId) == (int)ModuleEnum.InformationOrLSystemModule)
            {
                return true;
            }

            // Both bounds are exclusive; modules in these two ranges may remove only actions that
            // belong to one of the session's known modules.
            if (((int)ModuleEnum.RepairOrderingModule < manufacturerModuleId)
                    && (manufacturerModuleId < (int)ModuleEnum.ServicePlanningOrDelivery)
                 || (manufacturerModuleId > (int)ModuleEnum.PartsIdentification && manufacturerModuleId < (int)ModuleEnum.LateralMasterForParts)
            )
            {
                foreach (KeyValuePair<int, IManufacModulIds> myManufacModulId in myManufacModulIds.ToList())
                {
                    // The first known module that matches decides the result; the loop does not
                    // look at later entries.
                    if (_moduleId == GetCombinedModuleId(myManufacModulId.Value))
                    {
                        if (NoahManager.DataModuleUnboundActionGuard.HasToCheckHidden(_dataType.Code, _dataType.FormatExt, _dataType.Format))  /* skip hidden or action types not supported by the generic datamodule*/
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                // No known module matched the action's owner, so removal is denied.
                return false;
            }
            else
            {
                // Every other module falls back to the owner, reference and version checks.
                return IsActionEditable();
            }
        }

        /// <summary>
        /// Editable Method UBAs
        /// </summary>
        /// <returns>true if editable, false if not</returns>
        private bool CanModuleEditAction()
        {
            if (NoahManager.CurrentUserManufacModulIds.ManufactureModuleID(Global.Root.InstanceId) == (int)ModuleEnum.InformationOrLSystemModule)
            {
                return true;
            }
            return IsActionEditable();
        }

        /// <summary>
        /// Referenced Method UBAs
        /// </summary>
        /// <returns>true if is referenced, false if not referenced</returns>
        private bool IsReferenced()
        {
            // This needs a parent, and an action created without one throws here.
            for (int i = 0; i < _parent.Count; i++)
            {
                Int32[] referencedActions = _parent[i].ReferencedActions;
                // Any action in the parent that lists this Id blocks changes, including this
                // action listing itself.
                if (referencedActions != null && referencedActions.Contains(Id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// IsEditable Method UBAs
        /// </summary>
        /// <returns>true if is editable, false if not editable</returns>
        private bool IsActionEditable()
        {
            // With no store object the action is treated as editable.
            if (_noahUnboundActionReference == null)
            {
                // Because we don't have an UBA yet (only parent reference)
                return true;
            }

            // First of all, the module has to be the same to get the right to delete an action
            if (_moduleId != GetCombinedModuleId(NoahManager.CurrentUserManufacModulIds))
            {
                return false;
            }

            // If the action is referenced we can't delete it
            if (IsReferenced())
            {
                return false;
            }

            // The hidden flag is passed only when the data type needs a hidden check; otherwise
            // null is passed.
            return NoahObject.UnboundActionStandardVersionIsCurrentOrIgnored(_actionGroup, NoahManager.DataModuleUnboundActionGuard.HasToCheckHidden(_dataType.Code, _dataType.FormatExt, _dataType.Format) ? _hidden : (bool?)null);
        }

        /// <summary>
        /// SetPublicData Method UBAs
        /// </summary>
        /// <param name="data">Dataset which is to be written</param>
        public void SetPublicData(byte[] data)
        {
            // Like SetPrivateData, this rewrites all fields to the store and gives the action a
            // new Id.
            Update(this._description, this._deviceType, this._moduleId, data, this._privateData, this._referencedActions, this._dataType.Code, null, null, this._hidden, this._actionGroup);
        }

        /// <summary>
        /// Everytime an UnboundAction is changed a new Id is assigned to it.
        /// </summary>
        public int Id
        {
            get;
            internal set;
        }

        /// <summary>
        /// ReferencedActions Method UBAs
        /// </summary>
        public Int32[] ReferencedActions
        {
            get { return _referencedActions; }
            set { _referencedActions = value; }
        }

        /// <summary>
        /// UserInitials Method UBAs
        /// </summary>
        public String UserInitials
        {
            get { return _userInitials; }
            internal set { _userInitials = value; }
        }

        /// <summary>
        /// IsArchived Method UBAs
        /// </summary>
        public bool IsArchived
        {
            get { return _isArchived; }
        }

        /// <summary>
        /// Invalidate a specific cached noah objects property.
        /// </summary>
        /// <param name="propertyName">The property name. e.g. "Name" (without "Get")</param>
        internal void InvalidateCashedProperty(string propertyName)
        {
            // Setting false instead of removing the key keeps a record that the property was
            // cached once.
            _propertyCached[propertyName] = false;
        }

        /// <summary>
        /// Invalidate all cached noah objects properties
        /// </summary>
        internal void InvalidateAllCashedProperties()
        {
            _propertyCached.Clear();
        }

        /// <summary>
        /// Compares UBAs by archived state and action group
        /// </summary>
        /// <param name="other"></param>
        public int CompareTo(UnboundAction other)
        {
            // Items that are not archived sort before archived ones.
            if (!IsArchived && other.IsArchived)
            {
                return -1;
            }

            if (!other.IsArchived && IsArchived)
            {
                return 1;
            }

            if (_actionGroup == other._actionGroup)
            {
                return 0;
            }

            // Newer action groups sort first, so within each archived state the order is
            // descending.
            return (_actionGroup < other._actionGroup) ? 1 : -1;
        }
        #endregion
    }
}
