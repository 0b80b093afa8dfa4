using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// UnBoundActions class describing functionality and properties of a UnBoundActions object
    /// </summary>
    public sealed class UnboundActions : NoahSortedObjectCollection<UnboundAction>
    {
        /// <summary>
        /// Logger #LOG#
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #region Private Members
        private readonly String _ens;
        private readonly String _lns;
        #endregion

        #region Public Members
        /// <summary>
        /// Constructor: Create new UnBoundActions class
        /// </summary>
        public UnboundActions()
            : base(NoahObjectType.UnboundActions)
        {
        }

        /// <summary>
        /// Create new UnBoundActions class from passed UnBoundActions class
        /// </summary>
        /// <param name="clone">UnBoundActions class to clone</param>
        internal UnboundActions(UnboundActions clone)
            : base(NoahObjectType.UnboundActions)
        {
            // Only the item references are copied; the copy shares its action objects with the
            // source.
            items.AddRange(clone.items);
        }

        /// <summary>
        /// Returns the element at the given index from the
        /// un bound list.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UnboundAction this[int index]
        {
            get
            {
                return items[index];
            }
        }

        /// <summary>
        /// Check mandatory properties
        /// </summary>
        /// <param name="item">UnBoundAction item to check</param>
        private static void CheckMandatoryProperties(UnboundAction item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            // An empty description is rejected as well as a null one.
            if (String.IsNullOrEmpty(item.Description))
                throw new ArgumentNullException("item", "Unbound Action must have the property 'Description'.");
        }

        /// <summary>
        /// Add specified item to the end of the collection
        /// </summary>
        /// <param name="item">UnBoundAction item to add</param>
        public void Add(UnboundAction item)
        {
            log.Debug("Add");

            CheckMandatoryProperties(item);

            if (API.NoahManager.CurrentSession != null)
            {
                // This line uses the item's store object, so an action built without one throws
                // here; the store also gives it its Id.
                item._noahUnboundActionReference.Update(Global.Root.InstanceId, item.Description, item.DeviceType, item.ModuleId, item.GetPublicData(), item.GetPrivateData(), item.ReferencedActions, item.DataType.Code, null, null, false, null);

                // The action is logged before it joins the collection.
                LogAction(item, (int)PublicActionHistoryCallerTypeEnum.UnboundActionsAdd);

                InternalAdd(item);
            }
            else
            {
                throw new InvalidOperationException("Operation requires active module instance to be performed!");
            }
        }

        /// <summary>
        /// Add specified item to the end of the collection
        /// </summary>
        /// <param name="item">UnBoundAction item to add</param>
        internal void InternalAdd(UnboundAction item)
        {
            log.Debug("InternalAdd");

            // Setting the parent first lets the reference checks of the item scan this collection.
            if (item.Parent != this)
            {
                item.Parent = this;
            }

            items.Add(item);

            NoahObject.AddToContextIfItsNotOrIs(item);

            OnPropertyChanged("Count");
        }

        /// <summary>
        /// Get all items which are referenced (or higher) to/by the passed item
        /// </summary>
        /// <param name="sourceUnboundAction"></param>
        /// <returns></returns>
        private UnboundActions GetReferencedUnboundActions(UnboundAction sourceUnboundAction)
        {
            var references = GetReferences(sourceUnboundAction, exitOnFirstItem: false);
            var referencedUnboundActions = new UnboundActions();
            referencedUnboundActions.items.AddRange(references);
            return referencedUnboundActions;
        }

        /// <summary>
        /// Get all items which are referenced (or higher) to/by the passed item.
        /// This function is called recursively and should not be called itself.
        /// </summary>
        /// <param name="sourceUnboundAction"></param>
        /// <param name="exitOnFirstItem">Terminate the search recursively as soon as the first item
        /// has been found (used from IsReferenced)</param>
        /// <returns></returns>
        private List<UnboundAction> GetReferences(UnboundAction sourceUnboundAction, bool exitOnFirstItem)
        {
            var referencedUnboundActions = new List<UnboundAction>();

            foreach (UnboundAction item in items)
            {
                bool isReferenceOrHigher;
                if (item.ReferencedActions == null)
                {
                    isReferenceOrHigher = false;
                }
                else
                {
                    // Each call goes through every item again for any item that has references, so
                    // time grows quickly with the number of referenced items.
                    var allreferences = new List<int>() { item.Id }
                        .Concat(GetReferences(item, false).Select(unboundactions => unboundactions.Id)).ToArray();
                    // This throws if the source action has no reference list.
                    isReferenceOrHigher = sourceUnboundAction.ReferencedActions.Any(id => allreferences.Contains(id));
                }

                if (isReferenceOrHigher || sourceUnboundAction.ReferencedActions.Contains(item.Id))
                {
                    referencedUnboundActions.Add(item);

                    if (exitOnFirstItem)
                    {
                        break;
                    }
                }
            }

            return referencedUnboundActions;
        }

        /// <summary>
        /// Removes an item from the array list at the passed array list index
        /// </summary>
        /// <param name="index">the array list index</param>
        public void RemoveAt(int index)
        {
            // Negative indexes are not checked here; they fail in the indexer instead.
            if (index > this.Count - 1)
                throw new ArgumentOutOfRangeException("index");

            this.Remove(this[index].Id);
        }

        /// <summary>
        /// Remove item with specified UBA Id from the collection
        /// </summary>
        /// <param name="actionId">ID of the UnBoundAction item to remove</param>
        public void Remove(Int32 actionId)
        {
            log.Debug("Remove");

            if (API.NoahManager.CurrentSession != null)
            {
                var noaObj = API.NoahManager.CurrentSession.GetNoahObject(NoahObjectType.UnBoundAction, actionId);

                if (noaObj == null)
                {
                    var exception = new InvalidDataException("UBA does not exist.");
                    exception.Data["SanityCheckFailed"] = true;

                    log.Fatal("DI - FATAL - UBA Status - " + "Remove - " + "Action " + actionId + " does not exist.", exception);

                    throw exception;
                }

                var unboundAction = noaObj as UnboundAction;
                if (unboundAction == null)
                {
                    var exception = new InvalidCastException("Specified action is not an unbound action.");
                    exception.Data["SanityCheckFailed"] = true;

                    log.Fatal("DI - FATAL - UBA Status - " + "Remove - " + "Action " + actionId + " is not an unbound action.", exception);

                    throw exception;
                }

                // Ownership is checked before references, so a module that may not remove the
                // action gets the access error even if the action is also referenced.
                if (unboundAction.CanModuleRemoveAction() == false)
                {
                    throw new AccessViolationException("Access denied. Action can´t be removed.");
                }

                // Any action still referencing this one blocks removal, so references have to be
                // removed first.
                List<UnboundAction> references = new UnboundActionsReferenceFinder().FindReferences(items, unboundAction, true);

                if (references.Count > 0)
                {
                    throw new AccessViolationException("Access denied. Action can´t be removed while referenced.");
                }

                InternalRemove(unboundAction);
            }
            else
            {
                throw new InvalidOperationException("Operation requires active module instance to be performed!");
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from this NoahObject.
        /// </summary>
        /// <param name="item">item to remove</param>
        internal bool InternalRemove(UnboundAction item)
        {
            log.Debug("InternalRemove");

            // The stored record is deleted before the local list and references are updated, so a
            // failure after this leaves the record deleted while the collection is unchanged.
            Global.Root.NoahClientInstance.PurgeUnBoundAction(Global.Root.InstanceId, item.Id, item.DataType.Code);

            items.Remove(item);

            if (API.NoahManager.CurrentUnboundActionManager != null)
            {
                // Other actions that point to the removed Id are pointed at a replacement or have
                // the reference removed; this step cannot be undone.
                API.NoahManager.CurrentUnboundActionManager.UpdateAllUnboundActionReferences(item.Id); /* no undo for references now */
            }
            else
            {
                // At this point the record is already deleted and the item already taken out of
                // the list.
                throw new InvalidOperationException("Operation requires active module instance to be performed!");
            }

            // If AddOnDevice is online, call the function to update the timestamp
            Conduit.GetInstance().WriteAddOndeviceConfigurationChanges();

            OnPropertyChanged("Count");

            return true;
        }
        #endregion
    }
}
