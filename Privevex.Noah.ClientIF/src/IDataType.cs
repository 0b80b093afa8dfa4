/*
 * Lists every standard format code accepted for one data type code.
 */
namespace Privevex.Noah.ClientIF
{
    public interface IDataType
    {
        short DataTypeCode(int InstanceID);
        short[] DataFormatTypeStd(int InstanceID);
    }
}
