using System.Windows.Forms;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    /// <summary>
    /// Implementation class for container (zip) file and catalog file(s) related interactions
    /// like referencing of the files, id checks, syncing handling, etc.
    /// </summary>
    public class FileAccessor : FileAccessorBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileSynchronizer">The owning file synchronizer</param>
        /// <param name="kind">Specifies the kind of accessor, like source file, target file, new target file etc.</param>
        public FileAccessor(FileSynchronizer fileSynchronizer, FileAccessorKind kind)
            : base(fileSynchronizer, kind)
        {
        }

        #region Properties

        /// <summary>
        /// Get the referencing FileSynchronizer object if applicable
        /// </summary>
        public FileSynchronizer FileSynchronizer
        {
            get { return Parent as FileSynchronizer; }
        }

        /// <summary>
        /// Get the File catalog object if applicable
        /// </summary>
        public ContainerCatalog.V3.File File
        {
            get
            {
                // Target and Source return the entries the synchronizer already holds, so edits to
                // them change the catalog. NewTarget builds a fresh File on every read, so
                // anything assigned to it is lost on the next access.
                if (Kind == FileAccessorKind.Target)
                    return FileSynchronizer.TargetFile;
                if (Kind == FileAccessorKind.Source)
                    return FileSynchronizer.SourceFile;
                if (Kind == FileAccessorKind.NewTarget)
                {
                    var targetFile = new ContainerCatalog.V3.File();
                    // Without a source file the new target stays an empty File with a null Value,
                    // and Name then returns null.
                    if (FileSynchronizer.SourceFile != null)
                    {
                        // The merge runs before Value is set, so the computed target name always
                        // overrides any name copied from the source.
                        FileSynchronizer.SourceFile.MergeTo(targetFile);
                        targetFile.Value = WorkflowManager.GetNewTargetFileFullName(FileSynchronizer);
                    }
                    return targetFile;
                }
                return null;
            }
        }

        /// <summary>
        /// If applicable, get the file category (Workflow/Project/Settings) of the file type
        /// </summary>
        public FileCategory FileCategory
        {
            get
            {
                if (File != null)
                    return WorkflowManager.GetFileCategory(File);
                return null;
            }
        }

        /// <summary>
        /// Flag that tells, if the file should be checked for existenc
        /// </summary>
        public bool EnableExistenceCheck
        {
            get
            {
                // Files whose type maps to no category default to being checked.
                if (FileCategory != null)
                    return FileCategory.EnableExistenceCheck;
                return true;
            }
        }

        /// <summary>
        /// Flag that tells, if the file should be synchronized (copy) from its source
        /// </summary>
        public bool EnableCopy
        {
            get
            {
                // As with the existence check, files without a category default to being copied.
                if (FileCategory != null)
                    return FileCategory.EnableCopy;
                return true;
            }
        }

        /// <summary>
        /// Get the file name from the File catalog object
        /// </summary>
        public override string Name
        {
            get { return File != null ? File.Value : null; }
        }

        /// <summary>
        /// Get the referencing basedirectory
        /// </summary>
        public override string BaseDirectory
        {
            get
            {
                string basedirectory = null;
                // Returns null when the block or catalog synchronizer is missing; Select and
                // MoveTo pass this base to UriTools as it is.
                if (FileSynchronizer.AblockSynchronizer != null
                    && FileSynchronizer.AblockSynchronizer.CatalogSynchronizer != null)
                {
                    CatalogFileAccessor catalogAccessor = null;
                    if (Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                        catalogAccessor = FileSynchronizer.AblockSynchronizer.CatalogSynchronizer.TargetCatalogFileAccessor;
                    else if (Kind == FileAccessorKind.Source)
                        catalogAccessor = FileSynchronizer.AblockSynchronizer.CatalogSynchronizer.SourceCatalogFileAccessor;
                    // A Kind other than Source, Target or NewTarget leaves catalogAccessor null,
                    // and reading FullName then throws.
                    basedirectory = System.IO.Path.GetDirectoryName(catalogAccessor.FullName);
                }
                return basedirectory;
            }
        }

        /// <summary>
        /// Get the referencing ContainerSynchronizer 
        /// </summary>
        public ContainerSynchronizer ContainerSynchronizer
        {
            get
            {
                // Unlike BaseDirectory, this also tolerates a missing FileSynchronizer.
                if (FileSynchronizer != null && FileSynchronizer.AblockSynchronizer != null
                    && FileSynchronizer.AblockSynchronizer.CatalogSynchronizer != null)
                {
                    return FileSynchronizer.AblockSynchronizer.CatalogSynchronizer.ContainerSynchronizer;
                }
                return null;
            }
        }

        /// <summary>
        /// Get the referencing Catalog object
        /// </summary>
        public ContainerCatalog.V3.Catalog Catalog
        {
            get
            {
                if (FileSynchronizer != null && FileSynchronizer.AblockSynchronizer != null
                    && FileSynchronizer.AblockSynchronizer.CatalogSynchronizer != null)
                {
                    if (Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                        return FileSynchronizer.AblockSynchronizer.CatalogSynchronizer.TargetCatalog;
                    if (Kind == FileAccessorKind.Source)
                        return FileSynchronizer.AblockSynchronizer.CatalogSynchronizer.SourceCatalog;
                }
                return null;
            }
        }

        /// <summary>
        /// Get the container name of the referencing container
        /// </summary>
        public string ContainerName
        {
            get
            {
                var containerSynchronizer = ContainerSynchronizer;
                if (containerSynchronizer != null)
                {
                    if (Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                    {
                        if (containerSynchronizer.TargetContainer != null)
                            return containerSynchronizer.TargetContainer.Name;
                    }
                    if (Kind == FileAccessorKind.Source)
                    {
                        if (containerSynchronizer.SourceContainer != null)
                            return containerSynchronizer.SourceContainer.Name;
                    }
                }
                // If the container has no name, or there is no container, the catalog short name
                // is used as a fallback.
                if (Catalog != null && Catalog.ShortName != null)
                    return Catalog.ShortName.Value;
                return null;
            }
        }

        /// <summary>
        /// Get the filename of the referencing catalog
        /// </summary>
        public virtual string CatalogFileFullName
        {
            get
            {
                var containerSynchronizer = ContainerSynchronizer;
                if (containerSynchronizer != null)
                {
                    if (Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                    {
                        // The null check is on the container, but the value read is the catalog
                        // file accessor of the container synchronizer.
                        if (containerSynchronizer.TargetContainer != null)
                            return containerSynchronizer.TargetCatalogFileAccessor.FullName;
                    }
                    if (Kind == FileAccessorKind.Source)
                    {
                        if (containerSynchronizer.SourceContainer != null)
                            return containerSynchronizer.SourceCatalogFileAccessor.FullName;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Check if the referencing file or directory exists, if the existence check is enabled
        /// </summary>
        public override bool CheckExists()
        {
            // When the category turns the check off, a missing file still counts as present, so
            // callers never report it.
            return !EnableExistenceCheck || base.CheckExists();
        }

        /// <summary>
        /// Check if the referencing directory exists, if the existence check is enabled
        /// </summary>
        public override bool CheckDirectoryExists()
        {
            return !EnableExistenceCheck || base.CheckDirectoryExists();
        }

        /// <summary>
        /// Check if the referencing file or directory is writable, if the existence check is enabled
        /// </summary>
        public override bool CheckIsWritable()
        {
            // Writability is controlled by the existence-check flag too; there is no separate flag
            // for it.
            return !EnableExistenceCheck || base.CheckIsWritable();
        }

        /// <summary>
        /// Copy the referencing file or directory to a target file accessor
        /// </summary>
        /// <param name="targetFileAccessor">The accessor of the copy target</param>
        public override bool CopyTo(IFileAccessor targetFileAccessor)
        {
            // Reports success without copying when copying is disabled, so callers cannot tell a
            // skipped copy from a finished one.
            return !EnableCopy || base.CopyTo(targetFileAccessor);
        }

        /// <summary>
        /// Check if parent (catalog) is writable
        /// </summary>
        public override bool IsWritableElement
        {
            get
            {
                var parentFileSyncronizer = Parent as FileSynchronizer;
                if (parentFileSyncronizer != null
                    && parentFileSyncronizer.AblockSynchronizer != null
                    && parentFileSyncronizer.AblockSynchronizer.CatalogSynchronizer != null)
                {
                    var cataLogSynchronizer = parentFileSyncronizer.AblockSynchronizer.CatalogSynchronizer;
                    // NewTarget is never blocked here; only Source and Target look at their
                    // catalog file's writability.
                    if (Kind == FileAccessorKind.Source
                        && !cataLogSynchronizer.SourceCatalogFileAccessor.IsWritable)
                    {
                        return false;
                    }
                    if (Kind == FileAccessorKind.Target
                        && !cataLogSynchronizer.TargetCatalogFileAccessor.IsWritable)
                    {
                        return false;
                    }
                }
                // Without a full synchronizer chain the element counts as writable.
                return true;
            }
        }

        /// <summary>
        /// Sets the File catalog object if applicable
        /// </summary>
        /// <remarks>This function only updates the catalog file entry!!</remarks>
        public override bool Select(string newFileName)
        {
            if (Kind != FileAccessorKind.NewTarget && IsWritableElement)
            {
                // The catalog stores the path relative to the catalog directory. NewTarget is
                // refused, as its File is built anew on every read.
                File.Value = UriTools.GetRelativeFileName(BaseDirectory, newFileName);
                return true;
            }
            new ContainerManager.ContainerApi.Messages.ElementNotWritableMessage("Container").Submit();
            return false;
        }

        /// <summary>
        /// Renames the underlying catalog file object according to the given new file name
        /// </summary>
        /// <remarks>This function only updates the catalog file entry!!</remarks>
        public override bool MoveTo(string newFileName)
        {
            // NewTarget is refused, as its name is built anew on every read and would not keep
            // the new one.
            if (Kind == FileAccessorKind.NewTarget || !IsWritableElement)
            {
                new ContainerManager.ContainerApi.Messages.ElementNotWritableMessage("Container").Submit();
                return false;
            }

            // The incoming name may be relative; it is resolved against the catalog directory
            // before the move.
            var fileName = UriTools.GetAbsoluteFileName(BaseDirectory, newFileName);
            // The catalog entry is updated only after the base move succeeds, so a failed move
            // leaves the entry unchanged.
            var ret = base.MoveTo(fileName);
            if (!ret)
                return false;

            File.Value = UriTools.GetRelativeFileName(BaseDirectory, fileName);
            return true;
        }

        #endregion
    }
}
