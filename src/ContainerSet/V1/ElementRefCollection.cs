using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    /// <summary>
    /// Domain object implementation of the 'ElementRefCollection' domain class.
    /// </summary>
    public class ElementRefCollection : ContainerSetObjectCollection<ElementRef>, IElementRefCollection
    {
       #region Properties
        /// <summary>
        /// Gets or sets an object in the collection.
        /// </summary>
        /// <param name="tool">Tool of an object in the collection.</param>
        /// <returns>Object with tool.</returns>
        public ElementRef this[String tool]
        {
            get
            {
                // Returns the first reference with that tool; tools are not kept unique.
                foreach (ElementRef item in this)
                {
                    if (item.Tool == tool)
                    {
                        return item;
                    }
                }

                return null;
            }
            set
            {
                // Replaces the first reference with that tool; setting null for a tool that exists
                // removes that reference.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Tool == tool)
                    {
                        this[i] = value;
                        return;
                    }
                }

                // With no match, the value is added at the end; null is not added.
                if (value != null)
                {
                    Add(value);
                }
            }
        }
        #endregion

        #region Collection Methods
        /// <summary>
        /// Adds an item to the collection as last item.
        /// </summary>
        /// <param name="item">Added element reference item.</param>
        public void Add(ElementRef item)
        {
            base.Add(item);
            // The parent is set after adding, so the reference can reach the root through this
            // collection.
            item.ParentElement = this;
        }

        /// <summary>
        /// Adds a new element reference to the collection as new last item.
        /// </summary>
        /// <returns>Added element reference item.</returns>
        public ElementRef AddNew()
        {
            ElementRef newItem = new ElementRef();
            base.Add(newItem);
            newItem.ParentElement = this;

            return newItem;
        }

        /// <summary>
        /// Inserts an item on a given index.
        /// </summary>
        /// <param name="index">Index of the element reference item.</param>
        /// <param name="item">Added element reference item.</param>
        public void Insert(int index, ElementRef item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new element reference collection instance.
        /// </summary>
        public ElementRefCollection() : base()
        {
        }

        /// <summary>
        /// Creates a new element reference collection instance with a given parent object.
        /// </summary>
        public ElementRefCollection(IContainerSetObjectBase parent) : base(parent)
        {
        }
        #endregion
    }
}
