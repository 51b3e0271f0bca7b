namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

    /// <summary>
    /// Strongly typed <see cref="Sdg" /> collection.
    /// </summary>
    public class SdgCollection : ContainerSetObjectCollection<Sdg>, ISdgCollection
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SdgCollection" /> class.
        /// </summary>
        public SdgCollection()
          : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdgCollection" /> class.
        /// </summary>
        /// <param name="parent">Parent of the <see cref="Sdg" />.</param>
        public SdgCollection(IContainerSetObjectBase parent)
          : base(parent)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Adds an element to this collection.
        /// </summary>
        /// <param name="item">Item to be added.</param>
        public new void Add(Sdg item)
        {
            // Mirrors SdCollection: the parent is set to this collection after the base adds the
            // item.
            base.Add(item);

            item.ParentElement = this;
        }

        /// <summary>
        /// Creates a new element and adds it to the collection.
        /// </summary>
        /// <returns>The created instance.</returns>
        public Sdg AddNew()
        {
            // Created without a parent; the parent is assigned after the item is added.
            Sdg item = new Sdg();
            
            base.Add(item);

            item.ParentElement = this;

            return item;
        }

        /// <summary>
        /// Inserts an element into the <see cref="SdgCollection" /> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        public void Insert(int index, Sdg item)
        {
            // The parent is updated after insertion so the item points to this collection.
            base.Insert(index, item);

            item.ParentElement = this;
        }
        #endregion
    }
}
