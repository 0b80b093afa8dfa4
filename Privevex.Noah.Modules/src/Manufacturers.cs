using System.Diagnostics.CodeAnalysis;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// A collection of <see cref="Manufacturer"/> objects.
    /// </summary>
    public class Manufacturers : NoahObjectCollection<Manufacturer>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Manufacturers"/> class.
        /// </summary>
        /// <returns>A new <see cref="Manufacturers"/></returns>
        internal Manufacturers()
        {
        }
        #endregion // Constructors
    }
}
