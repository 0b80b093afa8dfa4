/*
 * Holds the mobile configuration that IClientCore stores with PutMobileCnf and reads with
 * GetMobileCnf. It is created through IMobileCnfCreate, whose argument order these getters follow.
 */
namespace Privevex.Noah.ClientIF
{
#pragma warning disable 1591

    public interface IMobileCnf
    {
        bool             IsProvisioned(int InstanceID);
        bool             InternetEnabled(int InstanceID);
        bool             LANEnabled(int InstanceID);
        string           HostName(int InstanceID);
        NCAppAccessLevel DefaultAccessLevel(int InstanceID);
        NCGeoLocation    GeoLocation(int InstanceID);
        string           EMail(int InstanceID);
        /// <summary>
        /// The proxy host, port and use flag form one group; the port is an unsigned 16-bit value.
        /// </summary>
        string           ProxyHost(int instanceId);
        ushort           ProxyPort(int instanceId);
        bool             UseProxy(int instanceId);
        /// <summary>
        /// Carries the UpdateCnf flag given at creation alongside the settings themselves.
        /// </summary>
        bool             UpdateCnf(int InstanceID);
    }
}
