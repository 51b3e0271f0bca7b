using System.Collections;
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation
{
    /// <summary>
    /// Class ContainerSetObjectChoiceSubcollection
    /// </summary>
    /// <typeparam name="TSub">The type of the T sub.</typeparam>
    /// <typeparam name="TChoice">The type of the T choice.</typeparam>
    public class ContainerSetObjectChoiceSubcollection<TSub, TChoice>: IContainerSetObjectCollection<TSub>
        where TSub: class, IContainerSetObjectBase, TChoice
        where TChoice: class, IContainerSetObjectBase
    {
        #region members
        /// <summary>
        /// The underlying list holds all choice objects. This class is a view over only the entries
        /// that are TSub and stores no items itself.
        /// </summary>
        private IContainerSetObjectCollection<TChoice> _choiceCollection;
        #endregion

        #region ctor
        /// <summary>
        /// Empty constructor to avoid the C# compilier generating the default constructor
        /// </summary>
        public ContainerSetObjectChoiceSubcollection()
        { }

        /// <summary>
        /// Constructor with choice collection
        /// </summary>
        /// <param name="choiceCollection">The choice collection.</param>
        public ContainerSetObjectChoiceSubcollection(IContainerSetObjectCollection<TChoice> choiceCollection)
        {
            ChoiceCollection = choiceCollection;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the choice collection.
        /// </summary>
        /// <value>The choice collection.</value>
        public IContainerSetObjectCollection<TChoice> ChoiceCollection
        {
            get { return _choiceCollection; }
            set { _choiceCollection = value; }
        }
        #endregion

        #region IContainerSetObjectBase Members
        /// <summary>
        /// Gets or sets the parent element.
        /// </summary>
        /// <value>The parent element.</value>
        public IContainerSetObjectBase ParentElement
        {
            // Parent and root belong to the underlying choice collection, and setting the parent
            // changes it there.
            get { return ChoiceCollection.ParentElement; }
            set { ChoiceCollection.ParentElement = value; }
        }

        /// <summary>
        /// Gets the container set root element.
        /// </summary>
        /// <value>The root element.</value>
        public IContainerSetRootElement RootElement
        {
            get { return ChoiceCollection.RootElement; }
        }

        #endregion

        #region ContainerSetObjectCollectionBase<TSub> Members
        /// <summary>
        /// Gets the number of project objects in the collection.
        /// </summary>
        /// <value></value>
        public int Count
        {
            get
            {
                // Walks the whole underlying collection on every call, counting only TSub entries.
                int count = 0;
                IEnumerator en = ChoiceCollection.GetEnumerator();
                while (en.MoveNext())
                {
                    if ((en.Current as TChoice) as TSub != null)
                        count++;
                }
                return count;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="TSub"/> at the specified index.
        /// </summary>
        /// <value></value>
        public virtual TSub this[int index]
        {
            // The index refers to the underlying collection, not to positions among TSub items. An
            // entry of another type returns null.
            get { return ChoiceCollection[index] as TSub; }
            set { ChoiceCollection[index] = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Clears the collection by removing all items.
        /// </summary>
        public void Clear()
        {
            // Matches are gathered first and removed afterwards, so the underlying collection is
            // not changed while it is being enumerated. Entries of other types stay.
            IList<IContainerSetObjectBase> items = new List<IContainerSetObjectBase>();
            IEnumerator en = ChoiceCollection.GetEnumerator();
            while (en.MoveNext())
            {
                if ((en.Current as TChoice) as TSub != null)
                    items.Add(en.Current as IContainerSetObjectBase);
            }
            IEnumerator en1 = items.GetEnumerator();
            while (en1.MoveNext())
                ChoiceCollection.Remove(en1.Current as IContainerSetObjectBase);
        }

        /// <summary>
        /// Determines whether element is in the collection.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        /// 	<c>true</c> if the item is in collection; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(IContainerSetObjectBase item)
        {
            // Delegated without a type filter. The same goes for IndexOf and Remove, whose results
            // and effects refer to the underlying collection.
            return ChoiceCollection.Contains(item);
        }

        /// <summary>
        /// Determines the index of the item in the collection.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Index of the item.</returns>
        public int IndexOf(IContainerSetObjectBase item)
        {
            return ChoiceCollection.IndexOf(item);
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The project object item.</param>
        /// <returns>
        /// <b>true</b> if item is successfully removed; otherwise, <b>false</b>. This method also returns <b>false</b> if item was not found.
        /// </returns>
        public bool Remove(IContainerSetObjectBase item)
        {
            return ChoiceCollection.Remove(item);
        }

        /// <summary>
        /// Removes the project object at the specified position.
        /// </summary>
        /// <param name="index">The index of the element.</param>
        public void RemoveAt(int index)
        {
            ChoiceCollection.RemoveAt(index);
        }
        #endregion

        #region IEnumerable Members
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            // Lazily yields only TSub entries, in underlying order. Changing the underlying
            // collection during iteration affects the enumeration.
            IEnumerator en = ChoiceCollection.GetEnumerator();
            while (en.MoveNext())
            {
                if ((en.Current as TChoice) as TSub != null)
                    yield return en.Current;
            }
        }

        #endregion

        #region IContainerSetObjectBase Members


        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            // Children are one level deeper. Iteration stops once that level exceeds MaxLevel, and
            // the decrement restores the level for siblings.
            visitor.CurrentLevel++;
            IEnumerator en = GetEnumerator();
            while (visitor.CurrentLevel <= visitor.MaxLevel && en.MoveNext())
            {
                TSub item = (TSub)en.Current;
                item.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel--;
        }
        #endregion
    }
}
