/*
 * Reads one registered data converter, keyed by data type plus source and target format. Its
 * fields match the arguments of IClientCore.RegisterActionConverter.
 */
namespace Privevex.Noah.ClientIF
{
    public interface IActionConverter
    {
        NoahVersionType     VersionType(int InstanceID);
        /// <summary>
        /// Holds the value that was passed as CLSIDorPath at registration.
        /// </summary>
        string              ClassPath(int InstanceID);
        short               DataType(int InstanceID);
        short               FromDataFmt(int InstanceID);
        short               ToDataFmt(int InstanceID);
        bool                ValidateFlag(int InstanceID);
    }
}
