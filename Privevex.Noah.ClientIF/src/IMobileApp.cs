/*
 * Reads the module ID, version, name and MobileAppType of one mobile app.
 */
using System;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    /// <summary>
    /// GetMobileApps in IClientCore returns an array of these.
    /// </summary>
    public interface IMobileApp
    {
        int ModuleID(int InstanceID);
        string Version(int InstanceID);
        string Name(int InstanceID);
        MobileAppType MobileAppType(int InstanceID);
    }
}
