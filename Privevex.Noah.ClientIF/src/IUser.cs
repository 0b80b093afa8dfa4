using System;
using System.Runtime.InteropServices;

namespace Privevex.Noah.ClientIF
{
    /// <summary>
    /// This class defines the IUser interface that is used to work with the User object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IUser : IBaseObject
    {
        /// <summary>
        /// Method that gets the user initials
        /// </summary>
        string UserInitials(int InstanceID);

        /// <summary>
        /// Method that gets the user name
        /// </summary>
        string UserName(int InstanceID);

        /// <summary>
        /// Method that gets the usere creation date
        /// </summary>
        System.DateTime CreateDate(int InstanceID);

        /// <summary>
        /// Method that returns the setup stored for the current user from current module
        /// </summary>
        byte[] GetUserSetup(int InstanceID, int ModuleID);

        /// <summary>
        /// Method that stores the setup for the current user from current module
        /// </summary>
        /// <param name="newVal">The new data to be stored</param>
        void PutUserSetup(int InstanceID, int ModuleID, byte[] newVal);

        /// <summary>
        /// Method that deletes the setup stored for the current user from current module
        /// </summary>
        void DeleteUserSetup(int InstanceID, int ModuleId);
    }
}
