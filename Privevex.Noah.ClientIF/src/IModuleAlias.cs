/*
 * Pairs one manufacturer-and-module ID with the list of ID pairs it CanReplaceManModIds.
 */
using System.Collections.Generic;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IModuleAlias
    {
        IManufacModulIds ManModIds(int InstanceID);
        List<IManufacModulIds> CanReplaceManModIds(int InstanceID);
    }
}
