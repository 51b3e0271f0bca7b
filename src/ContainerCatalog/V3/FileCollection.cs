namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System.IO;
    using System.Collections.Generic;

    /// <summary xml:lang="en">
    /// Represents a collection of file objects.
    /// </summary>
    public class FileCollection : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectCollection<File>, IFileCollection
    {
        /// <summary xml:lang="en">
        /// Creates an object of type FILE collection.
        /// </summary>
        public FileCollection()
        {
        }

        /// <summary xml:lang="en">
        /// Creates an object of type FILE collection with the specified parent element.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public FileCollection(Foundation.ICatalogObjectBase parent) :
            base(parent)
        {
        }

        /// <summary xml:lang="en">
        /// Adds a new file to the end of this list.
        /// </summary>
        /// <param name="item">The file to add to the list.</param>
        public new void Add(File item)
        {
            base.Add(item);
            // ParentElement is set after adding so the file reports this collection as its parent
            // and can find its root.
            item.ParentElement = this;
        }

        /// <summary xml:lang="en">
        /// Addes a new file configuration object to the end of the collection.
        /// </summary>
        public new File AddNew()
        {
            var item = new File();
            base.Add(item);
            item.ParentElement = this;
            return item;
        }


        /// <summary xml:lang="en">
        /// Insert a new file at a given position into this list.
        /// </summary>
        /// <param name="index">The index of the element before which a new file is to be inserted.</param>
        /// <param name="item">The file to add to this list.</param>
        public new void Insert(int index, File item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }

        /// <summary xml:lang="en">
        /// Gets a file from this list with the given name.
        /// Note: this accessor operates *case sensitive* and returns null if no matching file was found.
        /// </summary>
        /// <param name="name">The name of the file to get from this list.</param>
        public File this[string name]
        {
            get
            {
                foreach (File item in this)
                {
                    // Comparison is ordinal and case-sensitive, and the first match wins when
                    // several files share a Value.
                    if (item.Value == name)
                    {
                        return item;
                    }
                }
                return null;
            }

            set
            {
                for (var i = 0; i < Count; i++)
                {
                    // This indexer replaces the first entry with a matching Value; with no match
                    // the item is appended instead.
                    if (this[i].Value == name)
                    {
                        this[i] = value;
                        return;
                    }
                }
                // Add also sets the parent of the appended item; null is not added.
                if (value != null)
                {
                    Add(value);
                }
            }
        }

        /// <summary xml:lang="en">
        /// Returns a collection of new file collections filtered by the given category.
        /// </summary>
        public IFileCollection FilterByCategory(params string[] categories)
        {
            // The result is a new collection holding the same File objects, not copies; Add
            // re-parents each one to the filtered collection.
            IFileCollection filteredFiles = new FileCollection();
            foreach (File file in this)
            {
                // A file is added once per matching entry, so a category given twice adds the file
                // twice.
                foreach (var category in categories)
                {
                    if (file.Type == category)
                        filteredFiles.Add(file);
                }
            }
            return filteredFiles;
        }


        /// <summary xml:lang="en">
        /// Returns a collection of new file collections filtered by the given fileExtension.
        /// </summary>
        public IFileCollection FilterByExtension(params string[] extensions)
        {
            IFileCollection filteredFiles = new FileCollection();
            foreach (File file in this)
            {
                // FileInfo throws on a null Value or on characters invalid in a path, which aborts
                // the whole filter.
                var fi = new FileInfo(file.Value);
                foreach (var extension in extensions)
                {
                    // Only the file extension is lowercased, so extensions must be passed in
                    // lowercase and with the leading dot, e.g. ".xml".
                    if (fi.Extension.ToLower() == extension)
                        filteredFiles.Add(file);
                }
            }
            return filteredFiles;
        }

        /// <summary xml:lang="en">
        /// Returns a collection of new file collections filtered by the given SyncOperations.
        /// </summary>
        public IFileCollection FilterBySyncOperation(params SyncOperationEnum[] syncOperations)
        {
            IFileCollection filteredFiles = new FileCollection();
            foreach (File file in this)
            {
                foreach (var syncOperation in syncOperations)
                {
                    // As with categories, a repeated sync operation in the arguments yields
                    // duplicate entries.
                    if (file.SyncOperation == syncOperation)
                        filteredFiles.Add(file);
                }
            }
            return filteredFiles;
        }


        /// <summary xml:lang="en">
        /// Gets a list of file names.
        /// </summary>
        public IList<string> FileNames
        {
            get
            {
                IList<string> fileNames = new List<string>();
                foreach (File file in this)
                {
                    // The list is rebuilt on each access and may contain null or duplicate names.
                    fileNames.Add(file.Value);
                }

                return fileNames;
            }
        }
    }
}
