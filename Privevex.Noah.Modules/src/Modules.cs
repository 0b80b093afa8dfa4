using log4net;
using System.Reflection;
using Privevex.Common.Extensions;
using Privevex.Common.Util;
using Privevex.Linkage.NtIF;
using IModule = Privevex.Noah.ClientIF.IModule;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Collection of Noah Modules.
    /// </summary>
    public sealed class Modules : NoahObjectCollection<Module>
    {
        /// <summary>
        /// Applies a new filter to the <see cref="Modules"/> collection.
        /// </summary>
        /// <param name="filter">A <see cref="ModuleFilter"/> (stored in the
        /// Noah Module object).</param>
        internal void ApplyFilter(ModuleFilter filter)
        {
            // The previous contents are dropped before rebuilding. If enumeration fails, the list
            // holds only the modules added up to that point.
            Clear();
            _currentFilter = filter;
            int module = 0;
            IModules modules = NtIF.GetModules();

            #region Yikes
            if (modules != null)
            {
                for (int i = 0; i < modules.Count; i++)
                {
                    // Items are looked up by their position written as a string, for example "0",
                    // "1".
                    IModule iModule = (IModule) modules[string.Format("{0}", i)];
                    // Code is overwritten with the module id, replacing the value the constructor
                    // took from the source.
                    Module noahModule = new Module(iModule, this) { Code = (short)iModule.ModuleID(Global.Root.InstanceId) };
                    lock (_filterLock)
                    {
                        // No filter lists every module.
                        if (_currentFilter == null || _currentFilter.IncludeItem(noahModule))
                            items.Add(noahModule);
                    }
                }
            }
            #endregion
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Modules"/> class.
        /// </summary>
        /// <returns>A new <see cref="Modules"/></returns>
        public Modules()
        {
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets the filter applied to this <see cref="Modules"/>
        /// collection.
        /// </summary>
        public ModuleFilter Filter
        {
            get { return _currentFilter; }
            // Setting the filter re-reads and re-filters all installed modules at once.
            set { ApplyFilter(value); }
        }
        #endregion // Public Properties
        
        #region Private Fields
        private ModuleFilter _currentFilter;
        private readonly object _filterLock = new object();
        #endregion // Private Fields
    }
}
