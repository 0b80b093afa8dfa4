/*
 * Extends the collection so items can receive Noah events and a parent of type P is carried; the
 * sorted variant keeps the view ordered by each item's CompareTo. The constructor taking a parent
 * starts with two separate lists, so Add takes the separate-list path there, while the
 * parameterless one keeps the shared list. HandleRequest forwards an event to every item in items,
 * including filtered-out ones.
 */
using System;
using System.Collections.Generic;
using Privevex.Noah.ClientIF;
using log4net;

namespace Privevex.Noah.Modules
{
    public abstract class NoahObjectCollectionWithChain<T, P> : NoahObjectCollection<T> where T : NoahObjectBase, IChain
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private P _parent;

        internal NoahObjectCollectionWithChain()
        { }

        protected NoahObjectCollectionWithChain(P parent)
        {
            _parent = parent;
            items = new List<T>();
            filteredItems = new List<T>();
        }

        protected internal P Parent
        {
            get
            {
                return _parent;
            }
            internal set
            {
                _parent = value;
            }
        }

        internal bool HandleRequest(INCEventArgs args)
        {
            bool handled = true;
            foreach (T item in items)
            {
                bool unHandled = !item.HandleRequest(args);
                // Every item gets the event; the collection reports it unhandled when an item did
                // not handle it.
                if (unHandled)
                    handled = false;
            }
            return handled;
        }
    }

    public abstract class NoahSortedObjectCollectionWithChain<T, P> : NoahObjectCollectionWithChain<T, P> where T : NoahObjectBase, IChain, IComparable<T>
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        internal NoahSortedObjectCollectionWithChain()
        { }

        protected NoahSortedObjectCollectionWithChain(P parent) : base(parent)
        { }

        /// <summary>
        /// Sorted Insert based on CompareTo implemented by Noah COM API
        /// </summary>
        /// <param name="item">new item</param>
        private void SortedAdd(T item)
        {
            // Inserts into filteredItems only, which on a shared list is also items.
            if (Count == 0)
            {
                filteredItems.Add(item);
            }
            else
            {
                // Binary search over the view. Example with view IDs 10, 20, 30 and a new item 25:
                // index 1 (20) moves start to 2, index 2 (30) moves end to 1, the loop ends with
                // end below start, and 25 goes in at index 2, giving 10, 20, 25, 30.
                int startIndex = 0;
                int endIndex = Count - 1;
                int index = (int)Math.Ceiling((startIndex + endIndex) / 2.0);

                T refItem = this[index];
                while (endIndex >= startIndex)
                {
                    if (0 < item.CompareTo(refItem))
                        startIndex = index + 1;
                    else if (0 > item.CompareTo(refItem))
                        endIndex = index - 1;
                    else
                    {
                        // An equal item stops the search and is inserted before the one it
                        // matches.
                        startIndex = index;
                        endIndex = index;
                        break;
                    }

                    index = (int)Math.Ceiling((startIndex + endIndex) / 2.0);
                    refItem = this[index];
                }

                if (endIndex - startIndex == 0 && 0 < item.CompareTo(refItem))
                    filteredItems.Insert(index + 1, item);
                else
                    filteredItems.Insert(index, item);
            }
        }

        /// <summary>
        /// With separate lists the item is appended to items and, if it passes the filter, the view
        /// is rebuilt and re-sorted by CompareTo; otherwise it stays out of the view.
        /// </summary>
        protected internal override void Add(T item)
        {
            // A shared list gets the item from SortedAdd alone, at its sorted place.
            if (!filteredItems.Equals(items))
                items.Add(item);
            if (filteredItems.Equals(items))
                SortedAdd(item);
            // else we need to update the filtered item list.
            else if (FilterPredicate == null || FilterPredicate(item))
            {
                UpdateFilteredCollection();
                filteredItems.Sort();
            }
        }
    }
}
