namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// A ordered collection of objects of type TeamMemberRef.
    /// </summary>
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class TeamMemberRefCollection : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectCollection<TeamMemberRef>, ITeamMemberRefCollection
    {
        /// <summary>
        /// Initializes a new instance of the TeamMemberRefCollection class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberRefCollection()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the TeamMemberRefCollection class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberRefCollection(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Adds the given object to the end of the TeamMemberRefCollection.
        /// </summary>
        /// <param name="item">The TeamMemberRef object to be added to the end of the TeamMemberRefCollection, must be not null.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentNullException"> item is null.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> item contains at least one invalid property value.</exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public new void Add(TeamMemberRef item)
        {
            // The base call runs first, so a null or invalid reference is rejected before any
            // parent is set.
            base.Add(item);
            // The parent becomes this collection, replacing whatever parent the item was created
            // with.
            item.ParentElement = this;
        }
        /// <summary>
        /// Creates a new item of type TeamMemberRef with the parent of this collection and adds it at the end of the collection.
        /// </summary>
        /// <returns>The new added TeamMemberRef object.</returns>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberRef AddNew()
        {
            // A new reference starts with every attribute and its value null, so it writes no
            // attributes until they are set.
            TeamMemberRef newItem = new TeamMemberRef();

            // As in Add, the item goes into the list before its parent is set.
            base.Add(newItem);
            newItem.ParentElement = this;

            return newItem;
        }
        /// <summary>
        /// Inserts an element into the TeamMemberRefCollection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The TeamMemberRef object to insert.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> index less than zero.-or- index is greater than count.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentNullException"> item is null.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> item contains at least one invalid property value.</exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public new void Insert(int index, TeamMemberRef item)
        {
            // Index checks in the base call run before the parent changes, so a failed insert
            // leaves the item as it was.
            base.Insert(index, item);
            // Inserted references get this collection as parent, the same as added ones.
            item.ParentElement = this;
        }
    }
}
