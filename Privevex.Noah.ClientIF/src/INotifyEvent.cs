/*
 * A single notification call that takes nine int arguments, ending with a reason code, and no
 * InstanceID.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface INotifyEvent
    {
        void Notify(int PatientID, int sessionID, int actionID, int unBound, int moduleID, int manufacturerID, int productCategoryID, int productID, int reason);
    }
}
