namespace Privevex.Noah.Modules
{
    /// <summary>
    /// Represents a collection of <see cref="DataType"/> objects.
    /// </summary>
    public class DataTypes : NoahObjectCollection<DataType>
    {
        /// <summary>
        /// Internal, so only this library can empty the list. Outside callers can only add.
        /// </summary>
        internal void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTypes"/> class.
        /// </summary>
        /// <returns>A new <see cref="DataTypes"/></returns>
        public DataTypes()
        {
        }

        /// <summary>
        /// Adds a <see cref="DataType"/> object to the collection.
        /// </summary>
        /// <param name="item">A <see cref="DataType"/> object.</param>
        public void Add(DataType item)
        {
            // No checks are made, so duplicates and null are stored as given.
            items.Add(item);
        }
    }
}
