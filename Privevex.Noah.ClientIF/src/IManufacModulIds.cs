/*
 * Pairs a manufacturer ID with a module ID, both as shorts, while IModule reports the same IDs as
 * ints.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IManufacModulIds
    {
        short ManufactureID(int InstanceID);
        short ManufactureModuleID(int InstanceID);
    }
}
