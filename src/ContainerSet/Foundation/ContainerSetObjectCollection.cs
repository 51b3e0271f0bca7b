using System;
using System.Collections;
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation
{
    /// <summary>
    /// Base class for object collections.
    /// </summary>
    /// <typeparam name="TT">Element type of the collection type.</typeparam>
    public class ContainerSetObjectCollection<TT> : List<IContainerSetObjectBase>, IContainerSetObjectCollection<TT>
        where TT : class, IContainerSetObjectBase
    {
        #region Private object fields

        private IContainerSetObjectBase _parentElement;

        #endregion

        /// <summary>
        /// Creates a container set object collection with no parent.
        /// </summary>
        public ContainerSetObjectCollection()
        {
        }

        /// <summary>
        /// Creates a container set object collection for a given parent object.
        /// </summary>
        /// <param name="parent">Parent object of the collection.</param>
        public ContainerSetObjectCollection(IContainerSetObjectBase parent)
        {
            ParentElement = parent;
        }
        
        #region IContainerSetObjectBase Member

        /// <summary>
        /// Gets or sets the parent object of the container set element.
        /// </summary>
        public IContainerSetObjectBase ParentElement
        {
            get
            {
                return _parentElement;
            }
            set
            {
                _parentElement = value;
            }
        }

        /// <summary>
        /// Gets the container set element that is a root element of the container set
        /// element by navigation the parents up to a root element.
        /// </summary>
        /// <returns>Root element of a container set or null.</returns>
        public IContainerSetRootElement RootElement
        {
            get
            {
                // The walk starts at the collection itself and follows parents to the top; the
                // result is null if the top object is not a root element.
                IContainerSetObjectBase current = this;
                while (current.ParentElement != null)
                {
                    current = current.ParentElement;
                }

                return current as IContainerSetRootElement;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets an object on a certain index.
        /// </summary>
        /// <param name="index">Index of the object to be retrieved.</param>
        /// <returns>Object on the index.</returns>
        public virtual TT this[int index]
        {
            get
            {
                // The cast throws if the list holds an item that is not of type TT.
                return (TT)base[index];
            }

            set
            {
                // Setting null removes the item, so the following items shift down by one and the
                // count drops.
                if (value != null)
                {
                    base[index] = value;
                    // An item put into the collection is made a child of the collection, not of
                    // the collection's owner.
                    value.ParentElement = this;
                }
                else
                {
                    RemoveAt(index);
                }
            }
        }

        #region IVisitorAcceptance Members

        /// <summary>
        /// Accepts a visitor instance by passing it to the visit method on the
        /// current element and all its child elements.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);

            // The level is raised once for all items and lowered after the loop, so every item is
            // visited at the same level.
            visitor.CurrentLevel++;

            IEnumerator enumerator = this.GetEnumerator();
            // The level is checked on every step, so a visitor that changes its levels during a
            // visit can stop the rest of the items.
            while (visitor.CurrentLevel <= visitor.MaxLevel && enumerator.MoveNext())
            {
                TT item = (TT)enumerator.Current;
                item.AcceptVisitor(visitor);
            }

            visitor.CurrentLevel--;
        }

        #endregion
    }
}
