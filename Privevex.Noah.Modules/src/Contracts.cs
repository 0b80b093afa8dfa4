using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// A link in the chain that hands the host's events from the root down to each object.
    /// </summary>
    public interface IChain
    {
        bool HandleRequest(INCEventArgs args);
    }

    /// <summary>
    /// The module side of the host's callbacks (IMSCallBack): a module implements it and passes
    /// itself to ModuleAPI.Connect.
    /// </summary>
    public interface ICallbackHandler : IMSCallBack
    {
    }

    internal delegate void RootEventHandler(INCEventArgs args);

    public enum NotificationType
    {
        CloseRequested,
        CurrentPatientChanged,
        SwitchPatientDenied
    }

    /// <summary>
    /// The host's answer to ModuleAPI.Connect; the values follow NCRCode.
    /// </summary>
    public enum ConnectRes
    {
        ERROR_OK = NCRCode.Ok,
        ERROR_MODULE_DO_NOT_EXIST = NCRCode.ModuleDoNotExist,
        ERROR_TOO_MANY_RUNNING_MODULES_OF_SAME_CATEGORY = NCRCode.TooManyRunningModulesOfSameCategory,
        ERROR_MODULE_CATEGORY_DO_NOT_EXIST = NCRCode.ModuleCategoryDoNotExist,
        ERROR_MODULE_ALREADY_RUNNING = NCRCode.ModuleAlreadyRunning
    }

    internal interface IEtonaHelpers
    {
    }

    internal interface ITransaction
    {
    }

    internal enum StateType
    {
    }

    internal enum StatusUpdateType
    {
    }

    internal enum TransactionOrderType
    {
    }

    internal enum UserType
    {
    }

    /// <summary>
    /// Event argument types of the module's own data events; Action invalidates its cache on them.
    /// </summary>
    internal class NoahDataEventArgs
    {
    }

    internal class ActionsChangedEventArgs
    {
    }
}

namespace Privevex.Noah.Common
{
}

namespace Privevex.Common.Util
{
}

namespace Registration
{
}

namespace Privevex.Common.Extensions
{
    internal static class IntExtensions
    {
        internal static string ToHexString(this int value)
        {
            return "0x" + value.ToString("X");
        }
    }
}

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Client-only data type codes that no stored action has. The values are chosen at the top of
    /// the short range, beyond every code the host stores.
    /// </summary>
    internal enum PrivevexNoahIFConstants : short
    {
        DataCodeReadOnly = 0x7FFD,
        DataCodeProtocols = 0x7FFE,
        NoahEverythingCode = 0x7FFF
    }
}
