/*
 * Wraps one Noah action (IAction) and keeps each property read from the Noah API in a private
 * field, with _propertyCached recording by name which fields already hold a fetched value. Getters
 * fetch lazily on first read, and RetriveProperties fills every uncached field in one pass.
 * Update, the Set... methods and the ReferencedActions setter write through to the Noah reference
 * unless the action is archived or has none, then refresh the fields. Noah events reaching
 * IChain.HandleRequest drop most of the cache so later reads go back to Noah. Actions built for an
 * Actions collection share its lock and order by Noah ID, and conversion and validation use
 * converters of the modules in Parent.Parent.Handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Privevex.Noah.ClientIF;
using System.Collections.ObjectModel;
using log4net;

namespace Privevex.Noah.Modules
{
    public sealed partial class Action : NoahObjectBase, IChain, IComparable<Action>
    {
        /// <summary>
        /// Lock taken by the internal Update; constructors that receive an Actions replace it with
        /// that collection's ActionsLock, so updates to any action of one collection are serialized
        /// on one object.
        /// </summary>
        private object ActionLock;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private bool preventInternalUpdates;

        private bool _isArchived = false;
        private DateTime _actionGroup;
        private DateTime _createDate;
        private DateTime _lastModifiedDate;
        private string _description;
        private short _deviceType;
        private bool _hidden;
        private int _moduleId;
        private DataType _dataType;
        private Module _module;
        private Actions _parent;
        private byte[] _privateData;
        private byte[] _publicData;
        private int[] _referencedActions;
        private string  _userInitials;

	    /// <summary>
	    /// Live Noah object behind this wrapper; it stays null for actions built with the public or
	    /// the Actions-only constructor, and the write-through paths check for null before using
	    /// it.
	    /// </summary>
	    private readonly IAction _noahActionReference;

        /// <summary>
        /// Keys are property names such as "Description" or "ReferencedActions"; each getter adds
        /// its key when it fetches from Noah and afterwards returns the field, and removing a key
        /// makes the next read fetch again.
        /// </summary>
        private readonly Dictionary<string, bool> _propertyCached;

        /// <summary>
        /// Builds an action that is not stored in Noah: it has no Noah reference and a lock of its
        /// own.
        /// </summary>
        public Action() : base()
        {
            ActionLock = new object();
            // A new action belongs to the connected module and to a session not stored yet.
            _moduleId = Global.Root.ModuleId;
            _parent = new Actions(new Session((Sessions)null));
        }

        /// <summary>
        /// Joins an existing collection without a Noah reference; assigning through the Parent
        /// setter raises a "Parent" change.
        /// </summary>
        internal Action(Actions parent)
        {
            ActionLock = new object();
            ActionLock = parent.ActionsLock;
            this.Parent = parent;
        }

        /// <summary>
        /// Wraps a fetched Noah action; archived versions are flagged at once so the write-through
        /// paths leave them alone.
        /// </summary>
        internal Action(IAction action, Actions parent)
        {
            ActionLock = new object();
            ActionLock = parent.ActionsLock;
            Parent = parent;

            if (action is NoahArchivedAction)
            {
                _isArchived = true;
            }

            _noahActionReference = action;
            // The class's own Id hides NoahObjectBase.Id, so both are set: collection code working
            // on T : NoahObjectBase sees only the base Id when finding, replacing or removing by
            // Id.
            Id = base.Id = action.ID(Global.Root.InstanceId);
            preventInternalUpdates = true;
            // create cache for properties to prevent from reading them live from Noah API.
            _propertyCached = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Clone constructor
        /// </summary>
        internal Action(Action clone) : this(clone.NoahActionReference, clone.Parent)
        {
        }

        /// <summary>
        /// Fetches every property in one pass. Each value is read into a local first, then copied
        /// into its field only where the key is not yet cached, so fields already holding a value
        /// keep it. ReferencedActions differs: it is read straight from the Noah reference and
        /// replaces the field whenever the cached array differs in content, using the indexer so an
        /// existing key is not added twice.
        /// </summary>
        private void RetriveProperties()
        {
            if (NoahActionReference == null) return;

            // save copy of live data because it is useless to query it two times (once for IsPropertyCached and again for Get...)
            string description = Description;
            short deviceType = DeviceType;
            int moduleId = ModuleId;
            byte[] publicData = GetPublicData();
            byte[] privateData = GetPrivateData();
            short dataTypeCode = DataType.Code;
            short dataFormatStd = DataType.Format;
            short dataFormatExt = DataType.FormatExt;
            bool isHidden = Hidden;
            DateTime actionGroup = ActionGroup;
            int[] referencedActions = NoahActionReference.ReferencedActionIDs(Global.Root.InstanceId);


            if (!IsPropertyCached("Description"))
            {
                _propertyCached.Add("Description", true);
                _description = description;
            }
            if (!IsPropertyCached("DeviceType"))
            {
                _propertyCached.Add("DeviceType", true);
                _deviceType = deviceType;
            }
            if (!IsPropertyCached("ModuleId"))
            {
                _propertyCached.Add("ModuleId", true);
                _moduleId = moduleId;
            }
            if (!IsPropertyCached("PublicData"))
            {
                _propertyCached.Add("PublicData", true);
                _publicData = publicData;
            }
            if (!IsPropertyCached("PrivateData"))
            {
                _propertyCached.Add("PrivateData", true);
                _privateData = privateData;
            }
            if (!IsPropertyCached("DataType"))
            {
                _propertyCached.Add("DataType", true);
                _dataType = new DataType(dataTypeCode, dataFormatStd, dataFormatExt);
                _dataType.PropertyChanged += OnObjectPropertyChanged;
            }
            if (!IsPropertyCached("Hidden"))
            {
                _propertyCached.Add("Hidden", true);
                _hidden = isHidden;
            }
            if (!IsPropertyCached("ActionGroup"))
            {
                _propertyCached.Add("ActionGroup", true);
                _actionGroup = actionGroup;
            }

            if (!IsPropertyCached("ReferencedActions") || HasDifferentContent(_referencedActions, referencedActions))
            {
                _propertyCached["ReferencedActions"] = true;
                _referencedActions = referencedActions;
            }

            // An archived version of an action marks this wrapper as archived from then on.
            if (NoahActionReference is NoahArchivedAction)
            {
                // _isArchived is only ever set to true in this class, so from here on Update,
                // SetPublicData, SetPrivateData and the ReferencedActions setter stop writing to
                // Noah.
                _isArchived = true;
            }
        }

        /// <summary>
        /// returns true if the arrays differ and false if both are the same
        /// </summary>
        private static bool HasDifferentContent<T>(T[] array1, T[] array2)
        {
            // Null and null count as equal, null and an array as different; otherwise order
            // matters, so {1,2} against {2,1} has equal length but fails SequenceEqual and gives
            // true.
            if (array1 == null && array2 == null) return false;
            if (array1 == null || array2 == null) return true;
            if (array1.Length != array2.Length) return true;

            return !array1.SequenceEqual(array2);
        }

        /// <summary>
        /// Copies another action's values onto this one through the internal Update, reading each
        /// of them through item's own cached getters.
        /// </summary>
        public void Update(Action item)
        {
            Update(item.Description, item.DeviceType, item.ModuleId, item.GetPublicData(),
                item.GetPrivateData(), item.ReferencedActions, item.DataType.Code, item.DataType.Format,
                item.DataType.FormatExt, item.Hidden, item.ActionGroup);
        }


        /// <summary>
        /// Shortcut for retrieving the count of previous versions.
        /// If the action is not an archived action and it doesn't have any previous version, then 0 is returned.
        /// </summary>
        public int GetArchivedActionsCount()
        {
            return Global.Root.NoahClientInstance.GetArchivedActionsCount(Global.Root.InstanceId, Id, false);
        }

        /// <summary>
        /// Returns oldest first
        /// </summary>
        public ReadOnlyCollection<Action> GetArchivedActions()
        {
            var archivedActions = new List<Action>();
            foreach (IAction archive in Global.Root.NoahClientInstance.GetArchivedActions(Global.Root.InstanceId, Id))
            {
                // Each archived version becomes an Action in this action's collection; the
                // constructor flags it archived, so Update and the Set... methods keep its changes
                // in memory.
                Action aNoahAction = new Action(archive, Parent);

                // Clearing the fresh cache means every property of the version is read from its
                // own archived Noah object on first access.
                aNoahAction.InvalidateAllCashedProperties();
                archivedActions.Add(aNoahAction);
            }
            return new ReadOnlyCollection<Action>(archivedActions);
        }

        /// <summary>
        /// A null argument means unchanged. The full set goes to the Noah reference, or only a log
        /// line is written when archived, then each non-null value replaces its cached field.
        /// refactionIds is only sent to Noah; the cached _referencedActions field is left as it
        /// was.
        /// </summary>
        internal void Update(string description, Nullable<short> deviceType, Nullable<int> moduleId,
            byte[] publicData, byte[] privateData, int[] refactionIds, Nullable<short> dataTypeCode, Nullable<short> dataFormatStd,
            Nullable<short> dataFormatExt, Nullable<bool> hidden, Nullable<DateTime> actionGroup)
        {
            // Holding the shared lock keeps the Noah write and the field updates of one call from
            // interleaving with another Update on the same collection.
            lock (ActionLock)
            {
                preventInternalUpdates = true;

                preventInternalUpdates = false;

                // save updated noah action object
                if (_isArchived)
                    Actions.log.Info("Cached action not updated because it does archives the state of an action.");
                else
                    NoahActionReference.Update(Global.Root.InstanceId, description, deviceType, moduleId, publicData, privateData, refactionIds,
                        dataTypeCode, dataFormatStd, dataFormatExt, hidden, actionGroup);

                // update cashed properties
                if (description != null)
                    _description = description;
                if (moduleId != null)
                    _moduleId = moduleId.Value;
                if (deviceType != null)
                    _deviceType = deviceType.Value;
                if (publicData != null)
                    _publicData = publicData;
                if (privateData != null)
                    _privateData = privateData;
                if (hidden != null)
                    _hidden = hidden.Value;
                if (actionGroup != null)
                    _actionGroup = actionGroup.Value;
                // A code or format left null keeps the current one.
                if (dataTypeCode != null || dataFormatExt != null || dataFormatStd != null)
                {
                    // don't like it : could overwrite other properties which are not aviable but should. But also don't
                    // want to reload the entire object because of performance reasons.
                    _dataType = new DataType(dataTypeCode ?? DataType.Code, dataFormatStd ?? DataType.Format, dataFormatExt ?? DataType.FormatExt);
                    // The rebuilt DataType gets the change handler again, as in RetriveProperties
                    // and the getter. Example: with cached type (Code 5, Format 2, FormatExt 0), a
                    // call passing only dataFormatStd = 3 yields DataType(5, 3, 0).
                    _dataType.PropertyChanged += OnObjectPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Set from the Noah ID at construction; it hides the base Id, which the constructor sets
        /// to the same value.
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Copy selected action as clone.
        /// Copies also referenced actions.
        /// Archives (ActionGroup) are not copied.
        /// </summary>
        /// <returns>A deep copy of selected action</returns>
        public Action Copy()
        {
            // this copies internally as NOAH API does and additionally
            // it deep copies all referenced actions!!
            var newAction = Parent.NoahActionsReference.Copy(NoahActionReference);
            // The copy is wrapped with this action's collection as parent; this method does not
            // add it to that collection.
            return new Action(newAction, Parent);
        }

        /// <summary>
        /// Registers every converter of every module in Parent.Parent.Handlers, then lets Noah
        /// convert the wrapped action to convertToFormat; the result comes back as a new wrapper
        /// with the same parent.
        /// </summary>
        public Action ConvertData(short convertToFormat)
        {
            var noahDataConvert = new NoahDataConvert();
            foreach (Module module in Parent.Parent.Handlers)
            {
                foreach (ActionConverter aCon in module.ActionConverters)
                {
                    noahDataConvert.RegisterConverter(aCon);
                }
            }

            var res = noahDataConvert.Convert(NoahActionReference, convertToFormat, false, false);
            return new Action(res, Parent);
        }

        public void ValidateData()
        {
            bool isValid = false;
            foreach (Module module in Parent.Parent.Handlers)
            {
                foreach (ActionConverter aCon in module.ActionConverters)
                {
                    // A converter qualifies only when its data type and source format match this
                    // action's and it is marked for validation; its target format is not checked.
                    if (DataType.Code == aCon.DataType && DataType.Format == aCon.FromDataFmt &&
                        aCon.ValidateFlag)
                    {
                        var converter = Parent.Parent.NoahDataConvertReference.GetConverter(aCon.CLSID);
                        // The converter is looked up by CLSID in the registry of the parent's
                        // parent. An action without a Noah reference is validated from an
                        // ActionData built on this wrapper.
                        int validateOK = ((INCDataConvert)converter).Validate(NoahActionReference ?? new ActionData(this));
                        // Only a return value of exactly 1 counts as valid, and the first success
                        // ends both loops.
                        if (validateOK == 1)
                        {
                            isValid = true;
                            break;
                        }
                    }
                }
                if (isValid)
                    break;
            }

            // Also thrown when no module offers a matching validating converter at all.
            if (!isValid)
                throw new FormatException("Invalid data!");
        }

        /// <summary>
        /// This setter, like the Description, DeviceType, Hidden and DataType setters, changes only
        /// the field and raises OnChange when the value differs; nothing is written to the Noah
        /// reference there.
        /// </summary>
        public DateTime ActionGroup
        {
            get
            {
                if (!IsPropertyCached("ActionGroup"))
                {
                    _propertyCached.Add("ActionGroup", true);
                    _actionGroup = NoahActionReference.ActionGroup(Global.Root.InstanceId);
                }
                return _actionGroup;
            }
            set
            {
                if (DateTime.Compare(value, _actionGroup) != 0)
                {
                    _actionGroup = value;
                    OnChange("ActionGroup");
                }
            }
        }

        /// <summary>
        /// Plain field with no Noah lookup and no change notification; only internal code can set
        /// it.
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            internal set
            {
                if (DateTime.Compare(value, _createDate) != 0)
                {
                    _createDate = value;
                }
            }
        }

        public DataType DataType
        {
            get
            {
                if (!IsPropertyCached("DataType"))
                {
                    _propertyCached.Add("DataType", true);
                    _dataType = new DataType(NoahActionReference.DataTypeCode(Global.Root.InstanceId), NoahActionReference.DataFmtStd(Global.Root.InstanceId),
                        NoahActionReference.DataFmtExt(Global.Root.InstanceId));
                    _dataType.PropertyChanged += OnObjectPropertyChanged;
                }
                return _dataType;
            }
            set
            {
                // Values equal to the current type and DataType.Undefined are both ignored, so
                // this setter cannot reset the type to undefined.
                if (!Equals(value, _dataType) && !Equals(value, DataType.Undefined))
                {
                    _dataType = value;
                    OnChange("DataType");
                }
            }
        }

        public string Description
        {
            get
            {
                // read the property only once to speed up request.
                if (!IsPropertyCached("Description"))
                {
                    _propertyCached.Add("Description", true);
                    _description = NoahActionReference.Description(Global.Root.InstanceId);
                }

                return _description;
            }
            set
            {
                // Ordinal comparison: a change in letter case alone counts as a change, while null
                // against null does not.
                if (String.CompareOrdinal(value, _description) != 0)
                {
                    _description = value;
                    OnChange("Description");
                }
            }
        }

        public short DeviceType
        {
            get
            {
                if (!IsPropertyCached("DeviceType"))
                {
                    _propertyCached.Add("DeviceType", true);
                    _deviceType = NoahActionReference.DeviceType(Global.Root.InstanceId);
                }

                return _deviceType;
            }
            set
            {
                if (value.CompareTo(_deviceType) != 0)
                {
                    _deviceType = value;
                    OnChange("DeviceType");
                }
            }
        }

        public bool Hidden
        {
            get
            {
                if (!IsPropertyCached("Hidden"))
                {
                    _propertyCached.Add("Hidden", true);
                    _hidden = NoahActionReference.Hidden(Global.Root.InstanceId);
                }

                return _hidden;
            }
            set
            {
                if (value != _hidden)
                {
                    _hidden = value;
                    OnChange("Hidden");
                }
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate;
            }
            internal set
            {
                if (DateTime.Compare(value, _lastModifiedDate) != 0)
                {
                    _lastModifiedDate = value;
                }
            }
        }

        /// <summary>
        /// Plain field with no Noah lookup and no change notification.
        /// </summary>
        public Module Module { get { return _module; } internal set { _module = value; } }

        public int ModuleId
        {
            get
            {
                if (!IsPropertyCached("ModuleId"))
                {
                    _propertyCached.Add("ModuleId", true);
                    _moduleId = NoahActionReference.ModuleID(Global.Root.InstanceId);
                }
                return _moduleId;
            }
            internal set
            {
                if (value != _moduleId)
                {
                    _moduleId = value;
                    OnChange("ModuleId");
                }
            }
        }

        /// <summary>
        /// Compared with Equals before assigning, so setting the same collection again raises no
        /// change.
        /// </summary>
        public Actions Parent
        {
            get
            {
                return _parent;
            }
            internal set
            {
                if (!Equals(value, _parent))
                {
                    _parent = value;
                    OnChange("Parent");
                }
            }
        }

        public byte[] GetPrivateData()
        {
            if (!IsPropertyCached("PrivateData"))
            {
                _propertyCached.Add("PrivateData", true);
                _privateData = NoahActionReference.PrivateData(Global.Root.InstanceId);
            }
            return _privateData;
        }

        /// <summary>
        /// The field and the change event are updated even when the Noah write is skipped, so
        /// archived or unsaved actions hold the new bytes only in memory.
        /// </summary>
        public void SetPrivateData(byte[] data)
        {
            // assigning a new reference makes it possible to track using IsPropertyCached
            // and also reduce total memory usage
            if (!_isArchived && NoahActionReference != null) // don't update if archived or not stored
                NoahActionReference.PutPrivateData(Global.Root.InstanceId, data);
            _privateData = data;
            OnChange("PrivateData");
        }

        public byte[] GetPublicData()
        {
            if (!IsPropertyCached("PublicData"))
            {
                _propertyCached.Add("PublicData", true);
                _publicData = NoahActionReference.PublicData(Global.Root.InstanceId);
            }
            return _publicData;
        }

        /// <summary>
        /// Packs the manufacturer id into the upper 16 bits and the module id into the lower:
        /// manufacturer 2 and module 3 give 2 * 65536 + 3 = 131075.
        /// </summary>
        private static int GetCombinedModuleId(IManufacModulIds manufacturerModuleIds)
        {
            return manufacturerModuleIds.ManufactureID(Global.Root.InstanceId) * 65536 + manufacturerModuleIds.ManufactureModuleID(Global.Root.InstanceId);
        }

        /// <summary>
        /// Splits the connected module's combined id into its two parts, has the Noah client create
        /// the pair, recombines it and allows removal only when the result equals this action's
        /// ModuleId. Example: Global.Root.ModuleId 131075 splits into (2, 3) and recombines to
        /// 131075.
        /// </summary>
        internal bool CanModuleRemoveAction()
        {
            var manufacModulIds = Global.Root.NoahClientInstance.IManufacModulIdsCreate(Global.Root.InstanceId, (short)(Global.Root.ModuleId / 65536), (short)(Global.Root.ModuleId % 65536));
            if (GetCombinedModuleId(manufacModulIds) == ModuleId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Editable by its module only when not archived, DeviceType is 0 and no other action in
        /// the collection references it; DeviceType is read through its cached getter.
        /// </summary>
        private bool CanModuleEditAction()
        {
            // is a action is editable when it is not an archive and if it is not referenced by another action
            // it can be edited by module itself
            if ((!_isArchived && DeviceType == 0) && !IsReferenced())
                return true;
            return false;
        }

        /// <summary>
        /// Scans the actions of Parent for any whose ReferencedActions contains this Id; reading
        /// those arrays may fetch them from Noah the first time.
        /// </summary>
        private bool IsReferenced()
        {
            int actionId = Id;
            var otherActionReferencesActualeIds = Parent.Where((mAction) => mAction.
                ReferencedActions != null && mAction.ReferencedActions.Contains(actionId));
            if (otherActionReferencesActualeIds.Any())
                return true;

            return false;
        }

        /// <summary>
        /// Null gives false and an empty array true; {4, 7} passes while {4, 7, 4} fails because 4
        /// occurs twice.
        /// </summary>
        private static bool ValidateReferencedActionsForNewAction(int[] referencedActionIds)
        {
            // checks that no action id is referenced more than once.
            return referencedActionIds != null && referencedActionIds.GroupBy((i) => i).All(g => g.Count() == 1);
        }

        /// <summary>
        /// Returns true only when the array is non-null and contains this action's own Id.
        /// </summary>
        private bool ValidateReferencedActionIds(int[] referencedActionIds)
        {
            // should check if this action is referenced already by another action.
            // If so, this is no valid operation.
            return referencedActionIds != null && referencedActionIds.Where(Id.Equals).Any();
        }

        /// <summary>
        /// True only for DeviceType 4.
        /// </summary>
        private bool IsActionEditable()
        {
            if (DeviceType == 4)
                return true;
            return false;
        }

        public void SetPublicData(byte[] data)
        {
            // assigning a new reference makes it possible to track using IsPropertyCached
            // and also reduce total memory usage
            if (!_isArchived && NoahActionReference != null) // don't update if archived or not stored
                NoahActionReference.PutPublicData(Global.Root.InstanceId, data);
            _publicData = data;
            OnChange("PublicData");
        }

        public int[] ReferencedActions
        {
            get
            {
                if (!IsPropertyCached("ReferencedActions"))
                {
                    _propertyCached.Add("ReferencedActions", true);
                    _referencedActions = NoahActionReference.ReferencedActionIDs(Global.Root.InstanceId);
                }
                return _referencedActions;
            }
            set
            {
                // Unlike the plain setters this one writes through to Noah, and it raises a change
                // even when the new array equals the old.
                if (!_isArchived && NoahActionReference != null) // don't update if archived or not stored
                    NoahActionReference.ReferencedActionIDs(Global.Root.InstanceId, value);
                _referencedActions = value;
                OnChange("ReferencedActions");
            }
        }

        public string UserInitials
        {
            get
            {
                return _userInitials;
            }
            internal set
            {
                // Null values are ignored, so initials can be replaced but not cleared.
                if (value != null && !value.Equals(_userInitials))
                {
                    _userInitials = value;
                    OnChange("UserInitials");
                }
            }
        }

        internal IAction NoahActionReference { get { return _noahActionReference; } }

        /// <summary>
        /// Invalidate a cashed property so that it will be retrieved again when reading the property
        /// </summary>
        /// <param name="propertyName">Name of property. Use nameof(property).</param>
        internal void InvalidateCashedProperty(string propertyName)
        {
            // Only the named entry goes, so the next read of that property fetches it from Noah
            // and caches it again; the name must be the exact key the getter uses, such as
            // "PublicData" or "ReferencedActions".
            if (_propertyCached.ContainsKey(propertyName))
                _propertyCached.Remove(propertyName);
        }

        /// <summary>
        /// Invalidate all cashed properties.
        /// Use this if action changed but won't use setters and won't be persistent.
        /// </summary>
        internal void InvalidateAllCashedProperties()
        {
            _propertyCached.Clear();
        }

        /// <summary>
        /// After a Noah data or actions-changed event the cache is emptied, then DataType,
        /// Description, PrivateData and PublicData are marked cached again so they keep their
        /// current field values. DeviceType, ModuleId, Hidden, ActionGroup and ReferencedActions
        /// are fetched anew on next read. Other events leave the cache untouched.
        /// </summary>
        bool IChain.HandleRequest(INCEventArgs args)
        {
            // Live updates of actions are handled by the NoahDataClient and need to be invalidated
            if (args is NoahDataEventArgs || args is ActionsChangedEventArgs)
            {
                InvalidateAllCashedProperties();
                // if datatype, description in noah object needs to be accessed later. This invalidates noah object.
                _propertyCached.Add("DataType", true);
                _propertyCached.Add("Description", true);
                // we don't want to access the private and public data now!
                _propertyCached.Add("PrivateData", true);
                _propertyCached.Add("PublicData", true);
            }
            // Always reports handled.
            return true;
        }

        /// <summary>
        /// Orders by the Noah ID read live from both references rather than by Id, so both actions
        /// need a Noah reference; the sorted collections insert and sort by this order.
        /// </summary>
        public int CompareTo(Action other)
        {
            return NoahActionReference.ID(Global.Root.InstanceId).CompareTo(other.NoahActionReference.ID(Global.Root.InstanceId));
        }
    }
}
