using System.Diagnostics.CodeAnalysis;
using Privevex.Common.Helpers;
using Privevex.Noah.ClientIF;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Provides information on a module's manufacturer.
    /// </summary>
    public class Manufacturer : NoahObjectBase
    {
        #region Private Fields
        private readonly short _code;
        private readonly string _name;
        /// <summary>
        /// The fields are readonly, so a manufacturer cannot change after construction. The
        /// parameterless constructor leaves the code at 0 and the name null.
        /// </summary>
        private readonly Manufacturers _parent;
        #endregion // Private Fields
        
        #region Constructors
        /// <summary>
        /// Generic constructor.
        /// </summary>
        /// <returns>A new <see cref="Manufacturer"/></returns>
        internal Manufacturer()
        {
        }

        /// <summary>
        /// Constructor for Manufacturer.
        /// </summary>
        /// <param name="manufacturer">A <see cref="IManufacture"/> interface.
        /// object.</param>
        internal Manufacturer(IManufacture manufacturer)
        {
            _code = (short)manufacturer.Code(Global.Root.InstanceId);
            _name = manufacturer.Name(Global.Root.InstanceId);
        }

        /// <summary>
        /// Constructor for Manufacturer.
        /// </summary>
        /// <param name="manufacturer">A <see cref="IManufacture"/> interface
        /// object.</param>
        /// <param name="parent">Parent <see cref="Manufacturers"/> collection.</param>
        internal Manufacturer(IManufacture manufacturer, Manufacturers parent) : this(manufacturer)
        {
            // Parent is the owning collection. The single-argument constructor leaves it null.
            _parent = parent;
        }
        #endregion // Constructors

        #region Public Properties
        /// <summary>
        /// Gets the Manufacturer code.
        /// </summary>
        public short Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets the Manufacturer name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the parent <see cref="Manufacturers"/> collection that contains this
        /// Manufacturer.
        /// </summary>
        public Manufacturers Parent
        {
            get { return _parent; }
        }
        #endregion // Public Properties
    }
}
