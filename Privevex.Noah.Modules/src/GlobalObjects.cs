/*
 * Groups the module-related collections (action categories, data types, manufacturers, module
 * categories, modules, action converters) behind internal read-only properties.
 * Global.GlobalObjects is where an instance is stored for other code to reach.
 */
using System.Reflection;
using log4net;
using Privevex.Common.Util;
using Privevex.Common.Extensions;
using Privevex.Noah.ClientIF;
using IMCLauncher;

namespace Privevex.Noah.Modules
{
    class GlobalObjects
    {
        /// <summary>
        /// One logger shared by all instances, named after this class through reflection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Captured from the Root singleton when each instance is constructed; later changes on
        /// Root are not reflected here.
        /// </summary>
        private readonly string _ens = Singleton<Root>.Instance.ENS;
        private readonly string _lns = Singleton<Root>.Instance.LNS;
        
        /// <summary>
        /// Each property below returns its field directly, with no copy or lazy creation.
        /// </summary>
        private ActionCategories _actionCategoriesCollection;
        private Manufacturers _manufacturersCollection;
        private ModuleCategories _moduleCategoriesCollection;
        private Modules _modulesCollection;
        private ActionConverters _actionConvertersCollection;
        private DataTypes _noahDataTypesCollection;

        internal void FlushCollections()
        {
        }

        internal ActionCategories ActionCategories
        {
            get { return _actionCategoriesCollection; }
        }

        internal DataTypes NoahDataTypes
        {
            get { return _noahDataTypesCollection; }
        }

        internal Manufacturers Manufacturers
        {
            get { return _manufacturersCollection; }
        }
        
        internal ModuleCategories ModuleCategories
        {
            get { return _moduleCategoriesCollection; }
        }

        internal Modules Modules
        {
            get { return _modulesCollection; }
        }

        internal ActionConverters ActionConverters
        {
            get { return _actionConvertersCollection; }
        }
    }
}
