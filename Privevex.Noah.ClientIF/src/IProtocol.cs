/*
 * Pairs a protocol code with the data descriptors it uses. IClientCore.IProtocolCreate builds one
 * from the same two parts.
 */
using System.Collections.Generic;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IProtocol
    {
        List<IDataDescr> DataTypes(int InstanceID);
        short Code(int InstanceID);
    }
}
