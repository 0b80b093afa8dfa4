/*
 * Lists the configured modules, categories, manufacturers, converters, data types, protocols and
 * module aliases, one list per call.
 */
using System.Collections.Generic;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591
    
    /// <summary>
    /// Each member takes the connection's InstanceID.
    /// </summary>
    public interface ISettings
    {
        List<IModule> GetModules(int InstanceID);
	    List<IActionCategory> GetActionCategories(int InstanceID);
	    List<IModuleCategory> GetModuleCategories(int InstanceID);
	    /// <summary>
	    /// The method name is spelled GetManufatures and must be called that way.
	    /// </summary>
	    List<IManufacture> GetManufatures(int InstanceID);
	    List<IActionConverter> GetActionConverters(int InstanceID);
	    List<IDataType> GetDataTypes(int InstanceID);
	    List<IProtocol> GetProtocols(int InstanceID);
        /// <summary>
        /// Returns the alias records that IModuleAlias reads.
        /// </summary>
        List<IModuleAlias> GetModuleAliases(int InstanceID);
    }
}
