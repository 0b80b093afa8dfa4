/*
 * Reads one registered app. The fields match the arguments of IClientCore.RegisterNoahApp, and
 * PreferredAppType is set separately by SetPreferredNoahApp.
 */
using System;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface INoahApp
    {
        string          CompanyName(int InstanceID);
        string          AppName(int InstanceID);
        NoahAppType     AppType(int InstanceID);       
        NoahAppType     PreferredAppType(int InstanceID);
        /// <summary>
        /// The registration date is kept with the app; it is not among the registration arguments.
        /// </summary>
        DateTime        RegistrationDate(int InstanceID);
        string          ExePath(int InstanceID);
        string          ExeStartIn(int InstanceID);
        string          CmdLineArgs(int InstanceID);

    }
}
