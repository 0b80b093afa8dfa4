using System;
using Privevex.Noah.ClientIF;
using Privevex.Noah.Common;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Module class describing functionality and properties of a User object
    /// </summary>
    public class User
    {
        /// <summary>
        /// Logger #LOG#
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #region Private Members
        private String _initials;
        private String _name;
        private byte[] _setup;

        internal readonly IUser _noahUserReference;

        private readonly System.Collections.Generic.Dictionary<string, bool> _propertyCached = new System.Collections.Generic.Dictionary<string, bool>();
        #endregion

        #region Public Members

        /// <summary>
        /// Create new User class
        /// </summary>
        internal User()
        {
        }

        /// <summary>
        /// Create new User class from passed IUser class
        /// </summary>
        /// <param name="user">IUser class used to assign properties from</param>
        internal User(IUser user)
        {
            _noahUserReference = user;

            // This constructor reads the user without a null check, so a null user throws here.
            _initials = user.UserInitials(Global.Root.InstanceId);
            _name = user.UserName(Global.Root.InstanceId);
            _setup = user.GetUserSetup(Global.Root.InstanceId, Global.Root.ModuleId);
        }

        /// <summary>
        /// Initials of the User
        /// </summary>
        public String Initials
        {
            get { return _initials; }
            internal set { _initials = value; }
        }

        /// <summary>
        /// Name of the User
        /// </summary>
        public String Name
        {
            get { return _name; }
            internal set { _name = value; }
        }

        /// <summary>
        /// Retrieves the setup data, from the conduit manager associated to the user
        /// </summary>
        /// <returns>Setup data stored for this user</returns>
        public byte[] GetSetupData()
        {
            log.Debug("GetSetupData");
            // This returns the value cached when the user was built or last set, without reading
            // the store again.
            return _setup;
        }

        /// <summary>
        /// Updates the setup data on the conduit that is related to this user object.
        /// </summary>
        /// <param name="data">setup data, to be saved</param>
        public void SetSetupData(byte[] data)
        {
            log.Debug("SetSetupData");
            // Public callers cannot pass null; use DeleteSetupData to clear the data.
            if (data == null)
                throw new ArgumentNullException("data");

            SetSetupData(data, false);
        }

        /// <summary>
        /// Updates the setup data on the conduit that is related to this user object.
        /// </summary>
        /// <param name="data">setup data, to be saved</param>
        /// <param name="internalUpdate">Automatically actualizes the lastchange date of the object</param>
        internal void SetSetupData(byte[] data, bool internalUpdate)
        {
            // The store is written first, so the cached copy changes only if that write does not
            // throw.
            _noahUserReference.PutUserSetup(Global.Root.InstanceId, Global.Root.ModuleId, data);

            _setup = data;
        }

        /// <summary>
        /// Deletes attached setup data
        /// </summary>
        public void DeleteSetupData()
        {
            log.Debug("DeleteSetupData");
            // Null clears the setup in the store; the cache is cleared only after that call
            // returns.
            _noahUserReference.DeleteUserSetup(Global.Root.InstanceId, Global.Root.ModuleId);

            _setup = null;
        }
        #endregion
    }
}
