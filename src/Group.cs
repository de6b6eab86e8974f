using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvovex
{
    /// <summary>
    /// Represents a list of <see cref="Groupable" /> items.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Group<T> : IList<T>, IGroup where T : Groupable
    {
        #region Events
        /// <summary>
        /// Occurs when an item is added to the <see cref="Group{T}"/>.
        /// </summary>
        public event EventHandler<StateEventArgs> ItemAdded;

        /// <summary>
        /// Occurs when an item is removed from the <see cref="Group{T}"/>.
        /// </summary>
        public event EventHandler<StateEventArgs> ItemRemoved;

        /// <summary>
        /// Occurs when an item's state is set. <see cref="Groupable.State" /> and <see cref="Groupable.IsSelected" />
        /// </summary>
        public event EventHandler<StateEventArgs> ItemStateChanged;
        #endregion

        #region Protected - Methods
        /// <summary>
        /// Constructor. Creates a new instance of <see cref="Group{T}"/>.
        /// </summary>
        protected Group()
        {
            items = new List<T>();
        }
        #endregion

        #region Private - Fields
        private readonly IList<T> items;
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets an enumerator for the <see cref="Group{T}"/>
        /// </summary>
        /// <returns>An enumerator for the <see cref="Group{T}"/></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Gets an enumerator for the <see cref="Group{T}"/>
        /// </summary>
        /// <returns>An enumerator for the <see cref="Group{T}"/></returns>
        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Adds an item to the <see cref="Group{T}" />.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(T item)
        {
            // The item is hooked up and its Group set before it enters the list, so a state change
            // raised from ItemAdded handlers already reaches this group.
            Suscribe(item);
            items.Add(item);
            // If the same item is added twice, IndexOf finds the first copy, so ItemAdded reports
            // that earlier index rather than the end of the list.
            int index = items.IndexOf(item);
            OnItemAdded(item, index);
        }

        /// <summary>
        /// Removes all items from the <see cref="Group{T}" />.
        /// </summary>
        public void Clear()
        {
            // Each item is unhooked and its Group cleared before the list is emptied. No
            // ItemRemoved event is raised for any of them.
            foreach (T item in items)
                Unsuscribe(item);
            items.Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="Group{T}" /> contains an item.
        /// </summary>
        /// <param name="item">The item. </param>
        /// <returns>true if item is found in the <see cref="Group{T}" />; otherwise, false.</returns>
        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        /// <summary>
        /// Copies the items of the <see cref="Group{T}" /> to an <see cref="Array" />, starting at a particular
        /// <see cref="Array" /> index.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional <see cref="Array" /> that is the destination of the items copied from
        /// <see cref="Group{T}" />. The <see cref="Array" /> must have zero-based indexing.
        /// </param>
        /// <param name="arrayIndex">The zero-based index in <c>array</c> at which copying begins. </param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes the first occurrence of a specific item from the <see cref="Group{T}" />.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="Group{T}" />. </param>
        /// <returns>
        /// true if item is successfully removed; otherwise, false. This method also returns false if item is not found in the <see cref="Group{T}" />.
        /// </returns>
        public bool Remove(T item)
        {
            // The index is taken before removal because afterwards the item is gone and IndexOf
            // would return -1. ItemRemoved reports where the item was.
            int index = IndexOf(item);
            bool removed = items.Remove(item);
            // Unsubscribing and raising ItemRemoved happen only when the item was really in the
            // list. A missing item returns false with no event.
            if (removed)
            {
                Unsuscribe(item);
                OnItemRemoved(item, index);
            }
            return removed;
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="Group{T}" />.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="Group{T}" />. </param>
        /// <returns>The index of item if found in the <see cref="Group{T}" />; otherwise, -1.</returns>
        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the <see cref="Group{T}" /> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert into the <see cref="Group{T}" />.</param>
        public void Insert(int index, T item)
        {
            // This repeats Suscribe inline, so the same two steps run for Insert as for Add.
            item.StateChanged += Item_StateChanged;
            item.Group = this;
            items.Insert(index, item);
            // Insert reports the index it was given, which is the item's actual position after a
            // successful insert.
            OnItemAdded(item, index);
        }

        /// <summary>
        /// Removes the <see cref="Group{T}" /> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            // An out-of-range index throws here. After that, removal goes through Remove, so the
            // same unhook and ItemRemoved steps apply.
            T item = this[index];
            Remove(item);
        }

        /// <summary>
        /// Finds the first item with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The item found; otherwise, null.</returns>
        public T Find(string id)
        {
            // The comparison ignores case and culture. An item whose Id is null throws here.
            return items.FirstOrDefault(t => t.Id.Equals(id, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region Public - Properties
        /// <summary>
        /// Gets or sets the <see cref="Groupable" /> with the specified index.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                // The setter replaces the item as a removal and an insertion, so the old item is
                // unhooked, the new one hooked, and both events are raised.
                RemoveAt(index);
                Insert(index, value);
            }
        }

        /// <summary>
        /// Gets the number of items containing in <see cref="Group{T}" />.
        /// </summary>
        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether <see cref="Group{T}" /> is read-only. 
        /// </summary>
        /// <value><c>false</c></value>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the default <see cref="Groupable"/> item.
        /// </summary>
        public T Default
        {
            get
            {
                // The first item in list order, or null when the group is empty.
                return this.FirstOrDefault();
            }
        }
        #endregion

        #region Private - Methods

        /// <summary>
        /// Returns an Id from an specified format, making sure of not returning one that exists in this group.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>An Id unexistent in this group, or an empty string if the group is empty.</returns>
        internal string GetNewId(string format)
        {
            // An empty group gets an empty string, not a formatted id.
            if (Count == 0)
                return String.Empty;

            int increment = Count;
            string newId = null;

            // Starts at Count and counts up until Find returns null, so the result is an id no
            // item uses. Find ignores case, so "Item2" also blocks "item2". Example: with 3 items
            // and format "Item{0}", it tries "Item3", then "Item4" if "Item3" is taken, and so on.
            do newId = String.Format(format, increment++); while (Find(newId) != null);

            return newId;
        }

        /// <summary>
        /// Suscribes the <see cref="Group{T}" /> to the <see cref="Groupable.StateChanged" />
        /// event.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Suscribe(T item)
        {
            item.StateChanged += Item_StateChanged;
            item.Group = this;
        }

        /// <summary>
        /// Unsuscribes the <see cref="Group{T}" /> from the <see cref="Groupable.StateChanged" />
        /// event.
        /// </summary>
        /// <param name="item">The item.</param>
        private void Unsuscribe(T item)
        {
            // This clears Group for any item passed in, even if that item had since been added to
            // another group.
            item.StateChanged -= Item_StateChanged;
            item.Group = null;
        }

        /// <summary>
        /// Raises the <see cref="ItemStateChanged" /> event.
        /// </summary>
        /// <param name="item">The <see cref="Groupable" /> item.</param>
        /// <param name="index">The index of the item.</param>
        private void OnItemStateChanged(T item, int index)
        {
            // Returns early when there are no listeners, so no event args object is created.
            if (ItemStateChanged == null)
                return;

            var e = new StateEventArgs(item, index);
            ItemStateChanged(this, e);
        }

        /// <summary>
        /// Raises the <see cref="ItemAdded" /> event.
        /// </summary>
        /// <param name="item">The <see cref="Groupable" /> item.</param>
        /// <param name="index">The index of the item.</param>
        private void OnItemAdded(T item, int index)
        {
            if (ItemAdded == null)
                return;

            var e = new StateEventArgs(item, index);
            ItemAdded(this, e);
        }

        /// <summary>
        /// Raises the <see cref="ItemRemoved" /> event.
        /// </summary>
        /// <param name="item">The <see cref="Groupable" /> item.</param>
        /// <param name="index">The index of the item.</param>
        private void OnItemRemoved(T item, int index)
        {
            if (ItemRemoved == null)
                return;

            var e = new StateEventArgs(item, index);
            ItemRemoved(this, e);
        }
        #endregion

        #region Event Handlers
        private void Item_StateChanged(object s, EventArgs e)
        {
            // The sender must be a T. This handler is only attached to items that were added
            // through Add or Insert.
            var item = (T)s;
            // The index is looked up at the time of the change, so it follows any earlier inserts
            // or removals.
            int index = items.IndexOf(item);
            OnItemStateChanged(item, index);
        }
        #endregion
    }
}
