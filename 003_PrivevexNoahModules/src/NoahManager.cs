using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    internal enum NoahObjectType
    {
        UnBoundAction,
        UnboundActions
    }

    internal enum ModuleEnum
    {
        InformationOrLSystemModule,
        RepairOrderingModule,
        ServicePlanningOrDelivery,
        PartsIdentification,
        LateralMasterForParts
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
        internal static NoahManager NoahManager { get { throw new NotImplementedException(); } }
    }

    internal class NoahManager
    {
        internal static IManufacModulIds CurrentUserManufacModulIds { get { throw new NotImplementedException(); } }

        internal static UnboundActionGuard DataModuleUnboundActionGuard { get { throw new NotImplementedException(); } }

        internal NoahSession CurrentSession { get { throw new NotImplementedException(); } }

        internal UnboundActionManager CurrentUnboundActionManager { get { throw new NotImplementedException(); } }
    }

    internal class UnboundActionGuard
    {
        internal bool HasToCheckHidden(short typeCode, short formatExt, short formatStd)
        {
            throw new NotImplementedException();
        }
    }

    internal class NoahSession
    {
        internal UnboundAction GetUnboundAction(int actionId)
        {
            throw new NotImplementedException();
        }

        internal object GetNoahObject(NoahObjectType type, int id)
        {
            throw new NotImplementedException();
        }

        internal Dictionary<int, IManufacModulIds> GetManufacModulIdsAndName()
        {
            throw new NotImplementedException();
        }
    }

    internal class Conduit
    {
        internal static Conduit GetInstance()
        {
            throw new NotImplementedException();
        }

        internal UnboundActionsResult GetUnBoundActions()
        {
            throw new NotImplementedException();
        }

        internal class UnboundActionsResult
        {
            internal UnboundActions Unwrap()
            {
                throw new NotImplementedException();
            }
        }

        internal void WriteAddOndeviceConfigurationChanges()
        {
            throw new NotImplementedException();
        }
    }

    internal static class NoahObject
    {
        internal static ReadOnlyCollection<UnboundAction> WrapNewUnboundActions(List<IUnBoundAction> actions)
        {
            throw new NotImplementedException();
        }

        internal static bool UnboundActionStandardVersionIsCurrentOrIgnored(DateTime actionGroup, bool? hidden)
        {
            throw new NotImplementedException();
        }

        internal static void AddToContextIfItsNotOrIs(UnboundAction action)
        {
            throw new NotImplementedException();
        }
    }

    internal class UnboundActionsReferenceFinder
    {
        internal List<UnboundAction> FindReferences(List<UnboundAction> actions, UnboundAction action, bool exitOnFirstItem)
        {
            throw new NotImplementedException();
        }
    }
}
