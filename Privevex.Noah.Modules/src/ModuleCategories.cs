namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Represents a collection of <see cref="ModuleCategory"/> objects.
    /// </summary>
    public class ModuleCategories : NoahObjectCollection<ModuleCategory>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleCategories"/> class.
        /// </summary>
        internal ModuleCategories()
        {
        }
        #endregion // Constructors
    }
}
