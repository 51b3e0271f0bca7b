namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using Foundation;
    using ContainerApi.Messages;

    /// <summary xml:lang="en">
    /// Represents the validation visitor applied to CATALOG and FILE elements of containers.
    /// </summary>
    public class ValidationVisitor : IVisitor
    {
        private int _currentLevel;
        private readonly string _catalogFile;
        /// <summary>
        /// Starts unbounded so a default visitor walks the whole hierarchy.
        /// </summary>
        private int _maxLevel = int.MaxValue;

        /// <summary xml:lang="en">
        /// Constructor for a ValidationVisitor
        /// </summary>
        public ValidationVisitor()
        {
        }

        /// <summary xml:lang="en">
        /// Constructor for a ValidationVisitor that takes the respective Catalog.xml file to validate
        /// </summary>
        public ValidationVisitor(string catalogFile)
        {
            _catalogFile = catalogFile;
        }

        /// <summary xml:lang="en">
        /// Visits the defined elements.
        /// </summary>
        /// <param name="item">An object to validate.</param>
        public void Visit<T>(T item)
        {
            // Other node types are visited without any check.
            if (item is Catalog)
            {
                Validate(item as Catalog);
            }
            else if(item is File)
            {
                Validate(item as File);
            }
        }

        /// <summary>
        /// Gets or sets the current level.
        /// </summary>
        /// <value>The current level within the container hierarchy.</value>
        public int CurrentLevel
        {
            get { return _currentLevel; }
            set { _currentLevel = value; }
        }

        /// <summary>
        /// Gets or sets the maximum level.
        /// </summary>
        /// <value>The maximum level within the container hierarchy.</value>
        public int MaxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        /// <summary>
        /// Gets the catalog file.
        /// </summary>
        /// <value>The catalog file.</value>
        public string CatalogFile
        {
            get { return _catalogFile; }
        }

        private void Validate(Catalog catalog)
        {
            // Problems are reported as submitted messages rather than thrown, so validation
            // continues after each finding.
            if (catalog.ShortName == null || string.IsNullOrEmpty(catalog.ShortName.Value))
            {
                new CatalogValidationMessage("The catalog name must not be null or empty.", CatalogFile).Submit();
            }
            if (catalog.Category == null)
            {
                new CatalogValidationMessage("The category name must not be null or empty.", CatalogFile).Submit();

            }
            else
            {
                // The category value itself is checked only when the CATEGORY element exists.
                WorkflowManager.CheckContainerCategoryName(catalog.Category.Value);
            }
        }

        private void Validate(File file)
        {
            // The file category is checked even when Type is null, so CheckFileCategoryName
            // receives whatever was read, including null.
            WorkflowManager.CheckFileCategoryName(file.Type);

            // An empty Value would be written as an empty FILE element.
            if (string.IsNullOrEmpty(file.Value))
            {
                new CatalogValidationMessage("The value of a FILE element must not be null or empty.", CatalogFile).Submit();
            }
        }
    }
}
