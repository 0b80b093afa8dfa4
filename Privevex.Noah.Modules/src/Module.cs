using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using IMCLauncher;
using log4net;
using Privevex.Common.Helpers;
using Privevex.Common.Util;
using Privevex.Common.Extensions;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Provides information describing a Noah Module.
    /// </summary>
    public sealed class Module : NoahObjectBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string _ens = Singleton<Root>.Instance.ENS;
        private readonly string _lns = Singleton<Root>.Instance.LNS;
        
        private IMCLauncher.Launch _imcServer;
        private readonly NoahVersionType _exeType;
        private DataTypes _canMake;
        private DataTypes _canShow;
        private ModuleCategory _category;
        private string _classId;
        private string _IMCServer;
        private int _moduleId;
        private string _name;
        private Modules _parent;
        private string _path;
        private string _progId;
        private Protocols _protocols;
        private bool _show;
        private short _code;
        private string _logoDllPath;
        private NoahVersionType _versionType;

        #region Constructors
        /// <summary>
        /// Generic Constructor, provided for copy.
        /// </summary>
        /// <returns>A new <see cref="Module"/></returns>
        internal Module()
        {
        }

        /// <summary>
        /// Constructor for Module.
        /// </summary>
        /// <param name="clone">An <see cref="IModule"/> representing the Module
        /// to be cloned.</param>
        internal Module(IModule clone)
        {
            
            // These lists must exist before the Transfer calls below fill them.
            _canMake = new DataTypes();
            _canShow = new DataTypes();

            // A blank category is kept when no matching category is found in the root, so Category
            // is not null after this constructor.
            _category = new ModuleCategory();
            int iid = Global.Root.InstanceId;
            _classId = clone.ClassPath(iid);
            _IMCServer = clone.IMCServer(iid);
            _moduleId = clone.ModuleID(iid);
            _name = clone.ModuleName(iid);
            _path = clone.ClassPath(iid);
            _protocols = new Protocols();
            _show = clone.Show(iid);
            _code = (short)clone.ModuleID(iid);
            _logoDllPath = clone.ButtonDLLPath(iid);
            _versionType = clone.ExeType(iid);

            // Runs after the lists are created, and fills them in place.
            foreach (IDataDescr dataType in clone.ActionMake(iid))
                _canMake.Add(new DataType(dataType));
            foreach (IDataDescr dataType in clone.ActionShow(iid))
                _canShow.Add(new DataType(dataType));
            foreach (IProtocol protocol in clone.Protocols(iid))
                _protocols.Add(new Protocol(protocol) { Parent = _protocols });

            // With no root, the lookup is skipped and the blank category stays.
            ModuleCategory m = Global.Root != null ? Global.Root.ModuleCategories.Find(
              mc => mc.Code == clone.ModuleCategory(iid)) : null;

            if (m != null)
            {
                _category = m;
            }
            else if (log.IsDebugEnabled)
                log.Debug("Could not find matching ModuleCategory: " + clone.ModuleCategory(iid).ToHexString());
        }

        /// <summary>
        /// A module known only by its id.
        /// </summary>
        internal Module(ModuleEnum moduleId)
        {
            _moduleId = (int)moduleId;
        }

        /// <summary>
        /// Constructor for Module.
        /// </summary>
        /// <param name="clone">An <see cref="IModule"/> interface representing
        /// the Module to be cloned.</param>
        /// <param name="parent">The <see cref="Modules"/> collection that holds
        /// this Module.</param>
        internal Module(IModule clone, Modules parent) : this(clone)
        {
            _parent = parent;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="clone">A <see cref="Module"/> to be cloned.</param>
        internal Module(Module clone)
        {
            // The references are shared, not copied, so both modules use the same CanMake,
            // CanShow, Category and Protocols objects. Parent is not copied and keeps its default.
            _canMake = clone.CanMake;
            _canShow = clone.CanShow;
            _category = clone.Category;
            _classId = clone.ClassId;
            _IMCServer = clone.IMCServer;
            _moduleId = clone.ModuleId;
            _name = clone.Name;
            _path = clone.Path;
            _progId = clone.ProgId;
            _protocols = clone.Protocols;
            _versionType = clone.NoahVersionType;
            _logoDllPath = clone.LogoDllPath;
            _show = clone.Show;
            _code = clone.Code;
        }
        #endregion // Constructors

        #region Public Properties
        /// <summary>
        /// Gets or sets a list of Data Types that can be output by this module.
        /// </summary>
        public DataTypes CanMake
        {
            get { return _canMake; }
            set { _canMake = value; }
        }

        /// <summary>
        /// Gets or sets a list of Data Types that can be input to this module.
        /// </summary>
        public DataTypes CanShow
        {
            get { return _canShow; }
            set { _canShow = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="ModuleCategory"/> 
        /// whose category this module is in.
        /// </summary>
        public ModuleCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets the module Class ID.
        /// </summary>
        public string ClassId
        {
            get { return _classId; }
            set { _classId = value; }
        }

        /// <summary>
        /// Gets or sets the IMC Server name for this Module.
        /// </summary>
        public string IMCServer
        {
            get { return _IMCServer; }
            set { _IMCServer = value; }
        }

        /// <summary>
        /// Gets or sets Module Id.
        /// </summary>
        public int ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        /// <summary>
        /// Gets or sets Module Name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the Noah Version type.
        /// </summary>
        internal NoahVersionType NoahVersionType
        {
            get { return _versionType; }
            set { _versionType = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Modules"/> collection that holds this
        /// Module.
        /// </summary>
        public Modules Parent
        {
            get { return _parent; }
            internal set { _parent = value; }
        }

        /// <summary>
        /// Gets or sets the path for the module's *.exe or executable *.dll.
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Gets or sets the Module's ProgId for the module if applicable.
        /// </summary>
        public string ProgId
        {
            get { return _progId; }
            set { _progId = value; }
        }

        /// <summary>
        /// Gets or sets a list of which <see cref="Protocol"/> the module supports.
        /// </summary>
        public Protocols Protocols
        {
            get { return _protocols; }
            set { _protocols = value; }
        }

        /// <summary>
        /// Gets or sets whether this module is normally visible (Show) in the
        /// sender list in the Noah Main Window.
        /// </summary>
        internal bool Show
        {
            get { return _show; }
            set { _show = value; }
        }

        /// <summary>
        /// Gets or sets the Noah Module Code.
        /// </summary>
        internal short Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Gets or sets path and file name of the dll folder. The Resource dll
        /// should be located within this folder.
        /// </summary>
        internal string LogoDllPath
        {
            get { return _logoDllPath; }
            set { _logoDllPath = value; }
        }
        /// <summary>
        /// The host's registered action converters.
        /// </summary>
        internal ActionConverters ActionConverters
        {
            get
            {
                ActionConverters converters = new ActionConverters();
                foreach (IActionConverter converter in Global.Root.NoahClientInstance.GetActionConverters(Global.Root.InstanceId))
                    converters.Add(new ActionConverter(converter, converters));
                return converters;
            }
        }
        #endregion // Public Properties

        #region Public Methods
        /// <summary>
        /// Launch the module into an IMC "slot".
        /// </summary>
        /// <param name="imcClient">The IMC container object:
        /// <see cref="IImcClient"/> in NT10, or <see cref="NOAHFORM_INFO"/> in NT8/9.</param>
        public void LaunchIMCModule(object imcClient)
        {
            // the IMC client needs to re-create the item's Module object using the "client instance"
            // before launching the module.

            if (_IMCServer == null)
            {
                // A module with no IMC server name cannot be launched into a slot.
                throw new NotSupportedException("IMC client does not support this protocol.");
            }

            // Each launch replaces the stored launcher, so CloseIMC only reaches the latest one.
            _imcServer = new Launch(_path, _IMCServer, IMCLauncher.enLaunchLocation.lolayerParented);
            _imcServer.LaunchIMC(imcClient);
        }

        /// <summary>
        /// Shutdown the module. This is generally only required
        /// when a Noah Engine (NOAHENG) object is created internally.
        /// </summary>
        public void CloseIMC()
        {
            // Calling this before any launch does nothing.
            if (_imcServer != null)
            {
                _imcServer.CloseIMC();
            }
        }
        #endregion // Public Methods
    }
}
