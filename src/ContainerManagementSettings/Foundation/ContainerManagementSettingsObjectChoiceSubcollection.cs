namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation
{
    using System.Collections.Generic;

    /// <summary xml:lang="en">
    /// Represents a collection of container management settings objects with elements of different
    /// CHOICE types.
    /// </summary>
    public class ContainerManagementSettingsObjectChoiceSubcollection<TSub, TChoice> : IContainerManagementSettingsObjectCollection<TSub>
        where TSub : class, IContainerManagementSettingsObjectBase, TChoice
        where TChoice : class, IContainerManagementSettingsObjectBase
    {
        private IContainerManagementSettingsObjectCollection<TChoice> _choiceCollection;

        /// <summary xml:lang="en">
        /// Creates a collection of container management settings objects with elements of different
        /// CHOICE types.
        /// </summary>
        public ContainerManagementSettingsObjectChoiceSubcollection()
        {
        }

        /// <summary xml:lang="en">
        /// Creates a collection of container management settings objects with elements of different CHOICE types
        /// on top of a given collection.
        /// </summary>
        /// <param name="choiceCollection">The collection holding all CHOICE elements.</param>
        public ContainerManagementSettingsObjectChoiceSubcollection(IContainerManagementSettingsObjectCollection<TChoice> choiceCollection)
        {
            ChoiceCollection = choiceCollection;
        }

        /// <summary xml:lang="en">
        /// Gets or sets the list of objects containing subset.
        /// </summary>
        public IContainerManagementSettingsObjectCollection<TChoice> ChoiceCollection
        {
            get { return _choiceCollection; }
            set { _choiceCollection = value; }
        }

        /// <summary xml:lang="en">
        /// Gets or sets the parent of the object.
        /// </summary>
        public IContainerManagementSettingsObjectBase ParentElement
        {
            get
            {
                // Parent and root belong to the shared list, so setting the parent here changes it
                // for every view over that list.
                return ChoiceCollection.ParentElement;
            }

            set
            {
                ChoiceCollection.ParentElement = value;
            }
        }

        /// <summary xml:lang="en">
        /// Returns the root of this object.
        /// </summary>
        public IContainerManagementSettingsRootElement RootElement
        {
            get
            {
                return ChoiceCollection.RootElement;
            }
        }

        /// <summary xml:lang="en">
        /// Gets the number of elements in the list containing subsets.
        /// </summary>
        public int Count
        {
            get
            {
                // Counts by walking the whole list, so each call costs the full length of the
                // shared collection.
                int count = 0;
                System.Collections.IEnumerator enumerator = ChoiceCollection.GetEnumerator();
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

        /// <summary xml:lang="en">
        /// Gets or sets the container management settings object at the specified index.
        /// </summary>
        public virtual TSub this[int index]
        {
            get
            {
                // The index refers to the whole shared list, not to the filtered view; an element
                // of another CHOICE type yields null.
                return ChoiceCollection[index] as TSub;
            }
            set
            {
                // The index refers to the whole shared list.
                ChoiceCollection[index] = value;
            }
        }

        /// <summary xml:lang="en">
        /// Removes all elements from the list.
        /// </summary>
        public void Clear()
        {
            // Matches are collected first because removing from the list while enumerating it
            // would invalidate the enumerator.
            IList<IContainerManagementSettingsObjectBase> settingsObjects = new List<IContainerManagementSettingsObjectBase>();
            System.Collections.IEnumerator enumerator = ChoiceCollection.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TChoice item = (TChoice)enumerator.Current;
                if (item is TSub)
                {
                    settingsObjects.Add(item);
                }
            }
            enumerator = settingsObjects.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TChoice item = (TChoice)enumerator.Current;
                ChoiceCollection.Remove(item);
            }
        }

        /// <summary xml:lang="en">
        /// Determines whether the list contains a specific value.
        /// </summary>
        /// <param name="item">The container management settings object to locate in the list.</param>
        public bool Contains(IContainerManagementSettingsObjectBase item)
        {
            // Contains, IndexOf, Remove and RemoveAt act on the whole shared list, so IndexOf
            // returns a position among all CHOICE elements.
            return ChoiceCollection.Contains(item);
        }

        /// <summary xml:lang="en">
        /// Searches for the specified object and returns the zero-based index of
        /// the first occurrence within the entire list.
        /// </summary>
        /// <param name="item">The container management settings object to locate in the list.</param>
        public int IndexOf(IContainerManagementSettingsObjectBase item)
        {
            return ChoiceCollection.IndexOf(item);
        }

        /// <summary xml:lang="en">
        /// Removes the first occurrence of a specific container management settings object
        /// from the list.
        /// </summary>
        /// <param name="item">The container management settings object to remove from the list.</param>
        public bool Remove(IContainerManagementSettingsObjectBase item)
        {
            return ChoiceCollection.Remove(item);
        }

        /// <summary xml:lang="en">
        /// Removes the container management settings object at the specified index from the list.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            ChoiceCollection.RemoveAt(index);
        }

        /// <summary xml:lang="en">
        /// Returns an enumerator that iterates through the list.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields only the TSub elements, in the order of the shared list.
            System.Collections.IEnumerator enumerator = ChoiceCollection.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TChoice item = (TChoice)enumerator.Current;
                if (item is TSub)
                {
                    yield return item;
                }
            }
        }

        /// <summary xml:lang="en">
        /// Applies the given visitor to this object and to all sub-objects.
        /// </summary>
        /// <param name="visitor">The visitor to apply.</param>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            // Same depth rule as the plain collection: children are visited only while
            // CurrentLevel is at most MaxLevel.
            visitor.CurrentLevel++;
            System.Collections.IEnumerator enumerator = GetEnumerator();
            while (visitor.CurrentLevel <= visitor.MaxLevel && enumerator.MoveNext())
            {
                TSub item = (TSub)enumerator.Current;
                item.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel--;
        }
    }
}
