/*
 * Keeps a collection of one object kind in CompareTo order by re-sorting the base class's items
 * each time a property change is announced, so a subclass has to call OnPropertyChanged after it
 * alters items for the order to hold. The NoahObjectType a subclass passes at construction tags
 * every line LogAction writes.
 */
using System;
using System.ComponentModel;

namespace Privevex.Noah.Modules
{
    /// <summary>
    /// A collection of one kind of object, sorted by CompareTo, that reports changes of its
    /// properties.
    /// </summary>
    public abstract class NoahSortedObjectCollection<T> : NoahObjectCollection<T> where T : NoahObjectBase, IComparable<T>
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private protected NoahSortedObjectCollection(NoahObjectType objectType)
        {
            ObjectType = objectType;
        }

        internal NoahObjectType ObjectType { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Sorting comes before the event is raised, so a handler already reads the items in
            // their new order.
            items.Sort();
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void LogAction(T item, int callerType)
        {
            log.InfoFormat("{0} {1} by caller {2}", ObjectType, item.Id, callerType);
        }
    }
}
