/*
 * Reads the computer name, IP address, process ID and patient ID of one connected client by
 * InstanceID.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IConnectedClientInfo
    {
        string  ComputerName(int InstanceID);
        string  IPAddress(int InstanceID);
        int     ProcessID(int InstanceID);
        int     PatientID(int InstanceID);
    }
}
