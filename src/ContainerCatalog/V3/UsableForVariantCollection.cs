namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// A ordered collection of objects of type UsableForVariant.
    /// </summary>
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class UsableForVariantCollection : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectCollection<UsableForVariant>, IUsableForVariantCollection
    {
        /// <summary>
        /// Initializes a new instance of the UsableForVariantCollection class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public UsableForVariantCollection()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the UsableForVariantCollection class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public UsableForVariantCollection(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Adds the given object to the end of the UsableForVariantCollection.
        /// </summary>
        /// <param name="item">The UsableForVariant object to be added to the end of the UsableForVariantCollection, must be not null.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentNullException"> item is null.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> item contains at least one invalid property value.</exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public new void Add(UsableForVariant item)
        {
            // The base call checks the item first; only an accepted item gets this collection as
            // its parent.
            base.Add(item);
            item.ParentElement = this;
        }
        /// <summary>
        /// Creates a new item of type UsableForVariant with the parent of this collection and adds it at the end of the collection.
        /// </summary>
        /// <returns>The new added UsableForVariant object.</returns>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public UsableForVariant AddNew()
        {
            // The item is created without a parent because the line after the add sets it.
            UsableForVariant newItem = new UsableForVariant();

            // As in Add, the item goes into the list before its parent is set.
            base.Add(newItem);
            newItem.ParentElement = this;

            return newItem;
        }
        /// <summary>
        /// Inserts an element into the UsableForVariantCollection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The UsableForVariant object to insert.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> index less than zero.-or- index is greater than count.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentNullException"> item is null.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> item contains at least one invalid property value.</exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public new void Insert(int index, UsableForVariant item)
        {
            // An index outside 0 to Count is rejected before the parent is touched.
            base.Insert(index, item);
            // Inserted items get this collection as parent, the same as added ones.
            item.ParentElement = this;
        }
    }
}
