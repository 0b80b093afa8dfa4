/*
 * Two yes-or-no questions with no arguments and no InstanceID, answered by whoever implements
 * them.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IMSCallBack
    {
        bool CanSwitchPatient();
        bool AcceptToDisconnect();
    }
}
