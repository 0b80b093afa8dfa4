/*
 * Holds the cached UnboundActions collection loaded from the conduit and repairs reference lists
 * after an action is removed. UpdateUnboundActionsInstance rebuilds the collection and points each
 * item's Parent at it. UpdateAllUnboundActionReferences scans that collection for actions that
 * list the removed ID and rewrites their lists on the host objects, swapping in a same-description
 * replacement if one exists. Until UpdateUnboundActionsInstance has run, the property gives an
 * empty collection and reference updates do nothing.
 */
using System.Linq;
using System.Collections.Generic;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// UnBoundActionManager class describing functionality and properties of a UnBoundActionManager object
    /// </summary>
    internal class UnboundActionManager : IChain
    {
        /// <summary>
        /// Logger #LOG#
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #region Private members
        private UnboundActions _unboundActions = null;
        #endregion

        #region Public members

        /// <summary>
        /// Constructor: Create new UnboundActionManager object
        /// </summary>
        public UnboundActionManager()
        {
        }

        /// <summary>
        /// Return all stored UnboundActions
        /// </summary>
        public UnboundActions UnboundActions
        {
            get
            {
                if (_unboundActions == null)
                {
                    // Each read before loading yields a new empty collection, so anything added to
                    // it is not kept in _unboundActions.
                    return new UnboundActions();
                }

                return _unboundActions;
            }
        }

        /// <summary>
        /// Called when an UBA is removed to update all referenced actions, with parameter that references the removed Action item.
        /// </summary>
        /// <param name="removedUnboundActionId"></param>
        public void UpdateAllUnboundActionReferences(int removedUnboundActionId)
        {
            // An ID of zero or an unloaded collection means there is nothing to rewrite.
            if (_unboundActions == null || removedUnboundActionId == 0)
            {
                return;
            }

            var referencedActions = new List<IUnBoundAction>();
            var removedUnboundAction = API.NoahManager.CurrentSession.GetUnboundAction(removedUnboundActionId);

            // Replacement candidate: the first other action whose trimmed description equals the
            // removed one's; 0 means none was found. Example: removed ID 7 is described "Fit " and
            // action 12 "Fit", so 12 becomes the replacement.
            int addedUnboundActionId = 0;
            for (int i = 0; i < _unboundActions.Count; i++)
            {
                UnboundAction unboundAction = _unboundActions[i];
                // Items without a host object are skipped, both as referrers and as replacement
                // candidates.
                IUnBoundAction noahObject = unboundAction._noahUnboundActionReference;
                if (noahObject == null)
                {
                    continue;
                }

                if (unboundAction.ReferencedActions != null && unboundAction.ReferencedActions.Contains(removedUnboundActionId))
                {
                    referencedActions.Add(noahObject);
                }

                if (addedUnboundActionId == 0 && removedUnboundAction != null && noahObject.ID(Global.Root.InstanceId) != removedUnboundActionId &&
                        noahObject.Description(Global.Root.InstanceId).Trim() == removedUnboundAction.Description.Trim())
                {
                    addedUnboundActionId = noahObject.ID(Global.Root.InstanceId);
                }
            }

            foreach (IUnBoundAction referencedAction in referencedActions)
            {
                // The list is read from and written back to the host object, not the wrapper's
                // cached ReferencedActions. Example: refs {3,7,9}, removed 7, replacement 12 gives
                // {3,9,12}.
                int[] refs = referencedAction.ReferencedActionIDs(Global.Root.InstanceId).Where(id => id != removedUnboundActionId).ToArray();

                if (addedUnboundActionId > 0)
                {
                    refs = refs.Concat(new[] { addedUnboundActionId }).ToArray();
                }
                referencedAction.ReferencedActionIDs(Global.Root.InstanceId, refs);
            }
        }

        /// <summary>
        /// UBAs Manager update unbounded actions instance
        /// </summary>
        public void UpdateUnboundActionsInstance()
        {
            // Parent must point at this collection because UnboundAction.IsReferenced scans its
            // Parent to decide editability.
            _unboundActions = new UnboundActions(Conduit.GetInstance().GetUnBoundActions().Unwrap());
            foreach (UnboundAction unboundAction in _unboundActions)
                unboundAction.Parent = _unboundActions;
        }
        #endregion

        #region IChain
        /// <summary>
        /// HandleRequest method UBAs Manager
        /// </summary>
        /// <param name="args"></param>
        /// <returns>return false</returns>
        bool IChain.HandleRequest(INCEventArgs args)
        {
            if (args.EventType != NCEventType.UnBoundActionAdded)
                return false;
            return false;
        }
        #endregion
    }
}
