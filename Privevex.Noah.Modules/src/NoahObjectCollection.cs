/*
 * Keeps every item in items and a filtered view in filteredItems. With no filter both fields point
 * to the same List, and methods test filteredItems.Equals(items), reference equality on List, so
 * they do not change that shared list twice. The indexer, Count and enumeration see only the view,
 * while Find and Get with false search all items. Setting a non-null FilterPredicate rebuilds the
 * view as a separate list.
 */
using System;
using System.Collections.Generic;
using log4net;
using Privevex.Noah.ClientIF;
using System.Collections;

namespace Privevex.Noah.Modules
{
    public abstract class NoahObjectCollection<T> : IEnumerable<T> where T : NoahObjectBase
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private Predicate<T> _filteredItemsPredicate;

        protected List<T> items;
        protected List<T> filteredItems;

        protected NoahObjectCollection()
        {
            items = new List<T>();
            filteredItems = items;
        }

        internal void Clear()
        {
            items.Clear();
            // Separate lists are both emptied; a shared list is emptied once.
            if (!filteredItems.Equals(items))
                filteredItems.Clear();
        }

        internal T Find(Predicate<T> match)
        {
            return items.Find(match);
        }

        protected void UpdateFilteredCollection()
        {
            // FindAll always returns a new list, so after any rebuild the view is separate from
            // items even when no predicate is set.
            filteredItems = items.FindAll(FilterPredicate ?? (item => true));
        }

        protected internal Predicate<T> FilterPredicate
        {
            get
            {
                return _filteredItemsPredicate;
            }
            set
            {
                _filteredItemsPredicate = value;
                // Setting null leaves the current view as it is rather than resetting it to all
                // items.
                if (value != null)
                    UpdateFilteredCollection();
            }
        }

        public virtual T this[int index]
        {
            get
            {
                try
                {
                    return filteredItems[index];
                }
                catch (Exception es)
                {
                    log.Error(es);
                }
                // An index outside the view is logged and yields null rather than an exception.
                return null;
            }
            internal set
            {
                try
                {
                    // With the same Id at that slot the view entry is replaced, and when the lists
                    // are separate the full list's entry with that Id too. Otherwise the full-list
                    // entry with value's Id is replaced and the view rebuilt; if no item has that
                    // Id, only the rebuild happens.
                    if (filteredItems[index].Id == value.Id)
                    {
                        filteredItems[index] = value;
                        if (filteredItems.Equals(items))
                        {
                            return;
                        }
                        items[items.FindIndex(item => item.Id == value.Id)] = value;
                    }
                    else
                    {
                        // An item with a different Id is replaced by Id in the full list, and the
                        // view is rebuilt.
                        for (int i = 0; i < items.Count; i++)
                        {
                            if (items[i].Id == value.Id)
                            {
                                items[i] = value;
                                break;
                            }
                        }
                        UpdateFilteredCollection();
                    }
                    return;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        protected internal virtual void Add(T item)
        {
            items.Add(item);
            // With separate lists the view is rebuilt only if the item passes the filter or none
            // is set; an item that fails stays in items only.
            if (filteredItems.Equals(items))
                return;
            // else we need to update the filtered item list.
            if (FilterPredicate == null || FilterPredicate(item))
                UpdateFilteredCollection();
        }

        internal void Replace(T item)
        {
            // The stored item with the same Id is taken out, and this one put in.
            Remove(item.Id);
            // Removing by Id drops every item with that Id, so the new item replaces all of them
            // and is placed through the virtual Add, at the end here or in sorted order in the
            // sorted subclass.
            Add(item);
        }

        protected internal virtual bool Remove(T item)
        {
            items.Remove(item);
            if (filteredItems.Equals(items))
                return true;
            return filteredItems.Remove(item);
        }

        protected internal virtual void Remove(int id)
        {
            items.RemoveAll((noahObject) => noahObject.Id == id);
            if (!filteredItems.Equals(items))
                filteredItems.RemoveAll((noahObject) => noahObject.Id == id);
        }

        protected internal virtual void RemoveAt(int index)
        {
            // The index refers to the filtered view, but removal by Id reaches the full list as
            // well.
            T item = this[index];
            Remove(item.Id);
        }

        protected internal T Get(int id, bool searchInFilteredItemsOnly)
        {
            if (searchInFilteredItemsOnly)
                return filteredItems.Find((noahObject) => noahObject.Id == id);
            else
                return items.Find((noahObject) => noahObject.Id == id);
        }

        public int Count
        {
            get
            {
                return filteredItems.Count;
            }
        }

        public virtual IEnumerator<T> GetEnumerator()
        {
            return filteredItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)filteredItems).GetEnumerator();
        }

    }
}
