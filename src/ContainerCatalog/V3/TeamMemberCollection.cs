namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// A ordered collection of objects of type TeamMember.
    /// </summary>
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class TeamMemberCollection : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectCollection<TeamMember>, ITeamMemberCollection
    {
        /// <summary>
        /// Initializes a new instance of the TeamMemberCollection class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberCollection()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the TeamMemberCollection class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberCollection(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Adds the given object to the end of the TeamMemberCollection.
        /// </summary>
        /// <param name="item">The TeamMember object to be added to the end of the TeamMemberCollection, must be not null.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentNullException"> item is null.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> item contains at least one invalid property value.</exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public new void Add(TeamMember item)
        {
            // The base call runs first, so an item it rejects as null or invalid never has its
            // parent changed; only an accepted item is re-parented to this collection.
            base.Add(item);
            // The parent is set to the collection itself, not to the collection's parent object,
            // whatever parent the item was built with.
            item.ParentElement = this;
        }
        /// <summary>
        /// Creates a new item of type TeamMember with the parent of this collection and adds it at the end of the collection.
        /// </summary>
        /// <returns>The new added TeamMember object.</returns>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMember AddNew()
        {
            // The item is created without a parent because the line after the add sets it.
            TeamMember newItem = new TeamMember();

            // Adding before setting the parent matches Add, so a rejected item is never left
            // pointing at this collection.
            base.Add(newItem);
            newItem.ParentElement = this;

            return newItem;
        }
        /// <summary>
        /// Inserts an element into the TeamMemberCollection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The TeamMember object to insert.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> index less than zero.-or- index is greater than count.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentNullException"> item is null.</exception>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException"> item contains at least one invalid property value.</exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public new void Insert(int index, TeamMember item)
        {
            // An index below zero or above Count is rejected here, before the parent is touched;
            // an index equal to Count appends.
            base.Insert(index, item);
            // Inserted items get this collection as parent, the same as items added through Add.
            item.ParentElement = this;
        }
    }
}
