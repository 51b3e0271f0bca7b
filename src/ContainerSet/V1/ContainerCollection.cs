using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    /// <summary>
    /// Domain object implementation of the 'ContainerCollection' domain class.
    /// </summary>
    public class ContainerCollection : ContainerSetObjectCollection<Container>, IContainerCollection
    {
       #region Properties
        /// <summary>
        /// Gets or sets an object in the collection.
        /// </summary>
        /// <param name="name">Name of an object in the collection.</param>
        /// <returns>Object with name.</returns>
        public Container this[String name]
        {
            get
            {
                // Returns the first container whose name matches; names are not kept unique.
                foreach (Container item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }

                return null;
            }
            set
            {
                // Replaces the first container with that name; setting null for a name that exists
                // removes that container.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name)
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
        /// <param name="item">Added container item.</param>
        public void Add(Container item)
        {
            base.Add(item);
            // The parent is set after adding, so a container read or found later can reach the
            // root through this collection.
            item.ParentElement = this;
        }

        /// <summary>
        /// Adds a new container to the collection as new last item.
        /// </summary>
        /// <returns>Added container item.</returns>
        public Container AddNew()
        {
            Container newItem = new Container();
            base.Add(newItem);
            newItem.ParentElement = this;

            return newItem;
        }

        /// <summary>
        /// Inserts an item on a given index.
        /// </summary>
        /// <param name="index">Index of the container item.</param>
        /// <param name="item">Added container item.</param>
        public void Insert(int index, Container item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new container collection instance.
        /// </summary>
        public ContainerCollection() : base()
        {
        }

        /// <summary>
        /// Creates a new container collection instance with a given parent object.
        /// </summary>
        public ContainerCollection(IContainerSetObjectBase parent) : base(parent)
        {
        }
        #endregion
    }
}
