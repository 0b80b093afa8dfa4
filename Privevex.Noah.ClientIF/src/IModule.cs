/*
 * Reads the registration of one module. Its lists of protocols, made and shown data descriptors,
 * sub-selections and aliases match the lists passed to IClientCore's RegisterModule calls.
 */
using System;
using System.Collections.Generic;

namespace Privevex.Noah.ClientIF
{

#pragma warning disable 1591

    public interface IModule
    {
        /// <summary>
        /// Uses the same NoahVersionType enum as IActionConverter.VersionType.
        /// </summary>
        NoahVersionType  ExeType(int InstanceID);
        string ModuleName(int InstanceID);
        /// <summary>
        /// ModuleID is read separately from ManufactureModuleID and ManufacturerID, so a module
        /// carries both its own ID and the pair set by its manufacturer.
        /// </summary>
        int ModuleID(int InstanceID);
        int ModuleCategory(int InstanceID);
        string ClassPath(int InstanceID);
        string Version(int InstanceID);
        string ButtonDLLPath(int InstanceID);
        List<IProtocol> Protocols(int InstanceID);
        bool Show(int InstanceID);
        List<IDataDescr> ActionMake(int InstanceID);
        List<IDataDescr> ActionShow(int InstanceID);
        /// <summary>
        /// A third descriptor list beside ActionMake and ActionShow, read under its name as it
        /// stands.
        /// </summary>
        List<IDataDescr> ActioShowCreate(int InstanceID);
        List<IManufacModulIds> SubSelect(int InstanceID);
        string HelpPath(int InstanceID);
        int ManufactureModuleID(int InstanceID);
        int ManufacturerID(int InstanceID);
        DateTime RegistrationDate(int InstanceID);
        string IMCServer(int InstanceID);
        string UnregistrationCmd(int InstanceID);
        string PrintHandler(int InstanceID);
        List<IManufacModulIds> ModuleAlias(int InstanceID);
    }
}
