namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System.Linq;
    using torneTec.SystemDesk.ContainerManager.ContainerApi;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
    
    
    /// <summary>
    /// The collection for type %RelatedDoc
    /// </summary>
    public interface IRelatedDocCollection : ICatalogObjectCollection<RelatedDoc>
    {
        
        /// <summary>
        /// Add an item of type %RelatedDoc to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(RelatedDoc item);
        
        /// <summary>
        /// Add a new item of type %RelatedDoc tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %RelatedDoc.</returns>
        RelatedDoc AddNew();
        
        /// <summary>
        /// Insert a new item of type %RelatedDoc to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %RelatedDoc.</param>
        void Insert(int index, RelatedDoc item);
    }

    
    /// <summary>
    /// The collection for type %Remark_ChoiceItem
    /// </summary>
    public interface IRemark_ChoiceItemsCollection : ICatalogObjectCollection<IRemark_ChoiceItem>
    {
        
        /// <summary>
        /// Returns a collection of all %Ps (Derived from Remark_ChoiceItem).
        /// </summary>
        ICatalogObjectCollection<P> Ps
        {
            // Get-only, so callers can read this subset but not replace it. It picks the P items
            // out of the mixed choice list, so its Count can be lower than the owning collection's
            // Count when Verbatim items are also present. New entries go through Add, AddNew<TT>
            // or Insert on the owning collection, where TT must implement IRemark_ChoiceItem and
            // have a public parameterless constructor.
            get;
        }
        
        /// <summary>
        /// Returns a collection of all %Verbatims (Derived from Remark_ChoiceItem).
        /// </summary>
        ICatalogObjectCollection<Verbatim> Verbatims
        {
            // Same shape as Ps, for Verbatim items. Positions in this subset need not match
            // positions in the owning collection, so an index passed to Insert or RemoveAt there
            // should come from the owning collection's IndexOf, not from this view.
            get;
        }
        
        /// <summary>
        /// Add an item of type %IRemark_ChoiceItem to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(IRemark_ChoiceItem item);
        
        /// <summary>
        /// Add a new item of type %IRemark_ChoiceItem tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %IRemark_ChoiceItem.</returns>
        TT AddNew<TT>()
            where TT : IRemark_ChoiceItem, new();
        
        /// <summary>
        /// Insert a new item of type %IRemark_ChoiceItem to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %IRemark_ChoiceItem.</param>
        void Insert(int index, IRemark_ChoiceItem item);
    }

    
    /// <summary>
    /// The collection for type %Role
    /// </summary>
    public interface IRoleCollection : ICatalogObjectCollection<Role>
    {
        
        /// <summary>
        /// Add an item of type %Role to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(Role item);
        
        /// <summary>
        /// Add a new item of type %Role tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %Role.</returns>
        Role AddNew();
        
        /// <summary>
        /// Insert a new item of type %Role to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %Role.</param>
        void Insert(int index, Role item);
    }

    
    /// <summary>
    /// The collection for type %Sdg
    /// </summary>
    public interface ISdgCollection : ICatalogObjectCollection<Sdg>
    {
        
        /// <summary>
        /// Add an item of type %Sdg to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(Sdg item);
        
        /// <summary>
        /// Add a new item of type %Sdg tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %Sdg.</returns>
        Sdg AddNew();
        
        /// <summary>
        /// Insert a new item of type %Sdg to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %Sdg.</param>
        void Insert(int index, Sdg item);
    }

    
    /// <summary>
    /// The collection for type %Sdg_ChoiceItem
    /// </summary>
    public interface ISdg_ChoiceItemsCollection : ICatalogObjectCollection<ISdg_ChoiceItem>
    {
        
        /// <summary>
        /// Returns a collection of all %Sds (Derived from Sdg_ChoiceItem).
        /// </summary>
        ICatalogObjectCollection<Sd> Sds
        {
            // Get-only subset of the Sd items in the mixed choice list. Its Count can be lower
            // than the owning collection's Count when Sdg items are also present. Add entries
            // through Add, AddNew<TT> or Insert on the owning collection; TT must implement
            // ISdg_ChoiceItem and have a public parameterless constructor.
            get;
        }
        
        /// <summary>
        /// Returns a collection of all %Sdgs (Derived from Sdg_ChoiceItem).
        /// </summary>
        ICatalogObjectCollection<Sdg> Sdgs
        {
            // Same shape as Sds, for Sdg items. Positions here need not match positions in the
            // owning collection, so take indexes for Insert or RemoveAt from the owning
            // collection.
            get;
        }
        
        /// <summary>
        /// Add an item of type %ISdg_ChoiceItem to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(ISdg_ChoiceItem item);
        
        /// <summary>
        /// Add a new item of type %ISdg_ChoiceItem tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %ISdg_ChoiceItem.</returns>
        TT AddNew<TT>()
            where TT : ISdg_ChoiceItem, new();
        
        /// <summary>
        /// Insert a new item of type %ISdg_ChoiceItem to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %ISdg_ChoiceItem.</param>
        void Insert(int index, ISdg_ChoiceItem item);
    }

    
    /// <summary>
    /// The collection for type %TeamMember
    /// </summary>
    public interface ITeamMemberCollection : ICatalogObjectCollection<TeamMember>
    {
        
        /// <summary>
        /// Add an item of type %TeamMember to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(TeamMember item);
        
        /// <summary>
        /// Add a new item of type %TeamMember tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %TeamMember.</returns>
        TeamMember AddNew();
        
        /// <summary>
        /// Insert a new item of type %TeamMember to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %TeamMember.</param>
        void Insert(int index, TeamMember item);
    }

    
    /// <summary>
    /// The collection for type %TeamMemberRef
    /// </summary>
    public interface ITeamMemberRefCollection : ICatalogObjectCollection<TeamMemberRef>
    {
        
        /// <summary>
        /// Add an item of type %TeamMemberRef to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(TeamMemberRef item);
        
        /// <summary>
        /// Add a new item of type %TeamMemberRef tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %TeamMemberRef.</returns>
        TeamMemberRef AddNew();
        
        /// <summary>
        /// Insert a new item of type %TeamMemberRef to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %TeamMemberRef.</param>
        void Insert(int index, TeamMemberRef item);
    }

    
    /// <summary>
    /// The collection for type %UsableForVariant
    /// </summary>
    public interface IUsableForVariantCollection : ICatalogObjectCollection<UsableForVariant>
    {
        
        /// <summary>
        /// Add an item of type %UsableForVariant to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(UsableForVariant item);
        
        /// <summary>
        /// Add a new item of type %UsableForVariant tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %UsableForVariant.</returns>
        UsableForVariant AddNew();
        
        /// <summary>
        /// Insert a new item of type %UsableForVariant to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %UsableForVariant.</param>
        void Insert(int index, UsableForVariant item);
    }

    
    /// <summary>
    /// The collection for type %V
    /// </summary>
    public interface IVCollection : ICatalogObjectCollection<V>
    {
        
        /// <summary>
        /// Add an item of type %V to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(V item);
        
        /// <summary>
        /// Add a new item of type %V tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %V.</returns>
        V AddNew();
        
        /// <summary>
        /// Insert a new item of type %V to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %V.</param>
        void Insert(int index, V item);
    }
}
