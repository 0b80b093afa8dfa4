/*
 * Reads one open connection. ConnectType, WinSesID, WinUserName and FullPath correspond to
 * arguments passed to IClientCore.Initialize.
 */
using System;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IConnection 
    {
        /// <summary>
        /// Takes an InstanceID and also returns an int named InstanceID.
        /// </summary>
        int         InstanceID(int InstanceID);
        NoahAppType ConnectType(int InstanceID);   
        Object      ICallBackType(int InstanceID);
        DateTime    ConnectTime(int InstanceID);
        uint        WinSesID(int InstanceID);
        string      WinUserName(int InstanceID);
        string      FullPath(int InstanceID);
    }
}
