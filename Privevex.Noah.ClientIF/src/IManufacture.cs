/*
 * Reads the code and name of one manufacturer.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IManufacture
    {
        int       Code(int InstanceID);
        string    Name(int InstanceID);
    }
}
