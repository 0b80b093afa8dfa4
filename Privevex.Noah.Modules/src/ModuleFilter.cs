using System;
using System.Linq;
using System.Reflection;
using System.Security;
using log4net;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Provides a criteria to filter modules.
    /// Any properties that are left empty are not used as filters 
    /// </summary>
    public class ModuleFilter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Modules _parent;
        private ModuleCategory _category;
        private Protocol _protocol;

        /// <summary>
        /// Resets all filters.
        /// </summary>
        public void Reset()
        {
            // A null criterion means "not filtered" in IncludeItem.
            Category = null;
            Protocol = null;
            if (log.IsDebugEnabled) log.Debug("Module filters reset.	");
        }

        /// <summary>
        /// Makes a copy of the filter.
        /// </summary>
        /// <returns>A new <see cref="ModuleFilter"/>.</returns>
        public ModuleFilter Copy()
        {
            // This is a shallow copy, so the copy refers to the same Category, Protocol and Parent
            // objects.
            return (ModuleFilter) MemberwiseClone();
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public ModuleCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets the interactive protocol.
        /// </summary>
        /// <value>
        /// The interactive protocol.
        /// </value>
        public Protocol Protocol
        {
            get { return _protocol; }
            set { _protocol = value; }
        }

        internal bool IncludeItem(Module item)
        {
            if (log.IsDebugEnabled) log.DebugFormat("Item - {0}    Category - {1}    Protocol - {2}", item.Name, item.Category?.Name, item.Protocols?.FirstOrDefault()?.Name);

            // Category is compared by reference, not by Code, so a separate ModuleCategory with
            // the same code does not match.
            return (Category == null || item.Category == Category) 
                    && (Protocol == null || item.Protocols.Contains(Protocol));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleFilter"/> class.
        /// </summary>
        /// <returns>A new <see cref="ModuleFilter"/></returns>
        public ModuleFilter()
        {
        }

        /// <summary>
        /// Gets or sets the parent <see cref="Modules"/> collection to be
        /// filtered.
        /// </summary>
        public Modules Parent
        {
            get { return _parent; }
            internal set { _parent = value; }
        }
    }
}
