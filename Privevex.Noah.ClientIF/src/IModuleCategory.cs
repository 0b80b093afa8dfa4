/*
 * Reads the name, code and Cardinality of one module category.
 */
namespace Privevex.Noah.ClientIF
{
    public interface IModuleCategory
    {
        string  Name(int InstanceID);
        int     Code(int InstanceID);
        int     Cardinality(int InstanceID);
    }
}
