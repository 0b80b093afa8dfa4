/*
 * Gives IAction, IPatient, ISession and IUnBoundAction a shared integer ID, read with ID and
 * written with SetID.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IBaseObject
    {
        int ID(int InstanceID);
        void SetID(int InstanceID, int ID);
    }
}
