/*
 * Pairs a module ID with the TableHandle that ConnectModule returns and DisconnectModule takes.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IRunningModuleDescr
    {
        int     ModuleID(int InstanceID);
        int     TableHandle(int InstanceID);
    }
}
