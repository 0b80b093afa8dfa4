/*
 * Declares patient and login queries whose members take no InstanceID. Its two patient methods
 * match the shape of the IClientCore ones of the same name.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IBSCallBack
    {
        bool Login(out int UserID);
        bool SetPatientIDByInfo(int[] PatientIDs,out int PatientID);
        bool GetPatientIDsByInfo(object PatientInfo,out int[] PatientID);
    }
}
