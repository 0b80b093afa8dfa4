/*
 * Reads one application permission definition. Its fields match, in order, the arguments of
 * IClientCore.IAppPermissionCreate.
 */
using System;

namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IAppPermission
    {
        int     PermissionID(int InstanceID);
        string  Name(int InstanceID);
        NCDataType Type(int InstanceID);
        bool    Required(int InstanceID);
        bool    Default(int InstanceID);
        bool    ReadOnly(int InstanceID);
        /// <summary>
        /// MinLength and MaxLength come as a pair of bounds alongside the permission's NCDataType.
        /// </summary>
        int     MinLength(int InstanceID);
        int     MaxLength(int InstanceID);
    }
}
