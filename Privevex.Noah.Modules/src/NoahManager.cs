using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    internal enum NoahObjectType
    {
        UnBoundAction,
        UnboundActions
    }

    /// <summary>
    /// The host's own modules, as compared by UnboundAction: InformationOrLSystemModule is a
    /// manufacturer module id, the others bound ranges of combined ids (manufacturer * 32 + module).
    /// The values are chosen so that module id 0, which no manufacturer's module has, is the
    /// information module, and the two ranges hold manufacturers 0 and 1, the host's own.
    /// </summary>
    internal enum ModuleEnum
    {
        InformationOrLSystemModule = 0,
        RepairOrderingModule = 0,
        ServicePlanningOrDelivery = 32,
        PartsIdentification = 32,
        LateralMasterForParts = 64
    }

    internal enum PublicActionHistoryCallerTypeEnum
    {
        UnboundActionsAdd
    }

    /// <summary>
    /// The unbound-action side of the module's connection.
    /// </summary>
    internal static class API
    {
        private static readonly NoahManager _noahManager = new NoahManager();

        internal static NoahManager NoahManager { get { return _noahManager; } }
    }

    /// <summary>
    /// The connected module's view of the current patient's unbound actions, through the root's
    /// connection.
    /// </summary>
    internal class NoahManager
    {
        private UnboundActionManager _unboundActionManager;
        private int _instanceId;

        /// <summary>
        /// The unbound actions this module has seen, by id, so that one removed from the host can
        /// still be read.
        /// </summary>
        internal readonly Dictionary<int, UnboundAction> Context = new Dictionary<int, UnboundAction>();

        internal static IManufacModulIds CurrentUserManufacModulIds
        {
            get { return Global.Root.NoahClientInstance.IManufacModulIdsCreate(Global.Root.InstanceId, (short)(Global.Root.ModuleId / 65536), (short)(Global.Root.ModuleId % 65536)); }
        }

        internal static UnboundActionGuard DataModuleUnboundActionGuard { get; } = new UnboundActionGuard();

        internal NoahSession CurrentSession
        {
            get { return Global.Root.Initialized ? new NoahSession() : null; }
        }

        internal UnboundActionManager CurrentUnboundActionManager
        {
            get
            {
                if (!Global.Root.Initialized)
                    return null;
                if (_unboundActionManager == null || _instanceId != Global.Root.InstanceId)
                {
                    Context.Clear();
                    _instanceId = Global.Root.InstanceId;
                    _unboundActionManager = new UnboundActionManager();
                    _unboundActionManager.UpdateUnboundActionsInstance();
                }
                return _unboundActionManager;
            }
        }
    }

    /// <summary>
    /// Which unbound actions the generic data module handles only when they are not hidden.
    /// </summary>
    internal class UnboundActionGuard
    {
        /// <summary>
        /// The generic data module shows every data type, and never a hidden action.
        /// </summary>
        internal bool HasToCheckHidden(short typeCode, short formatExt, short formatStd)
        {
            return true;
        }
    }

    /// <summary>
    /// The current patient's objects on the host.
    /// </summary>
    internal class NoahSession
    {
        internal UnboundAction GetUnboundAction(int actionId)
        {
            UnboundAction action;
            if (API.NoahManager.Context.TryGetValue(actionId, out action))
                return action;
            IUnBoundAction unboundAction = Global.Root.NoahClientInstance.GetUnBoundAction(Global.Root.InstanceId, actionId);
            return unboundAction == null ? null : new UnboundAction(unboundAction, null);
        }

        /// <summary>
        /// The unbound action as the module's collection holds it.
        /// </summary>
        internal object GetNoahObject(NoahObjectType type, int id)
        {
            return API.NoahManager.CurrentUnboundActionManager.UnboundActions.FirstOrDefault(a => a.Id == id) ?? GetUnboundAction(id);
        }

        /// <summary>
        /// The registered modules' manufacturer and module ids, by module id.
        /// </summary>
        internal Dictionary<int, IManufacModulIds> GetManufacModulIdsAndName()
        {
            int iid = Global.Root.InstanceId;
            return Global.Root.NoahClientInstance.GetModules(iid).ToDictionary(m => m.ModuleID(iid),
                m => Global.Root.NoahClientInstance.IManufacModulIdsCreate(iid, (short)m.ManufacturerID(iid), (short)m.ManufactureModuleID(iid)));
        }
    }

    /// <summary>
    /// The module's channel to the host's unbound actions.
    /// </summary>
    internal class Conduit
    {
        private static readonly Conduit _instance = new Conduit();

        internal static Conduit GetInstance()
        {
            return _instance;
        }

        internal UnboundActionsResult GetUnBoundActions()
        {
            return new UnboundActionsResult(Global.Root.NoahClientInstance.GetUnBoundActions(Global.Root.InstanceId));
        }

        /// <summary>
        /// The host stores every change when it is made, so nothing is left to write.
        /// </summary>
        internal void WriteAddOndeviceConfigurationChanges()
        {
        }

        internal class UnboundActionsResult
        {
            private readonly List<IUnBoundAction> _actions;

            internal UnboundActionsResult(List<IUnBoundAction> actions)
            {
                _actions = actions;
            }

            internal UnboundActions Unwrap()
            {
                UnboundActions unboundActions = new UnboundActions();
                foreach (IUnBoundAction action in _actions)
                    unboundActions.InternalAdd(new UnboundAction(action, unboundActions));
                return unboundActions;
            }
        }
    }

    internal static class NoahObject
    {
        internal static ReadOnlyCollection<UnboundAction> WrapNewUnboundActions(List<IUnBoundAction> actions)
        {
            return actions.Select(a => new UnboundAction(a, null)).ToList().AsReadOnly();
        }

        /// <summary>
        /// An action whose hidden state is ignored, or that is not hidden, is the current version.
        /// </summary>
        internal static bool UnboundActionStandardVersionIsCurrentOrIgnored(DateTime actionGroup, bool? hidden)
        {
            return hidden != true;
        }

        internal static void AddToContextIfItsNotOrIs(UnboundAction action)
        {
            API.NoahManager.Context[action.Id] = action;
        }
    }

    internal class UnboundActionsReferenceFinder
    {
        /// <summary>
        /// The actions that reference the given one.
        /// </summary>
        internal List<UnboundAction> FindReferences(List<UnboundAction> actions, UnboundAction action, bool exitOnFirstItem)
        {
            List<UnboundAction> references = new List<UnboundAction>();
            foreach (UnboundAction other in actions.Where(a => a.ReferencedActions != null && a.ReferencedActions.Contains(action.Id)))
            {
                references.Add(other);
                if (exitOnFirstItem)
                    break;
            }
            return references;
        }
    }
}
