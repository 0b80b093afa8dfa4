namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// The whole contract the host serves at NoahClientConnect.URI.
    /// </summary>
    public interface INoahClient : IClientCore, ISettings
    {
    }

    /// <summary>
    /// Receives the host's events; Initialize is handed EventHandlerWrap.EventFct.
    /// </summary>
    public delegate void NCEventDelegate(INCEventArgs ea);

    /// <summary>
    /// Asked by NoahPreInit when a business system must connect to the host.
    /// </summary>
    public delegate bool RequestBSConnectNC();
}

namespace Privevex.Noah.Common.DataInterface
{
}

namespace Privevex.Noah.Common.Data
{
}

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// An earlier version of an action, kept by the host as archive; it is not written to.
    /// </summary>
    public interface NoahArchivedAction : IAction
    {
    }
}

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// Implemented by the class of a converter assembly: converts and validates action data.
    /// </summary>
    public interface INCDataConvert
    {
        /// <summary>
        /// 1 when the action's data is valid.
        /// </summary>
        int Validate(IAction action);

        byte[] Convert(IAction action, short toFormat);
    }
}
