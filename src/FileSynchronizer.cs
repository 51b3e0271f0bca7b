using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using File = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.File;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    /// <summary>
    /// This is the original implementation of a file synchronizer.
    /// There is no predecessor, so this.SourceObject and this.TargetObject are set to the corresponding local
    /// member protected by this.
    /// </summary>
    public class FileSynchronizer : SynchronizerBase
    {
        #region private members
        /// <summary>
        /// Member behind "SourceFileAccessor"
        /// </summary>
        private FileAccessor _sourceFileAccessor;
        /// <summary>
        /// Member behind "TargetFileAccessor"
        /// </summary>
        private FileAccessor _targetFileAccessor;
        /// <summary>
        /// Member behind "NewTargetFileAccessor"
        /// </summary>
        private FileAccessor _newTargetFileAccessor;
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the FileSynchronizer class
        /// </summary>
        /// <param name="parent">Parent synchronizer of same kind.</param>
        public FileSynchronizer(ISynchronizer parent) : base(parent) { }
        #endregion

        #region additional properties
        /// <summary>
        /// The related analysis block synchronizer
        /// </summary>
        public AblockSynchronizer AblockSynchronizer
        {
            // Null when the parent is not an analysis block synchronizer; every caller below
            // checks for that before use, except the static CheckVariableExists.
            get { return Parent as AblockSynchronizer; }
        }
        /// <summary>
        /// The related source file (or null)
        /// </summary>
        public File SourceFile
        {
            get { return SourceObject as File; }
            set { SourceObject = value; }
        }
        /// <summary>
        /// The related target file (or null)
        /// </summary>
        public File TargetFile
        {
            get { return TargetObject as File; }
            set { TargetObject = value; }
        }
        /// <summary>
        /// The file accessor for the source file
        /// </summary>
        public FileAccessor SourceFileAccessor
        {
            get
            {
                if (_sourceFileAccessor == null)
                {
                    // Created lazily once and reused, so state kept by the accessor survives
                    // between calls.
                    _sourceFileAccessor = new FileAccessor(this, FileAccessorKind.Source);
                }
                return _sourceFileAccessor;
            }
        }
        /// <summary>
        /// The file accessor for the target file
        /// </summary>
        public FileAccessor TargetFileAccessor
        {
            get
            {
                if (_targetFileAccessor == null)
                {
                    _targetFileAccessor = new FileAccessor(this, FileAccessorKind.Target);
                }
                return _targetFileAccessor;
            }
        }
        /// <summary>
        /// The file accessor for a possibly new target file
        /// </summary>
        public FileAccessor NewTargetFileAccessor
        {
            get
            {
                if (_newTargetFileAccessor == null)
                {
                    _newTargetFileAccessor = new FileAccessor(this, FileAccessorKind.NewTarget);
                }
                return _newTargetFileAccessor;
            }
        }
        /// <summary>
        /// Flag that shows whether the catalog on source side is virtual or not
        /// </summary>
        public bool SourceCatalogIsVirtual
        {
            get
            {
                // False rather than an exception when any link of the chain to the source catalog
                // is missing.
                if ((AblockSynchronizer != null) && (AblockSynchronizer.CatalogSynchronizer != null) &&
                    (AblockSynchronizer.CatalogSynchronizer.SourceCatalog != null) && (AblockSynchronizer.CatalogSynchronizer.SourceCatalog.IsVirtual))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Flag that shows whether the file in virtual state or not
        /// </summary>
        public bool SourceFileIsVirtual
        {
            get
            {
                if ((SourceFile != null) && SourceFile.IsVirtual)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Flag that shows whether the target file is total identical to the source file as described here:
        /// Not only the name, but also the category has to be identical.
        /// </summary>
        public override bool TargetIsIdenticalToSource
        {
            get
            {
                // Equal contents alone are not enough: the parent block must also be identical,
                // which covers the category rule from the summary.
                return (
                    (DiffStatus == DiffStatusEnum.Equal) &&
                    (AblockSynchronizer != null) &&
                    AblockSynchronizer.TargetIsIdenticalToSource);
            }
        }
        /// <summary>
        /// Flag that shows, if the source file (and the parent analysis block) can be modified and deleted.
        /// </summary>
        public override bool SourceIsWritable
        {
            get
            {
                bool isWritable;
                if (SourceFile != null)
                {
                    // A missing source file counts as writable; only the parent block can then
                    // make the result false.
                    isWritable = SourceFileAccessor.IsWritable;
                }
                else
                {
                    isWritable = true;
                }

                // maybe the parent block is not writsable, e.g. on use file sync action
                if (AblockSynchronizer != null)
                {
                    isWritable = isWritable && AblockSynchronizer.SourceIsWritable;
                }

                return isWritable;
            }
        }
        /// <summary>
        /// Flag that shows, if the target file (and the parent analysis block) can be modified and deleted.
        /// </summary>
        public override bool TargetIsWritable
        {
            get
            {
                bool isWritable;
                if (TargetFile != null)
                {
                    isWritable = TargetFileAccessor.IsWritable;
                }
                else
                {
                    isWritable = true;
                }

                // maybe the parent block is not writsable, e.g. on use file sync action
                if (AblockSynchronizer != null)
                {
                    // The parent block can veto writing even when the file itself is writable,
                    // e.g. on a use action.
                    isWritable = isWritable && AblockSynchronizer.TargetIsWritable;
                }

                return isWritable;
            }
        }
        /// <summary>
        /// Owner of the the file synchronizer which is the owner of the parent ablock synchronizer if exists;
        /// otherwise it is the application name.
        /// </summary>
        public override string TargetOwner
        {
            get
            {
                if (AblockSynchronizer != null)
                {
                    return AblockSynchronizer.TargetOwner;
                }
                else
                {
                    // Without a parent block the application name is used as owner, so this never
                    // returns the owner of another block.
                    return WorkflowManager.ApplicationName;
                }
            }
        }
        /// <summary>
        /// Get the file accessor for source or target side.
        /// </summary>
        /// <param name="side">Source or target</param>
        /// <returns>Depending on parameters source file accessor or target file accessor.</returns>
        public FileAccessor GetFileAccessor(SourceTargetChooser side)
        {
            switch (side)
            {
                case SourceTargetChooser.Source:
                    return SourceFileAccessor;
                case SourceTargetChooser.Target:
                    return TargetFileAccessor;
            }
            // Any other chooser value yields null, so callers must check the result.
            return null;
        }
        #endregion

        #region additional methods
        /// <summary>
        /// Overridable initialize method of the file synchronizer. It sets default empty category and
        /// calls the base method.
        /// </summary>
        public override void Initialize()
        {
            // The base runs first so the sync operations reset below are not overwritten by it.
            base.Initialize();
            if (SourceFile != null)
            {
                SourceFile.SyncOperation = SyncOperationEnum.None;
                // A virtual source catalog always gets its category recomputed, even when the
                // source file already has one.
                if (string.IsNullOrEmpty(SourceFile.Type) || SourceCatalogIsVirtual)
                {
                    if (TargetFile != null && !string.IsNullOrEmpty(TargetFile.Type)
                        && WorkflowManager.GetValidFileCategories(SourceFile.Value, ScopeEnum.Undefined).Contains(TargetFile.Type))
                    {
                        // The target category is kept only when the workflow allows it for this
                        // file name; otherwise a default category and mime type are set together.
                        SourceFile.Type = TargetFile.Type;     // Use target category for source, if is supported.
                    }
                    else
                    {
                        SourceFile.Type = WorkflowManager.GetDefaultFileCategory(SourceFile.Value, ScopeEnum.Undefined);
                        SourceFile.MimeType = WorkflowManager.GetDefaultFileMimetype(SourceFile.Value, ScopeEnum.Undefined);
                    }
                }
            }
            if (TargetFile != null)
            {
                TargetFile.SyncOperation = SyncOperationEnum.None;
            }
        }
        /// <summary>
        /// Overridable DiffStatus analysis method of the file synchronizer.
        /// </summary>
        /// <returns>Flag, if analysis is ready and final, or if further analysis (in base methods)
        /// has to be done.</returns>
        public override bool AnalyzeDiffStatus()
        {
            // The base result is only a starting value; the existence checks below can force false
            // regardless of it.
            bool result = base.AnalyzeDiffStatus();

            string definerfilename;
            // A source that is declared but missing on disk can never be copied, so the operation
            // is set to None before any comparison.
            if (SourceFile != null && !SourceFileIsVirtual && !SourceFileAccessor.CheckExists())
            {
                SyncOperation = SyncOperationEnum.None;
                if (TargetFile != null)
                {
                    //It is possible that this file is defined twice, once with a bare filename and e.g. <DataInclude>../../common/objectdef.arxml</DataInclude> 
                    //In that case there will be 3 definers on the foldersynchroniser, and this one could be anyone of them
                    definerfilename = TargetFileAccessor.FullName;
                    if (!(string.IsNullOrWhiteSpace(definerfilename)))
                    {

                        //And if the target definer is exactly the source definer, then no problem
                        if (definerfilename.Equals(SourceFileAccessor.FullName, StringComparison.OrdinalIgnoreCase))
                        {
                            DiffStatus = DiffStatusEnum.Equal;
                            return false;
                        }

                    }
                    DiffStatus = DiffStatusEnum.Different;
                }
                result = false;
            }

            // This check runs even after a missing source, so a later Replace can overwrite the
            // None set above.
            if (TargetFile != null && !TargetFileAccessor.CheckExists())
            {
                SyncOperation = SyncOperationEnum.Replace;
                if (SourceFile != null)
                {
                    DiffStatus = DiffStatusEnum.Different;
                }
                else
                {
                    // Neither side has a real file, so there is nothing to do and the pair counts
                    // as equal.
                    SyncOperation = SyncOperationEnum.None;
                    DiffStatus = DiffStatusEnum.Equal;
                    return false;
                }
                result = false;
            }
            if (!result) { return false; }
            if (SourceFile != null && TargetFile != null)
            {
                // A virtual source has no file on disk to compare, so it is always treated as
                // newer and replaces a writable target.
                if (SourceFileIsVirtual)
                { 
                    DiffStatus = DiffStatusEnum.SourceIsNewer;
                    if (TargetIsWritable)
                    {
                        SyncOperation = SyncOperationEnum.Replace;
                    }
                    else
                    {
                        SyncOperation = SyncOperationEnum.None;
                    }
                    return true;
                }
                // THE FILE EXISTENCE HAS ALREADY BEEN CHECKED, there's nothing more to be done in a virtual file system other than specific checking
                if (TargetFileAccessor.EnableExistenceCheck == false)
                {
                    DiffStatus = DiffStatusEnum.Equal;
                    SyncOperation = SyncOperationEnum.None;
                    return true;
                }
                // BUT... if the source accessor does not have existence checking enabled,
                // we cannot get any info about the source file name and type
                if (SourceFileAccessor.EnableExistenceCheck == false)
                {
                    DiffStatus = DiffStatusEnum.Equal;
                    SyncOperation = SyncOperationEnum.None;
                    return true;
                }

                // Both files are known to exist at this point, so reading length and write time
                // does not hit a missing file.
                FileInfo sourceInfo = new FileInfo(SourceFileAccessor.FullName);
                FileInfo targetInfo = new FileInfo(TargetFileAccessor.FullName);
                DateTime sourceDate = sourceInfo.LastWriteTimeUtc;
                DateTime targetDate = targetInfo.LastWriteTimeUtc;
                // First check file length which is more efficient.
                if (sourceInfo.Length != targetInfo.Length)
                {
                    // The zero-second offsets mean there is no tolerance: even a one-tick
                    // difference counts as newer.
                    if (sourceDate < targetDate.AddSeconds(-0d))
                    {
                        DiffStatus = DiffStatusEnum.TargetIsNewer;
                        SyncOperation = SyncOperationEnum.None;
                    }
                    else if (sourceDate > targetDate.AddSeconds(0d))
                    {
                        DiffStatus = DiffStatusEnum.SourceIsNewer;
                        if (TargetIsWritable)
                        {
                            SyncOperation = SyncOperationEnum.Replace;
                        }
                        else
                        {
                            SyncOperation = SyncOperationEnum.None;
                        }
                    }
                    else
                    {
                        // Same time but different length: contents differ with no newer side, and
                        // a writable target is still replaced.
                        DiffStatus = DiffStatusEnum.Different;
                        if (TargetIsWritable)
                        {
                            SyncOperation = SyncOperationEnum.Replace;
                        }
                        else
                        {
                            SyncOperation = SyncOperationEnum.None;
                        }
                    }
                    return true;
                }

                // IMPORTANT: Even files in the same working copy can have different time stamps,
                // so we decide let in this case by comparing contents.
                if ((sourceDate >= targetDate.AddSeconds(-0d)) && (sourceDate <= targetDate.AddSeconds(0d)))
                {
                    DiffStatus = DiffStatusEnum.Equal;
                    SyncOperation = SyncOperationEnum.None;
                    return true;
                }
                // Same length but different times: the contents decide, so a copy with a fresh
                // timestamp does not trigger a replace.
                if (SourceFileAccessor.BinaryCompareTo(TargetFileAccessor))
                {
                    DiffStatus = DiffStatusEnum.Equal;
                    SyncOperation = SyncOperationEnum.None;
                    return true;
                }

                // A newer target is never overwritten automatically; the operation stays None.
                if (sourceDate < targetDate.AddSeconds(-0d))
                {
                    DiffStatus = DiffStatusEnum.TargetIsNewer;
                    SyncOperation = SyncOperationEnum.None;
                    return true;
                }
                if (sourceDate > targetDate.AddSeconds(0d))
                {
                    DiffStatus = DiffStatusEnum.SourceIsNewer;
                }
                else
                {
                    DiffStatus = DiffStatusEnum.Different;
                }
                if (TargetIsWritable)
                {
                    SyncOperation = SyncOperationEnum.Replace;
                }
                else
                {
                    SyncOperation = SyncOperationEnum.None;
                }                
            }
            return true;
        }
        /// <summary>
        /// Overridable SyncOperation analysis method of the file synchronizer.
        /// </summary>
        /// <returns>Flag, if analysis is ready and final.</returns>
        public override bool Analyze()
        {
            bool result = base.Analyze();
            // Any operation that changes the target file registers it as modified; duplicates are
            // filtered in AddModifiedTargetFile.
            if (SyncOperation == SyncOperationEnum.Delete ||
                SyncOperation == SyncOperationEnum.Insert ||
                SyncOperation == SyncOperationEnum.Replace)
            {
                AddModifiedTargetFile();
            }
            else if (SyncOperation == SyncOperationEnum.None)
            {
                if (TargetFile != null &&
                    TargetFileAccessor.Exists)
                {
                    string extension = TargetFileAccessor.Extension;
                    // The extension compare is case-sensitive here, unlike in
                    // ManageSyncOperations, so ".ARXML" is not matched.
                    if ((extension == ".arxml") && (WorkflowManager.ApplicationName == "SystemDesk"))
                    {
                        if (SyncOperation == SyncOperationEnum.None)
                        {
                            FileCategory fileCategory = WorkflowManager.GetFileCategory(TargetFile);
                            // In SystemDesk only ARXML files with a known category outside shared
                            // and global scope are imported; others stay None but are still
                            // registered.
                            if (fileCategory != null &&
                                fileCategory.Scope != ScopeEnum.Shared &&
                                fileCategory.Scope != ScopeEnum.Global)
                            {
                                // Existing ARXML with unknown content is imported.
                                SyncOperation = SyncOperationEnum.Import;
                            }
                        }
                        AddModifiedTargetFile();
                    }
                    else if ((extension == ".arxml") && (WorkflowManager.ApplicationName == "TargetLink"))
                    {
                        if (SyncOperation == SyncOperationEnum.None)
                        {
                            // Existing ARXML with unknown content is imported.
                            SyncOperation = SyncOperationEnum.Import;
                        }
                        AddModifiedTargetFile();
                    }
                    else if (extension == ".epc" || extension == ".a2l")
                    {
                        // EPC and A2L files are imported only in SystemDesk; in other applications
                        // they stay None and are not registered.
                        if (WorkflowManager.ApplicationName == "SystemDesk")
                        {
                            if (SyncOperation == SyncOperationEnum.None)
                            {
                                // Existing EPC with unknown content is imported.
                                SyncOperation = SyncOperationEnum.Import;
                            }
                            AddModifiedTargetFile();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Overridable Synchronize method of the file synchronizer. It synchronizes a container depending on the 
        /// set SyncOperation value. If the value shows that the file is a Package, then it will call the
        /// synchronize method of the package synchronizer.
        /// </summary>
        /// <returns>Flag, if synchronization is successful</returns>
        public override bool Synchronize()
        {
            switch (SyncOperation)
            {
                case SyncOperationEnum.None:
                    return true;
                case SyncOperationEnum.Replace:
                    // A virtual source has no file to copy, so only the catalog entry is merged.
                    if (!SourceFileIsVirtual && !SourceFileAccessor.CopyTo(TargetFileAccessor))
                    {
                        return false;
                    }
                    // The merge would overwrite the target name with the source name, so the
                    // target keeps its own relative name.
                    string existingTargetName = TargetFile.Value;
                    SourceFile.MergeTo(TargetFile);
                    TargetFile.Value = existingTargetName;
                    TargetFile.SyncOperation = SyncOperation;
                    AddModifiedTargetFile(true);
                    return true;
                case SyncOperationEnum.Insert:
                case SyncOperationEnum.Use:
                    if (TargetFile == null)
                    {
                        // A new target entry takes its name from the new-target accessor, not the
                        // source name.
                        TargetFile = SourceFile.CopyTo(AblockSynchronizer.TargetAblock); 
                        TargetFile.Value = NewTargetFileAccessor.RelativeName;
                    }
                    else
                    {
                        SourceFile.MergeTo(TargetFile);
                    }
                    if (SyncOperation == SyncOperationEnum.Insert)
                    {
                        if (!SourceFileIsVirtual && !SourceFileAccessor.CopyTo(TargetFileAccessor))
                        {
                            return false;
                        }
                        AddModifiedTargetFile(true);
                    }
                    else if(SyncOperation == SyncOperationEnum.Use)
                    {
                        // Use copies no file; only with a virtual source catalog is the target
                        // registered and its directory created when missing.
                        if (SourceCatalogIsVirtual) 
                        {
                            AddModifiedTargetFile();
                            if (TargetFile == null && !NewTargetFileAccessor.Exists)
                            {
                                NewTargetFileAccessor.CreateDirectory();
                            }
                        }
                    }
                    TargetFile.SyncOperation = SyncOperation;
                    return true;
                case SyncOperationEnum.Delete:
                case SyncOperationEnum.Exclude:
                    if (TargetFile != null && AblockSynchronizer != null && AblockSynchronizer.TargetAblock != null)
                    {
                        if (SyncOperation == SyncOperationEnum.Delete)
                        {
                            // A failed delete stops before the catalog entry is removed, so
                            // catalog and disk stay consistent.
                            if (!TargetFileAccessor.Delete())
                            {
                                return false;
                            }
                            AddModifiedTargetFile();
                        }
                        if (AblockSynchronizer.TargetAblock.Files != null && 
                            AblockSynchronizer.TargetAblock.Files.FileCollection.
                            Contains(TargetFile))
                        {
                            AblockSynchronizer.TargetAblock.Files.FileCollection.
                                Remove(TargetFile);
                            // An empty file list is replaced by null, so a block with no files has
                            // no empty files element.
                            if (AblockSynchronizer.TargetAblock.Files.FileCollection.Count == 0)
                            {
                                AblockSynchronizer.TargetAblock.Files = null;
                            }
                        }
                        // Exclude reaches here too: the entry leaves the catalog but the file
                        // stays on disk.
                        TargetFile = null;
                    }
                    return true;
                case SyncOperationEnum.Import:  // For arxml: In the image of a TargetLink!
                    AddModifiedTargetFile();
                    return true;
                    
            }
            // Any operation without a case above fails loudly instead of being skipped.
            throw new NotImplementedException("File synchronization operation " + SyncOperation);
        }
        /// <summary>
        /// Add the target file to the list of modified target files.
        /// </summary>
        private void AddModifiedTargetFile()
        {
            AddModifiedTargetFile(false);
        }
        /// <summary>
        /// Add the target file to the list of modified target files.
        /// </summary>
        private void AddModifiedTargetFile(bool createDirectory)
        {
            if (AblockSynchronizer != null && AblockSynchronizer.CatalogSynchronizer != null)
            {
                // Target data is merged first and source data second, so source values win where
                // both are set.
                File modifiedFile = new File();
                if (TargetFile != null)
                {
                    TargetFile.MergeTo(modifiedFile);
                }
                if (SourceFile != null)
                {
                    SourceFile.MergeTo(modifiedFile);
                }
                modifiedFile.SyncOperation = SyncOperation;
                if (TargetFile != null)
                {
                    // The full path is used as the key for the duplicate check below and for later
                    // processing.
                    modifiedFile.Value = TargetFileAccessor.FullName;
                }
                else
                {
                    modifiedFile.Value = NewTargetFileAccessor.FullName;
                }
                foreach (File mFile in AblockSynchronizer.CatalogSynchronizer.ModifiedTargetFiles)
                {
                    // Paths are compared ignoring case; the first registration for a path wins and
                    // later ones are dropped, including their createDirectory request.
                    if (modifiedFile.Value.Equals(mFile.Value, StringComparison.OrdinalIgnoreCase))
                    {
                        // Already added.
                        return;
                    }
                }
                if (createDirectory)
                {
                    try
                    {
                        // Only ARXML, EPC and A2L files get their directory created; errors are
                        // swallowed so a failed directory creation never stops the sync.
                        string extension = System.IO.Path.GetExtension(modifiedFile.Value).ToLower();
                        if (extension == ".arxml" || extension == ".epc" || extension == ".a2l")
                        {
                            string path = System.IO.Path.GetDirectoryName(modifiedFile.Value);
                            if (!System.IO.Directory.Exists(path))
                            {
                                System.IO.Directory.CreateDirectory(path);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                AblockSynchronizer.CatalogSynchronizer.ModifiedTargetFiles.Add(modifiedFile);
            }
        }
        /// <summary>
        /// Overridable synchronize operation management method which enables and disables operations possible for
        /// the file synchronizer. Depending on existence of target file and other parameters it manages the list of
        /// possible synchronize operations.
        /// </summary>
        public override void ManageSyncOperations()
        {
            base.ManageSyncOperations();

            string extension = String.Empty;
            // Without an existing target file the extension stays empty, so no Import is offered.
            if (TargetFileAccessor.Exists)
            {
                if (TargetFile == null)
                {
                    AddPossibleSyncOperation(SyncOperationEnum.Use);
                }
                if (TargetIsWritable && !TargetIsIdenticalToSource)
                {
                    AddPossibleSyncOperation(SyncOperationEnum.Delete);
                    if (SourceFileAccessor.Exists)
                    {
                        AddPossibleSyncOperation(SyncOperationEnum.Replace);
                    }
                }
                // Insert is swapped for Use when the target file exists but is read-only, since it
                // cannot be written.
                if (!TargetFileAccessor.IsWritable && PossibleSyncOperations.Contains(SyncOperationEnum.Insert))
                {
                    PossibleSyncOperations.Remove(SyncOperationEnum.Insert);
                    AddPossibleSyncOperation(SyncOperationEnum.Use);
                }
                
                extension = TargetFileAccessor.Extension;
            }
            extension = extension.ToLower();
            if (extension == ".arxml")
            {
                if (WorkflowManager.ApplicationName == "SystemDesk" || WorkflowManager.ApplicationName == "TargetLink")
                {
                    AddPossibleSyncOperation(SyncOperationEnum.Import);
                }
            }
            else if (extension == ".epc" || extension == ".a2l")
            {
                if (WorkflowManager.ApplicationName == "SystemDesk")
                {
                    AddPossibleSyncOperation(SyncOperationEnum.Import);
                }
            }
        }
        /// <summary>
        /// Add a synchronize operation if it is admitted by workflow definition.
        /// </summary>
        /// <param name="syncOperation">Synchronization operation</param>
        protected override void AddPossibleSyncOperation(SyncOperationEnum syncOperation)
        {
            // Keeps the list free of duplicates; this override adds the operation with no check
            // against the workflow definition.
            if (!PossibleSyncOperations.Contains(syncOperation))
            {
                PossibleSyncOperations.Add(syncOperation);
            }
        }
        /// <summary>
        /// Checks whether the given variable is supported in the current context.
        /// </summary>
        /// <param name="variable">Analyzed variable.</param>
        /// <returns>True if variable is applicable, false if not.</returns>
        new public static bool CheckVariableExists(string variable)
        {
            switch (variable)
            {
                case "DiffStatus":
                case "DefaultSyncOperation":
                case "File.Category":
                case "Target.File.Category":
                case "Source.File.Category":
                case "File.Name":
                case "Target.File.Name":
                case "Source.File.Name":
                case "File.Creator":
                case "Target.File.Creator":
                case "Source.File.Creator":
                case "TargetIsWritable":
                    return true;
            }
            // Unknown names are passed on to the block level, so block variables are also valid
            // here.
            return AblockSynchronizer.CheckVariableExists(variable);
        }
        /// <summary>
        /// Get the value of the given variable in the current context.
        /// </summary>
        /// <param name="variable">Analyzed variable.</param>
        /// <returns>Value of variable.</returns>
        public override object GetVariableValue(string variable)
        {
            switch (variable)
            {
                case "File.Category":
                case "Target.File.Category":
                    if (TargetFile != null)
                    {
                        return TargetFile.Type;
                    }
                    // The unprefixed name falls back to the source when no target exists; the
                    // prefixed name returns null instead.
                    if (variable == "File.Category" && SourceFile != null)
                    {
                        return SourceFile.Type;
                    }
                    break;
                case "Source.File.Category":
                    if (SourceFile != null)
                    {
                        return SourceFile.Type;
                    }
                    break;
                case "File.Name":
                case "Target.File.Name":
                    if (TargetFile != null)
                    {
                        return TargetFile.Value;
                    }
                    if (variable == "File.Name" && SourceFile != null)
                    {
                        return SourceFile.Value;
                    }
                    break;
                case "Source.File.Name":
                    if (SourceFile != null)
                    {
                        return SourceFile.Value;
                    }
                    break;
                case "File.Creator":
                case "Target.File.Creator":
                    if (TargetFile != null)
                    {
                        return TargetFile.Creator;
                    }
                    if (variable == "File.Creator" && SourceFile != null)
                    {
                        return SourceFile.Creator;
                    }
                    break;
                case "Source.File.Creator":
                    if (SourceFile != null)
                    {
                        return SourceFile.Creator;
                    }
                    break;
                case "TargetIsWritable":
                    return TargetIsWritable;
                case "Owner":
                case "Source.Owner":
                case "Target.Owner":
                case "Container.Category":
                case "Source.Container.Category":
                case "Target.Container.Category":
                case "Container.Name":
                case "Source.Container.Name":
                case "Target.Container.Name":
                case "ContainerSet.Name":
                case "Source.ContainerSet.Name":
                case "Target.ContainerSet.Name":
                case "ExecutionMode":
                case "FromSDToTL":
                case "FromTLToSD":
                case "TLSubsystemName":
                    // Block-level variables return null when there is no parent block, rather than
                    // calling the base.
                    if (AblockSynchronizer != null)
                    {
                        return AblockSynchronizer.GetVariableValue(variable);
                    }
                    break;
                default:
                    return base.GetVariableValue(variable);
            }
            return null;
        }
        /// <summary>
        /// Overridden ToString to return current settings of synchronizer which is useful in debugging
        /// </summary>
        /// <returns>The current synchronizer as string.</returns>
        public override string ToString()
        {
            string br = Environment.NewLine;
            string text = string.Empty;
            text += "ExecutionMode: " + GetVariableValue("ExecutionMode") + br;
            text += br;
            text += "Target file:" + br;
            text += "    Target.Owner: '" + GetVariableValue("Target.Owner") + "'" + br;
            text += "    Target.ContainerSet.Name: '" + GetVariableValue("Target.ContainerSet.Name") + "'" + br;
            text += "    Target.Container.Name: '" + GetVariableValue("Target.Container.Name") + "'" + br;
            text += "    Target.Container.Category: '" + GetVariableValue("Target.Container.Category") + "'" + br;
            text += "    Target.File.Name: '" + GetVariableValue("Target.File.Name") + "'" + br;
            text += "    Target.File.Category: '" + GetVariableValue("Target.File.Category") + "'" + br;
            text += "    Target.File.Creator: '" + GetVariableValue("Target.File.Creator") + "'" + br;
            text += "    TargetIsWritable: '" + GetVariableValue("TargetIsWritable").ToString() + "'" + br;
            text += br;
            text += "Source file:" + br;
            text += "    Source.Owner: '" + GetVariableValue("Source.Owner") + "'" + br;
            text += "    Source.ContainerSet.Name: '" + GetVariableValue("Source.ContainerSet.Name") + "'" + br;
            text += "    Source.Container.Name: '" + GetVariableValue("Source.Container.Name") + "'" + br;
            text += "    Source.Container.Category: '" + GetVariableValue("Source.Container.Category") + "'" + br;
            text += "    Source.File.Name: '" + GetVariableValue("Source.File.Name") + "'" + br;
            text += "    Source.File.Category: '" + GetVariableValue("Source.File.Category") + "'" + br;
            text += "    Source.File.Creator: '" + GetVariableValue("Source.File.Creator") + "'" + br;
            text += br;
            text += "DiffStatus: " + GetVariableValue("DiffStatus") + br;
            // GetVariableValue returns a boxed bool for this name, so the cast cannot fail.
            if ((bool)GetVariableValue("TargetIsWritable"))
            {
                text += "DefaultSyncOperation: " + GetVariableValue("DefaultSyncOperation") + br;
            }
            else
            {
                text += "DefaultSyncOperation: " + GetVariableValue("DefaultSyncOperation")  + " (Target is read-only)" + br;
            }
            text += br;
            if (!string.IsNullOrWhiteSpace(WorkflowManager.WorkflowDefinitionFile))
            {
                text += "WorkflowDefinitionFile:" + br +
                    "    " + WorkflowManager.WorkflowDefinitionFile + br;
                text += br;
            }
            if (WorkflowRule != null)
            {
                text += WorkflowRule.ToString() + br +
                "----------------------------------------------------------------" + br +
                "Resulting synchronization operation:  " + SyncOperation.ToString() + br +
                "----------------------------------------------------------------";
            }
            return text;
        }
        #endregion
    }
}
