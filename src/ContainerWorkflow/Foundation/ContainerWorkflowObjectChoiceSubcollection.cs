using System;
using System.Collections;
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation
{
    /// <summary>
    /// Subcollection helper class for a choice sub collection.
    /// </summary>
    /// <typeparam name="TSub">Collection item type (the type of the actual items of this collection).</typeparam>
    /// <typeparam name="TChoice">Basic item type (the type of all items of the choice collection.).</typeparam>
    public class ContainerWorkflowObjectChoiceSubcollection<TSub, TChoice> : IContainerWorkflowObjectCollection<TSub> 
        where TSub : class, IContainerWorkflowObjectBase, TChoice
        where TChoice : class, IContainerWorkflowObjectBase
    {
        #region Private object fields

        /// <summary>
        /// All items are kept in the choice collection; this class only filters it by TSub and owns
        /// no items of its own.
        /// </summary>
        private IContainerWorkflowObjectCollection<TChoice> _choiceCollection;

        #endregion

        /// <summary>
        /// Creates a subcollection instance.
        /// </summary>
        public ContainerWorkflowObjectChoiceSubcollection()
        {
        }

        /// <summary>
        /// Creates a subcollection instance of a given choice parent collection.
        /// </summary>
        /// <param name="choiceCollection">Parent collection of all choice items.</param>
        public ContainerWorkflowObjectChoiceSubcollection(IContainerWorkflowObjectCollection<TChoice> choiceCollection)
        {
            // Without a choice collection, every member that reads it throws.
            ChoiceCollection = choiceCollection;
        }

        /// <summary>
        /// Gets or sets the parent collection of all choice items.
        /// </summary>
        public IContainerWorkflowObjectCollection<TChoice> ChoiceCollection
        {
            get
            {
                return _choiceCollection;
            }
            set
            {
                _choiceCollection = value;
            }
        }

        #region IContainerWorkflowObjectCollection<TT> Members

        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                // The count is found by scanning the whole choice collection on every call, so a
                // loop that reads Count each time costs a full scan per step.
                int count = 0;
                
                IEnumerator enumerator = ChoiceCollection.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    TChoice item = (TChoice)enumerator.Current;
                    if (item is TSub)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Get or sets a collection item at the given index.
        /// </summary>
        /// <param name="index">Index of the item to get or set.</param>
        /// <returns>Collection item.</returns>
        public virtual TSub this[int index]
        {
            get
            {
                // The index is an index into the whole choice collection, not into the filtered
                // items, so it does not match the positions seen in enumeration; an item of
                // another type gives null.
                return ChoiceCollection[index] as TSub;
            }
            set
            {
                // Writes straight into the choice collection, so setting null removes that entry
                // there.
                ChoiceCollection[index] = value;
            }
        }

        /// <summary>
        /// Clears all items in the collection.
        /// </summary>
        public void Clear()
        {
            // The matching items are collected first and removed in a second pass, because
            // removing from a list while it is enumerated throws.
            IList<IContainerWorkflowObjectBase> itemsToRemove = new List<IContainerWorkflowObjectBase>();
            IEnumerator enumerator = ChoiceCollection.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TChoice item = (TChoice)enumerator.Current;
                if (item is TSub)
                {
                    itemsToRemove.Add(item);
                }
            }

            IEnumerator removeEnumerator = itemsToRemove.GetEnumerator();
            while (removeEnumerator.MoveNext())
            {
                TChoice itemToRemove = (TChoice)removeEnumerator.Current;
                // Only TSub items are removed; items of other choice types stay in the choice
                // collection.
                ChoiceCollection.Remove(itemToRemove);
            }
        }

        /// <summary>
        /// Determines if collection contains a given item.
        /// </summary>
        /// <param name="item">Collection item.</param>
        /// <returns>If item is contained in collection.</returns>
        public bool Contains(IContainerWorkflowObjectBase item)
        {
            // Checks the whole choice collection, so an item of another choice type also counts as
            // contained.
            return ChoiceCollection.Contains(item);
        }

        /// <summary>
        /// Gets the index of a collection item in the collection.
        /// </summary>
        /// <param name="item">Collection item.</param>
        /// <returns>Index of the item in the collection.</returns>
        public int IndexOf(IContainerWorkflowObjectBase item)
        {
            // The index returned is the position in the whole choice collection.
            return ChoiceCollection.IndexOf(item);
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="item">Collection item.</param>
        /// <returns>If item could be found and deleted in collecion.</returns>
        public bool Remove(IContainerWorkflowObjectBase item)
        {
            return ChoiceCollection.Remove(item);
        }

        /// <summary>
        /// Removes an item at a certain index from the collection.
        /// </summary>
        /// <param name="index">Index of the item.</param>
        public void RemoveAt(int index)
        {
            // The index is a position in the whole choice collection.
            ChoiceCollection.RemoveAt(index);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Returns an enumeration for the collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            IEnumerator enumerator = ChoiceCollection.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TChoice item = (TChoice)enumerator.Current;
                if (item is TSub)
                {
                    // The items are yielded lazily, so adding to or removing from the choice
                    // collection while this is enumerated throws.
                    yield return item;
                }
            }
        }

        #endregion

        #region IContainerWorkflowObjectBase Member

        /// <summary>
        /// Gets or sets the parent element of the collection.
        /// </summary>
        public IContainerWorkflowObjectBase ParentElement
        {
            get
            {
                // Parent and root are shared with the choice collection, so setting them here
                // changes them for all choice types.
                return ChoiceCollection.ParentElement;
            }
            set
            {
                ChoiceCollection.ParentElement = value;
            }
        }

        /// <summary>
        /// Gets the root element of the container system inspector entity.
        /// </summary>
        public IContainerWorkflowRootElement RootElement
        {
            get
            {
                return ChoiceCollection.RootElement;
            }
        }
        #endregion

        #region IVisitorAcceptance Members

        /// <summary>
        /// Accepts a visitor instance by passing it to the visit method on the
        /// current element and all its child elements.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);

            visitor.CurrentLevel++;

            IEnumerator enumerator = this.GetEnumerator();
            // The level is checked on every step, so a visitor that changes its levels during a
            // visit can stop the rest of the items.
            while (visitor.CurrentLevel <= visitor.MaxLevel && enumerator.MoveNext())
            {
                TSub item = (TSub)enumerator.Current;
                item.AcceptVisitor(visitor);
            }

            visitor.CurrentLevel--;
        }

        #endregion
    }
}
