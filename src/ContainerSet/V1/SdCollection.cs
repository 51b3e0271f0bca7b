namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

    /// <summary>
    /// Strongly typed <see cref="Sd" /> collection.
    /// </summary>
    public class SdCollection : ContainerSetObjectCollection<Sd>, ISdCollection
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SdCollection" /> class.
        /// </summary>
        public SdCollection()
          : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdCollection" /> class.
        /// </summary>
        /// <param name="parent">Parent of the <see cref="Sd" />.</param>
        public SdCollection(IContainerSetObjectBase parent)
          : base(parent)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Adds an element to this collection.
        /// </summary>
        /// <param name="item">Item to be added.</param>
        public new void Add(Sd item)
        {
            // The parent is set after insertion, so every item held by this collection points back
            // to it.
            base.Add(item);

            // The parent becomes the collection, not the owning Sdg, even when the item was
            // constructed with the Sdg as its parent.
            item.ParentElement = this;
        }

        /// <summary>
        /// Creates a new element and adds it to the collection.
        /// </summary>
        /// <returns>The created instance.</returns>
        public Sd AddNew()
        {
            // Created without a parent; the parent is assigned below once the item is added.
            Sd item = new Sd();
            
            base.Add(item);

            item.ParentElement = this;

            return item;
        }

        /// <summary>
        /// Inserts an element into the <see cref="SdCollection" /> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        public void Insert(int index, Sd item)
        {
            base.Insert(index, item);

            // Insert is not declared new here, so it relies on the base Insert and then fixes up
            // the parent.
            item.ParentElement = this;
        }
        #endregion
    }
}
