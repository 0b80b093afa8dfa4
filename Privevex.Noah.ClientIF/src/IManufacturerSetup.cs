/*
 * A manufacturer ID plus a string key, holding one raw byte array of data.
 */
namespace Privevex.Noah.ClientIF
{
    public interface IManufacturerSetup
    {
        int ManufacturerID(int InstanceID);
        string Key(int InstanceID);
        byte[] data(int InstanceID);
    }
}
