/*
 * Synchronizes a source container set into a target container set file through one lazily created
 * ContainerSetSynchronizer that every method here shares. One Initialize overload wraps a single
 * source catalog in a new one-container source set. The other reads a whole source container set
 * file. Both load or create the target set and end with DeepInitialize. Analyze, Synchronize and
 * the write method each delegate to the synchronizer's Deep* methods, so they act on whatever
 * state Initialize left. Each phase opens a message context and returns early on errors, and the
 * result properties walk the synchronizer tree to collect modified target files.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    #region Using Directives

    using System.Collections.Generic;
    using System.IO;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
    using ContainerSetType = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1.ContainerSetType;
    using Container = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1.Container;
    using ElementRef = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1.ElementRef;
    using File = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.File;

    #endregion

    /// <summary>
    /// The base class of container merge support classes, supporting the creation of a new container (set/catalog).
    /// </summary>    
    public class ContainerSynchronizationController
    {
        /// <summary>
        /// Set to true only as the last step of a successful five-argument or two-argument
        /// Initialize, and reset to false whenever a new synchronizer is created.
        /// </summary>
        bool _isInitialized;
        /// <summary>
        /// Set to true only when Analyze finishes without errors; both main Initialize overloads
        /// reset it to false.
        /// </summary>
        private bool _isAnalyzed;
        /// <summary>
        /// Created on first access through the ContainerSetSynchronizer property and then reused by
        /// every later Initialize, Analyze, Synchronize and write call on this instance.
        /// </summary>
        private ContainerSetSynchronizer _containerSetSynchronizer;

       /// <summary>       
        /// Initializes a new instance of the <see cref="ContainerSynchronizationController"/> class.
        /// </summary>                
        public ContainerSynchronizationController()
        {            
        }

        /// <summary>
        /// Indicates whether batch mode is used.
        /// </summary>
        public bool BatchMode
        {
            set
            {
                // The value is stored on MessagePool rather than on this instance, so setting it
                // here also changes the batch mode seen by every other user of MessagePool.
                MessagePool.BatchMode = value;
            }

            get
            {
                return MessagePool.BatchMode;
            }
        }

        /// <summary>
        /// Gets the name of the source container.
        /// </summary>
        public string SourceContainerName
        {
            get
            {
                // Reading the property creates the synchronizer if needed. The result is an empty
                // string when there is no source set or the set has no containers; otherwise it is
                // the first container's name.
                if (this.ContainerSetSynchronizer.SourceContainerSet != null && this.ContainerSetSynchronizer.SourceContainerSet.Containers.Count > 0)
                {
                    return this.ContainerSetSynchronizer.SourceContainerSet.Containers[0].Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the ContainerSetSynchronizer.
        /// </summary>
        public ContainerSetSynchronizer ContainerSetSynchronizer
        {
            get
            {
                // A freshly created synchronizer holds no loaded sets, so the initialized flag is
                // cleared with it.
                if (_containerSetSynchronizer == null)
                {
                    _containerSetSynchronizer = new ContainerSetSynchronizer();
                    _isInitialized = false;
                }

                return _containerSetSynchronizer;
            }
        }

        /// <summary>
        /// Gets the <see cref="IFileCollection"/> of modified target <see cref="File"/>s.
        /// </summary>
        public IFileCollection ModifiedTargetFiles
        {
            get
            {
                // A new collection is built on every get, so each access walks the whole tree
                // again; SaveDebugInfo reads this and the two Updated* properties once per
                // catalog.
                IFileCollection files = new FileCollection();

                // Walks containers, then their catalog synchronizers, then each catalog's modified
                // target files; the same file reached through two catalogs is added twice because
                // nothing here filters duplicates.
                foreach (ContainerSynchronizer containerSynchronizer in this.ContainerSetSynchronizer.Children)
                {
                    foreach (CatalogSynchronizer catalogSynchronizer in containerSynchronizer.Children)
                    {
                        foreach (File file in catalogSynchronizer.ModifiedTargetFiles)
                        {
                            files.Add(file);
                        }
                    }
                }

                return files;
            }
        }

        /// <summary>
        /// Gets the names of the modified target files that are of insert, use, replace or import sync-operations and are AUTOSAR files (arxml, epc).
        /// </summary>
        public IList<string> UpdatedAutosarFiles
        {
            get
            {
                // Filters by extension first and then by sync operation; for example, a modified
                // "a.arxml" with operation Replace is listed, while "b.a2l", or an .arxml with an
                // operation outside the four listed, is not.
                IFileCollection files = this.ModifiedTargetFiles.FilterByExtension(".arxml", ".epc");
                return files.FilterBySyncOperation(SyncOperationEnum.Insert, SyncOperationEnum.Use, SyncOperationEnum.Replace, SyncOperationEnum.Import).FileNames;
            }
        }

        /// <summary>
        /// Gets the names of the modified target files that are of insert, use, replace or import sync-operations and are A2L files (a2l).
        /// </summary>
        public IList<string> UpdatedA2lFiles
        {
            get
            {
                // Same two-stage filter as UpdatedAutosarFiles, but only for the .a2l extension.
                IFileCollection files = this.ModifiedTargetFiles.FilterByExtension(".a2l");
                return files.FilterBySyncOperation(SyncOperationEnum.Insert, SyncOperationEnum.Use, SyncOperationEnum.Replace, SyncOperationEnum.Import).FileNames;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="sourceCatalogFile">The full qualified name of the source catalog file.</param>
        /// <param name="targetContainerSetFile">The full qualified name of the target container set file.</param>
        /// <param name="sourceCatalog">The source catalog. If null, the container catalog file is reed.</param>
        public void Initialize(string sourceCatalogFile, string targetContainerSetFile, Catalog sourceCatalog)
        {
            // Both names pass through AddExtension with the catalog and container set extensions
            // before the catalog file can be read; the five-argument overload applies the same
            // call again to these values.
            sourceCatalogFile = ContainerApiHelpers.AddExtension(sourceCatalogFile, ".cts", ".ctlg");
            targetContainerSetFile = ContainerApiHelpers.AddExtension(targetContainerSetFile, ".cts", ".ctlg");
            // A catalog passed in is used as is and the file is not read. If reading yields null,
            // this overload returns before touching the flags or the synchronizer, so their
            // earlier values stay.
            if (sourceCatalog == null)
            {
                sourceCatalog = ContainerApiHelpers.ReadContainerCatalogXmlFile(sourceCatalogFile);
                if (sourceCatalog == null)
                {
                    return;
                }
            }

            // sourceCatalog is non-null here, so the callee does not read the file again; the
            // associated element arguments are passed as null, so no association is recorded.
            this.Initialize(sourceCatalogFile, targetContainerSetFile, sourceCatalog, null, null);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="sourceCatalogFile">The full qualified name of the source catalog file.</param>
        /// <param name="targetContainerSetFile">The full qualified name of the target container set file.</param>
        /// <param name="sourceCatalog">The source catalog. If null, the container catalog file is reed.</param>
        /// <param name="associatedElementPath">The path to the associated element in the TargetLink project (ECU limits, ECU signals); otherwise null.</param>
        /// <param name="associatedElementUuid">The Uuid of the associated element in the SystemDesk project; otherwise null.</param>
        public void Initialize(string sourceCatalogFile, string targetContainerSetFile, Catalog sourceCatalog, string associatedElementPath, string associatedElementUuid)
        {
            // Both flags are cleared first, so any early return below leaves the controller marked
            // as neither initialized nor analyzed.
            _isInitialized = false;
            _isAnalyzed = false;
            // Errors reported by the steps below are collected in this context, and AnyError is
            // checked after each step that can fail.
            IMessageContext messageContext = new StartContextMessage("Initializing the Container Export").Submit();

            sourceCatalogFile = ContainerApiHelpers.AddExtension(sourceCatalogFile, ".cts", ".ctlg");
            targetContainerSetFile = ContainerApiHelpers.AddExtension(targetContainerSetFile, ".cts", ".ctlg");
            if (sourceCatalog == null)
            {
                sourceCatalog = ContainerApiHelpers.ReadContainerCatalogXmlFile(sourceCatalogFile);
                if (sourceCatalog == null)
                {
                    return;
                }
            }
            // Decides whether the catalog is virtual. A catalog whose file does not exist is
            // always virtual. Under the TargetLink application, an existing catalog is virtual if
            // any file value contains "\tlproj\" in any letter case; for example,
            // "C:\Work\TLProj\x.arxml" lowercases to a match.
            if (!string.IsNullOrEmpty(sourceCatalogFile))
            {
                if (!(new FileInfo(sourceCatalogFile).Exists))
                {
                    // This branch dereferences sourceCatalog, which is non-null here because a
                    // missing catalog is read from the file above.
                    sourceCatalog.IsVirtual = true;
                }
                else if (WorkflowManager.ApplicationName == "TargetLink")
                {
                    foreach (File file in sourceCatalog.AllFiles)
                    {
                        // The loop does not break on a match; once the catalog is marked virtual
                        // it stays virtual, even if other files do not match.
                        if (!string.IsNullOrWhiteSpace(file.Value) && file.Value.ToLower().Contains("\\tlproj\\"))
                        {
                            sourceCatalog.IsVirtual = true;
                        }
                    }
                }
            }
            // Only virtual catalogs are validated against the catalog file name here, and
            // validation errors stop initialization.
            if (sourceCatalog.IsVirtual)
            {
                sourceCatalog.Validate(sourceCatalogFile);
                if (messageContext.AnyError)
                {
                    return;
                }
            }

            // The source side is a new in-memory container set holding one container for this
            // catalog; its owner is taken from the catalog's Creator only when one is set, after
            // CheckToolName has seen it.
            ContainerSetType containerSet = new ContainerSetType();
            if (!string.IsNullOrEmpty(sourceCatalog.Creator))
            {
                WorkflowManager.CheckToolName(sourceCatalog.Creator);
                containerSet.Owner = sourceCatalog.Creator;
            }
            
            Container container = containerSet.Containers.AddNew();
            // The container's catalog document points straight at the in-memory catalog object, so
            // nothing is read from CatalogFile here.
            container.Uuid = sourceCatalog.S;
            container.CatalogFile = sourceCatalogFile;
            container.CatalogXmlDocument.RootElement = sourceCatalog;

            // An association is recorded when either the path or the uuid is given. The existing
            // reference keyed by the creator tool is reused when there is one, and both values are
            // overwritten, so a null argument clears the stored value.
            if (associatedElementPath != null || associatedElementUuid!=null)
            {
                ElementRef associatedElement = container.AssociatedElements[sourceCatalog.Creator];
                if (associatedElement == null)
                {
                    associatedElement = container.AssociatedElements.AddNew();
                }
                associatedElement.Uuid = associatedElementUuid;
                associatedElement.Path = associatedElementPath;
                associatedElement.Tool = sourceCatalog.Creator;              
            }

            // The source set exists only in memory, so its XmlFile is cleared, while the target
            // file name is stored so that the target can be loaded here and written later.
            this.ContainerSetSynchronizer.SourceContainerSet = containerSet;
            this.ContainerSetSynchronizer.SourceContainerSetXmlDocument.XmlFile = null;
            this.ContainerSetSynchronizer.TargetContainerSetXmlDocument.XmlFile = targetContainerSetFile;
            // An existing target file is loaded and the synchronizer tree is built so that the
            // container added above can be matched to a container already in the target set.
            if (!string.IsNullOrEmpty(targetContainerSetFile) && new FileInfo(targetContainerSetFile).Exists)
            {
                this.ContainerSetSynchronizer.TargetContainerSetXmlDocument.LoadXmlFile();
                if (messageContext.AnyError)
                {
                    return;
                }

                this.ContainerSetSynchronizer.Initialize();
                if (messageContext.AnyError)
                {
                    return;
                }
                // A null result from Find, or a node of another type, becomes null through the
                // cast, and the target catalog handling is then skipped.
                ContainerSynchronizer sourceContainerSynchronizer = (this.ContainerSetSynchronizer.Find(container) as ContainerSynchronizer);               

                if ((sourceContainerSynchronizer != null)&& (sourceContainerSynchronizer.TargetContainer != null))
                {                                                                           
                    // the target container set may contain catalogs with relative filenames. These have to be merged with the tcs location
                    string targetAbsolutCatalogFilename = UriTools.GetAbsoluteFileName(Path.GetDirectoryName(targetContainerSetFile), sourceContainerSynchronizer.TargetContainer.CatalogFile);

                    // load target catalog if available 
                    if (new FileInfo(targetAbsolutCatalogFilename).Exists)
                    {
                        // The resolved absolute name replaces the stored name before loading, so
                        // relative catalog paths in the target set are read from the set's
                        // directory.
                        sourceContainerSynchronizer.TargetContainer.CatalogXmlDocument.XmlFile = targetAbsolutCatalogFilename;
                        sourceContainerSynchronizer.TargetContainer.CatalogXmlDocument.LoadXmlFile();
                        if (messageContext.AnyError)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // if no catalog is available, the TargetContainer object has to be removed from the ContainerSet in order to prohibit the Delete of a Container
                        Container targetContainer = this.ContainerSetSynchronizer.TargetContainerSet.Containers[sourceContainerSynchronizer.TargetContainer.Name];
                        // Removal happens only when the name lookup finds the container; otherwise
                        // the target set is left unchanged.
                        if (targetContainer != null)
                        {
                            this.ContainerSetSynchronizer.TargetContainerSet.Containers.Remove(targetContainer);
                        }
                    }
                }
            }
            else
            {
                // With no target file yet, an empty target set is created with a default owner
                // derived from the target file name, so every source container is treated as new.
                ContainerSetType containerSetType = new ContainerSetType();
                this.ContainerSetSynchronizer.TargetContainerSet = containerSetType;
                containerSetType.Owner = WorkflowManager.GetDefaultOwnerOfNewContainerSet(targetContainerSetFile);
            }
            // DeepInitialize runs in both branches, and only a run with no reported errors marks
            // the controller as initialized.
            this.ContainerSetSynchronizer.DeepInitialize();
            if (messageContext.AnyError)
            {
                return;
            }
            _isInitialized = true;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="sourceContainerSetFile">The full qualified name of the source container set file.</param>
        /// <param name="targetContainerSetFile">The full qualified name of the target container set file.</param>
        public void Initialize(string sourceContainerSetFile, string targetContainerSetFile)
        {
            // Same reset and context handling as the catalog overload, but both inputs are
            // container set files and only the container set extension is passed to AddExtension.
            _isInitialized = false;
            _isAnalyzed = false;
            IMessageContext messageContext = new StartContextMessage("Initializing the Container Export").Submit();

            sourceContainerSetFile = ContainerApiHelpers.AddExtension(sourceContainerSetFile, ".cts");
            targetContainerSetFile = ContainerApiHelpers.AddExtension(targetContainerSetFile, ".cts");

            this.ContainerSetSynchronizer.SourceContainerSetXmlDocument.XmlFile = sourceContainerSetFile;
            // The source set is read only when its file exists; otherwise the source set remains
            // whatever the synchronizer already holds.
            if (this.ContainerSetSynchronizer.SourceContainerSetXmlDocument.CheckExists())
            {
                ContainerApiHelpers.ReadContainerSetXmlFile(this.ContainerSetSynchronizer.SourceContainerSetXmlDocument);
            }
            // No AnyError check follows the source read; the method continues with the target
            // regardless.
            messageContext.Continue();

            this.ContainerSetSynchronizer.TargetContainerSetXmlDocument.XmlFile = targetContainerSetFile;
            // An existing target file is read. Otherwise a new empty target set is created only
            // when a source set is present; if neither exists, the target set is left as it was
            // before DeepInitialize runs.
            if (!string.IsNullOrEmpty(targetContainerSetFile) && new FileInfo(targetContainerSetFile).Exists)
            {
                ContainerApiHelpers.ReadContainerSetXmlFile(this.ContainerSetSynchronizer.TargetContainerSetXmlDocument);
                if (messageContext.AnyError)
                {
                    return;
                }
            }
            else if (this.ContainerSetSynchronizer.SourceContainerSet != null)
            {
                ContainerSetType containerSetType = new ContainerSetType();
                this.ContainerSetSynchronizer.TargetContainerSet = containerSetType;
                containerSetType.Owner = WorkflowManager.GetDefaultOwnerOfNewContainerSet(targetContainerSetFile);
            }
            this.ContainerSetSynchronizer.DeepInitialize();
            if (messageContext.AnyError)
            {
                return;
            }
            _isInitialized = true;
        }

        /// <summary>
        /// Analyzes the source, target and result catalogs;
        /// </summary>
        public void Analyze()
        {
            // The flag is cleared before analysis, so a failed analysis leaves it false even if an
            // earlier run had succeeded.
            _isAnalyzed = false;
            IMessageContext messageContext = new StartContextMessage("Analyzing the catalog files.").Submit();
            this.ContainerSetSynchronizer.DeepAnalyze();
            if (messageContext.AnyError)
            {
                return;
            }
            _isAnalyzed = true;
        }

        /// <summary>
        /// Synchronizes the source to the target.
        /// </summary>
        public void Synchronize()
        {
            // Unlike the other phases, this opens no message context and does not check the
            // initialized or analyzed flags before delegating.
            this.ContainerSetSynchronizer.DeepSynchronize();
        }

        /// <summary>
        /// Writes the target container set document. In debug mode it also writes an annotated copy
        /// of each source catalog through SaveDebugInfo.
        /// </summary>
        public void WriteTargetContainerSetAndTargetCatalogs()
        {
            // Write the Container Set and the Container Catalog.
            ContainerApiHelpers.WriteContainerSetXmlFile(this.ContainerSetSynchronizer.TargetContainerSetXmlDocument, true);
            if (ContainerApiHelpers.IsDebugMode)
            {
                SaveDebugInfo("SourceCatalogDebugWrite");
            }
        }

        /// <summary>
        /// Annotates the in-memory source model with virtual flags and sync operations in the View
        /// properties, then writes each source catalog to a file named after its target catalog
        /// with the postfix inserted. For example, "C:\p\Cat.ctlg" becomes
        /// "C:\p\CatSourceCatalogDebugWrite.ctlg".
        /// </summary>
        private void SaveDebugInfo(string postfix)
        {
            ContainerCatalogXmlDocument containerCatalogXmlDocument;

            foreach (ContainerSynchronizer containerSynchronizer in this.ContainerSetSynchronizer.Children)
            {
                foreach (CatalogSynchronizer catalogSynchronizer in containerSynchronizer.Children)
                {
                    if (catalogSynchronizer.SourceCatalog != null)
                    {
                        // View is built in two steps, giving for example "IsVirtual=True;
                        // SyncOperation=Insert"; these changes stay on the shared model objects
                        // after the method returns.
                        catalogSynchronizer.SourceCatalog.View = "IsVirtual=" + catalogSynchronizer.SourceCatalog.IsVirtual.ToString();
                        catalogSynchronizer.SourceCatalog.View = catalogSynchronizer.SourceCatalog.View + "; SyncOperation=" + catalogSynchronizer.SyncOperation.ToString();
                    }
                    foreach (AblockSynchronizer ablockSynchronizer in catalogSynchronizer.Children)
                    {
                        if (ablockSynchronizer.SourceAblock != null)
                        {
                            // Ablocks carry only the sync operation, and an ablock with no source
                            // side gets no annotation.
                            ablockSynchronizer.SourceAblock.View = "SyncOperation=" + ablockSynchronizer.SyncOperation.ToString();
                        }
                        foreach (FileSynchronizer fileSynchronizer in ablockSynchronizer.Children)
                        {
                            if (fileSynchronizer.SourceFile != null)
                            {
                                // For files, the virtual flag comes from the file synchronizer
                                // rather than from the file object itself.
                                fileSynchronizer.SourceFile.View = "IsVirtual=" + fileSynchronizer.SourceFileIsVirtual.ToString();
                                fileSynchronizer.SourceFile.View = fileSynchronizer.SourceFile.View + "; SyncOperation=" + fileSynchronizer.SyncOperation.ToString();
                            }
                        }
                    }
                    if (catalogSynchronizer.SourceCatalog != null)
                    {
                        // This overwrites the catalog View assembled above with only the sync
                        // operation text, so the written catalog root carries that shorter value.
                        catalogSynchronizer.SourceCatalog.View = catalogSynchronizer.SyncOperation.ToString();
                        containerCatalogXmlDocument = new ContainerCatalogXmlDocument();
                        containerCatalogXmlDocument.RootElement = catalogSynchronizer.SourceCatalog;
                        // An existing target catalog supplies the output location; otherwise the
                        // name the synchronizer plans for a new target catalog is used.
                        if (catalogSynchronizer.TargetCatalog != null)
                        {
                            containerCatalogXmlDocument.XmlFile = catalogSynchronizer.TargetCatalogFileAccessor.FullName;
                        }
                        else
                        {
                            containerCatalogXmlDocument.XmlFile = catalogSynchronizer.NewTargetCatalogFileAccessor.FullName;
                        }
                        // Replace changes every occurrence of ".ctlg" in the full path, not only
                        // the final extension, so a directory name containing ".ctlg" is altered
                        // too.
                        containerCatalogXmlDocument.XmlFile = containerCatalogXmlDocument.XmlFile.Replace(".ctlg", postfix + ".ctlg");

                        // These lists cover all containers and catalogs, not just this catalog,
                        // and are recomputed on each pass, so every debug catalog receives the
                        // same set of comments.
                        foreach (File file in this.ModifiedTargetFiles)
                        {
                            containerCatalogXmlDocument.Comments.Add("ModifiedFile: "+file.Value);
                        }

                        foreach (string modifiedAutosarFile in this.UpdatedAutosarFiles)
                        {
                            containerCatalogXmlDocument.Comments.Add("UpdatedAutosarFile: " + modifiedAutosarFile);
                        }

                        foreach (string modifiedA2lFile in this.UpdatedA2lFiles)
                        {
                            containerCatalogXmlDocument.Comments.Add("UpdatedA2lFile: " + modifiedA2lFile);
                        }
                        
                        // Each debug catalog is written as soon as its comments are added, inside
                        // the loop, so one file is written per catalog with a source side.
                        ContainerApiHelpers.WriteContainerCatalogXmlFile(containerCatalogXmlDocument); 
                    }                                        
                }
            }
        }
    }
}
