using System.Diagnostics.CodeAnalysis;
using Privevex.Noah.ClientIF;
using IModuleCategory = Privevex.Noah.ClientIF.IModuleCategory;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Contains information on a Noah Module Category.
    /// </summary>
    public class ModuleCategory : NoahObjectBase
    {
        #region Private Fields
        private short _code;
        private string _name;
        private ModuleCategories _parent;
        #endregion // Private fields
        
        #region Constructors
        /// <summary>
        /// Generic constructor, object can be populated by its setter properties.
        /// </summary>
        public ModuleCategory()
        {
        }

        /// <summary>
        /// Create a new module category from an <see cref="IModuleCategory"/> interface.
        /// </summary>
        /// <param name="clone">An interface object cast into a Module Category.</param>
        /// <returns>A containing the properties desribed by the interface object.</returns>
        internal ModuleCategory( IModuleCategory clone)
        {
            // Parent stays null with this constructor.
            _code = (short)clone.Code(Global.Root.InstanceId);
            _name = clone.Name(Global.Root.InstanceId);
        }

        /// <summary>
        /// Create a new module category from an <see cref="IModuleCategory"/> interface.
        /// </summary>
        /// <param name="clone">A interface object cast into a Module Category.</param>
        /// <returns>A containing the properties desribed by the interface object.</returns>
        /// <param name="parent">Parent <see cref="ModuleCategories"/> collection.</param>
        internal ModuleCategory( IModuleCategory clone, ModuleCategories parent):this(clone)
        {
            _parent = parent;
        }

        /// <summary>
        /// Copy constructor, creates a new module from another, cloning its properties.
        /// </summary>
        /// <param name="clone">A <see cref="ModuleCategory"/> to be cloned.</param>
        internal ModuleCategory(ModuleCategory clone)
        {
            _code = clone.Code;
            _name = clone.Name;
            // Parent is shared, so the copy reports the same collection even though it has not
            // been added to it.
            _parent = clone.Parent;
        }
        #endregion Constructors
        
        #region Public Properties
        /// <summary>
        /// Gets or sets the Module Category's Code.
        /// </summary>
        public short Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Gets or sets the friendly name of the Module Category.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets the parent <see cref="ModuleCategories"/> collection containing
        /// this Module Category.
        /// </summary>
        internal ModuleCategories Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        #endregion // Public Properties
    }
}
