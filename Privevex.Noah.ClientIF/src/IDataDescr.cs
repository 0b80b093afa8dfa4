/*
 * Pairs a data type code with one standard format code. IClientCore.IDataDescrCreate builds these
 * from the same two shorts.
 */
namespace Privevex.Noah.ClientIF
{

#pragma warning disable 1591

    public interface IDataDescr
    {
        short    DataType(int InstanceID);
        short    DataFmtStd(int InstanceID);
    }
}
