using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This class represents a collection of objects of the type Sdg.
    /// 
    /// For detailed information about this catalog entry, refer to '19_part1.pdf' in the package catalog description.
    /// </summary>
    public class SdgCollection : CatalogObjectCollection<Sdg>, ISdgCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdgCollection"/> class.
        /// </summary>
        public SdgCollection()
                : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdgCollection"/> class.
        /// </summary>
        /// <param name="parent">The parent of the object.</param>
        public SdgCollection(ICatalogObjectBase parent)
                : base(parent)
        { }

        /// <summary>
        /// Adds an object to the end of the SdgCollection. 
        /// </summary>
        /// <param name="item">The object to add.</param>
        public void Add(Sdg item)
        {
            base.Add(item);
            // The item is re-parented only after the base add has succeeded.
            item.ParentElement = this;
        }


        /// <summary>
        /// Adds a new object to the end of the SdgCollection and returns it.
        /// </summary>
        /// <returns>The new object.</returns>
        public Sdg AddNew()
        {
          Sdg item = new Sdg();
          base.Add(item);
          // The new Sdg is created without a parent and gets this collection as its parent once it
          // is added.
          item.ParentElement = this;
          return item;
        }

        /// <summary>
        /// Inserts an object into the SdgCollection at the specified index.
        /// </summary>
        /// <see cref="Sdg"/>
        public void Insert(int index, Sdg item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
     }
}
