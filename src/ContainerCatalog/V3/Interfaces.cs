using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    ///     Interface that must be implemented by the choice items of an Ablock (Arefs, Files).
    /// </summary>
    public interface IAblock_ChoiceItem : ICatalogObject
    {
    }

    /// <summary>
    ///     Interface that must be implemented by the choice items of an Arefs (Aref, ArefMoved).
    /// </summary>
    public interface IArefs_ChoiceItem : ICatalogObject
    {
    }

    /// <summary>
    ///     Interface that must be implemented by the choice items of a Remark (P, Verbatim).
    /// </summary>
    public interface IRemark_ChoiceItem : ICatalogObject
    {
    }

    /// <summary>
    ///     Interface that must be implemented by the Ablock collection.
    /// </summary>
    public interface IAblockCollection : ICatalogObjectCollection<Ablock>
    {
        /// <summary>
        ///     Gets a Ablock object of the specified full name.
        /// </summary>
        Ablock this[string name] { get; }

        /// <summary>
        ///     Adds a new Ablock instance and returns it.
        /// </summary>
        Ablock AddNew();

        /// <summary>
        ///     Adds a Ablock instance.
        /// </summary>
        void Add(
            Ablock item
            );

        /// <summary>
        ///     Inserts a Ablock instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            Ablock item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the Aref / Ablock collection.
    /// </summary>
    public interface IArefs_ChoiceItemsCollection : ICatalogObjectCollection<IArefs_ChoiceItem>
    {
        /// <summary>
        ///     Gets a collection containing all Aref references of this collection.
        /// </summary>
        ICatalogObjectCollection<Aref> Arefs { get; }

        /// <summary>
        ///     Gets a collection containing all ArefMoved references of this collection.
        /// </summary>
        ICatalogObjectCollection<ArefMoved> ArefMoveds { get; }

        /// <summary>
        ///     Adds a new Aref or ArefMoved object and returns it.
        /// </summary>
        TT AddNew<TT>() where TT : IArefs_ChoiceItem, new();

        /// <summary>
        ///     Adds a Aref or ArefMoved instance.
        /// </summary>
        void Add(
            IArefs_ChoiceItem item
            );

        /// <summary>
        ///     Inserts a Aref or ArefMoved instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            IArefs_ChoiceItem item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the CompanyData collection.
    /// </summary>
    public interface ICompanyDataCollection : ICatalogObjectCollection<CompanyData>
    {
        /// <summary>
        ///     Adds a new CompanyData instance and returns it.
        /// </summary>
        CompanyData AddNew();

        /// <summary>
        ///     Adds a CompanyData instance.
        /// </summary>
        void Add(
            CompanyData item
            );

        /// <summary>
        ///     Inserts a CompanyData instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            CompanyData item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the CompanyDocInfo collection.
    /// </summary>
    public interface ICompanyDocInfoCollection : ICatalogObjectCollection<CompanyDocInfo>
    {
        /// <summary>
        ///     Adds a new CompanyDocInfo instance and returns it.
        /// </summary>
        CompanyDocInfo AddNew();

        /// <summary>
        ///     Adds a CompanyDocInfo instance.
        /// </summary>
        void Add(
            CompanyDocInfo item
            );

        /// <summary>
        ///     Inserts a CompanyDocInfo instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            CompanyDocInfo item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the CompanyRevisionInfo collection.
    /// </summary>
    public interface ICompanyRevisionInfoCollection : ICatalogObjectCollection<CompanyRevisionInfo>
    {
        /// <summary>
        ///     Adds a new CompanyRevisionInfo instance and returns it.
        /// </summary>
        CompanyRevisionInfo AddNew();

        /// <summary>
        ///     Adds a CompanyRevisionInfo instance.
        /// </summary>
        void Add(
            CompanyRevisionInfo item
            );

        /// <summary>
        ///     Inserts a CompanyRevisionInfo instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            CompanyRevisionInfo item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the DocRevision collection.
    /// </summary>
    public interface IDocRevisionCollection : ICatalogObjectCollection<DocRevision>
    {
        /// <summary>
        ///     Adds a new DocRevision instance and returns it.
        /// </summary>
        DocRevision AddNew();

        /// <summary>
        ///     Adds a DocRevision instance.
        /// </summary>
        void Add(
            DocRevision item
            );

        /// <summary>
        ///     Inserts a DocRevision instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            DocRevision item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the File collection.
    /// </summary>
    public interface IFileCollection : ICatalogObjectCollection< File>
    {
        /// <summary>
        ///     Gets a File object of the specified full name.
        /// </summary>
        File this[string name] { get; }

        /// <summary>
        ///     Gets a list of file names.
        /// </summary>
        System.Collections.Generic.IList<string> FileNames { get; }

        /// <summary>
        ///     Filters the File items by category.
        /// </summary>
        IFileCollection FilterByCategory(
            params string[] categories
            );

        /// <summary>
        ///     Filters the File items by extension.
        /// </summary>
        IFileCollection FilterByExtension(
            params string[] extensions
            );

        /// <summary>
        ///     Filters the File items by synchronization operation.
        /// </summary>
        IFileCollection FilterBySyncOperation(
            params SyncOperationEnum[] syncOperations
            );

        /// <summary>
        ///     Adds a new File instance and returns it.
        /// </summary>
        File AddNew();

        /// <summary>
        ///     Adds a File instance.
        /// </summary>
        void Add(
            File item
            );

        /// <summary>
        ///     Inserts a File instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            File item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the L10 collection.
    /// </summary>
    public interface IL10Collection : ICatalogObjectCollection<L10>
    {
        /// <summary>
        ///     Adds a new L10 instance and returns it.
        /// </summary>
        L10 AddNew();

        /// <summary>
        ///     Adds a L10 instance.
        /// </summary>
        void Add(
            L10 item
            );

        /// <summary>
        ///     Inserts a L10 instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            L10 item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the L1 collection.
    /// </summary>
    public interface IL1Collection : ICatalogObjectCollection<L1>
    {
        /// <summary>
        ///     Adds a new L1 instance and returns it.
        /// </summary>
        L1 AddNew();

        /// <summary>
        ///     Adds a L1 instance.
        /// </summary>
        void Add(
            L1 item
            );

        /// <summary>
        ///     Inserts a L1 instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            L1 item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the L2 collection.
    /// </summary>
    public interface IL2Collection : ICatalogObjectCollection<L2>
    {
        /// <summary>
        ///     Adds a new L2 instance and returns it.
        /// </summary>
        L2 AddNew();

        /// <summary>
        ///     Adds a L2 instance.
        /// </summary>
        void Add(
            L2 item
            );

        /// <summary>
        ///     Inserts a L2 instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            L2 item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the L4 collection.
    /// </summary>
    public interface IL4Collection : ICatalogObjectCollection<L4>
    {
        /// <summary>
        ///     Adds a new L4 instance and returns it.
        /// </summary>
        L4 AddNew();

        /// <summary>
        ///     Adds a L4 instance.
        /// </summary>
        void Add(
            L4 item
            );

        /// <summary>
        ///     Inserts a L4 instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            L4 item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the L5 collection.
    /// </summary>
    public interface IL5Collection : ICatalogObjectCollection<L5>
    {
        /// <summary>
        ///     Adds a new L5 instance and returns it.
        /// </summary>
        L5 AddNew();

        /// <summary>
        ///     Adds a L5 instance.
        /// </summary>
        void Add(
            L5 item
            );

        /// <summary>
        ///     Inserts a L5 instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            L5 item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the MatchingDci collection.
    /// </summary>
    public interface IMatchingDciCollection : ICatalogObjectCollection<MatchingDci>
    {
        /// <summary>
        ///     Adds a new MatchingDci instance and returns it.
        /// </summary>
        MatchingDci AddNew();

        /// <summary>
        ///     Adds a MatchingDci instance.
        /// </summary>
        void Add(
            MatchingDci item
            );

        /// <summary>
        ///     Inserts a MatchingDci instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            MatchingDci item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the Modification collection.
    /// </summary>
    public interface IModificationCollection : ICatalogObjectCollection<Modification>
    {
        /// <summary>
        ///     Adds a new Modification instance and returns it.
        /// </summary>
        Modification AddNew();

        /// <summary>
        ///     Adds a Modification instance.
        /// </summary>
        void Add(
            Modification item
            );

        /// <summary>
        ///     Inserts a Modification instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            Modification item
            );
    }

    /// <summary>
    ///     Interface that must be implemented by the MsrQueryArg collection.
    /// </summary>
    public interface IMsrQueryArgCollection : ICatalogObjectCollection<MsrQueryArg>
    {
        /// <summary>
        ///     Adds a new MsrQueryArg instance and returns it.
        /// </summary>
        MsrQueryArg AddNew();

        /// <summary>
        ///     Adds a MsrQueryArg instance.
        /// </summary>
        void Add(
            MsrQueryArg item
            );

        /// <summary>
        ///     Inserts a MsrQueryArg instance at the specified index.
        /// </summary>
        void Insert(
            int index,
            MsrQueryArg item
            );
    }
}
