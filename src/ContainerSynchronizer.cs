using System;
using System.ComponentModel;
using System.IO;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    // ================================================================================
    /// <summary>
    ///   Synchronizes differences between two containers, that is, between a source container and a target container. Via
    ///   its child catalog synchronizer, it synchronizes associated container catalogs.
    /// </summary>
    public class ContainerSynchronizer : SynchronizerBase
    {
        // ----------------------------------------
        #region Private Data Members

        CatalogFileAccessor _sourceCatalogFileAccessor;
        CatalogFileAccessor _targetCatalogFileAccessor;
        CatalogFileAccessor _newTargetCatalogFileAccessor;

        #endregion


        // ============================================================
        #region Initialization, Termination

        public ContainerSynchronizer(ISynchronizer parent)
            : base(parent)
        {
        }

        #endregion


        // ============================================================
        #region Properties

        /// <summary>
        ///   Returns the parent container set synchronizer or null.
        /// </summary>
        public ContainerSetSynchronizer ContainerSetSynchronizer
        {
            // Null when the parent is absent or is not a container set synchronizer; most
            // delegating properties below fall back to a local default in that case.
            get { return Parent as ContainerSetSynchronizer; }
        }

        /// <summary>
        ///   Gets or sets the child catalog synchronizer.
        /// </summary>
        public CatalogSynchronizer CatalogSynchronizer
        {
            // Children may be null. We do not care here.

            // On the one hand having a list of child items is generic. 
            // On the other hand however a container has always one catalog or zero if it is invalid.
            get
            {
                // Only the first child counts; a container has one catalog, or none when it is
                // invalid.
                if (Children.Count > 0)
                    return Children[0] as CatalogSynchronizer;
                else
                    return null;
            }
            // Setting replaces all children, so assigning null leaves the container with no
            // catalog synchronizer.
            set
            {
                // Note that set simply overwrites the previous item.

                Children.Clear();
                if (value != null)
                    Children.Add(value);
            }
        }

        /// <summary>
        ///   Gets or sets the source container.
        /// </summary>
        public ContainerSet.V1.Container SourceContainer
        {
            get { return SourceObject as ContainerSet.V1.Container; }
            set { SourceObject = value; }
        }

        /// <summary>
        ///   Gets or sets the target container.
        /// </summary>
        public ContainerSet.V1.Container TargetContainer
        {
            get { return TargetObject as ContainerSet.V1.Container; }
            set { TargetObject = value; }
        }

        /// <summary>
        ///   Gets a CatalogFileAccessor object for the source catalog file.
        /// </summary>
        public CatalogFileAccessor SourceCatalogFileAccessor
        {
            get
            {
                // Created lazily on first access and then reused, so every caller shares one
                // accessor per kind.
                if (_sourceCatalogFileAccessor == null)
                    _sourceCatalogFileAccessor = new CatalogFileAccessor(this, FileAccessorKind.Source);
                return _sourceCatalogFileAccessor;
            }
        }

        /// <summary>
        ///   Gets a CatalogFileAccessor object for the target catalog file.
        /// </summary>
        public CatalogFileAccessor TargetCatalogFileAccessor
        {
            get
            {
                if (_targetCatalogFileAccessor == null)
                    _targetCatalogFileAccessor = new CatalogFileAccessor(this, FileAccessorKind.Target);
                return _targetCatalogFileAccessor;
            }
        }

        /// <summary>
        ///   Gets a CatalogFileAccessor object for the new target catalog file.
        /// </summary>
        public CatalogFileAccessor NewTargetCatalogFileAccessor
        {
            get
            {
                if (_newTargetCatalogFileAccessor == null)
                    _newTargetCatalogFileAccessor = new CatalogFileAccessor(this, FileAccessorKind.NewTarget);
                return _newTargetCatalogFileAccessor;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether these container files are identical.
        /// </summary>
        public override bool TargetIsIdenticalToSource
        {
            get
            {
                // DifferentChildren still counts as identical at this level because the catalog
                // differences are handled by the child synchronizer.
                if ((DiffStatus == DiffStatusEnum.Equal) || (DiffStatus == DiffStatusEnum.DifferentChildren))
                {
                    // ignore source or target existence
                    if (ContainerSetSynchronizer != null)
                        return ContainerSetSynchronizer.TargetIsIdenticalToSource;
                }

                // 1) not identical or 2) can't decide
                return false;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether the source catalog file element is writable.
        /// </summary>
        public override bool SourceIsWritable
        {
            get
            {
                // Without a container set synchronizer there is nothing to ask, so the file is
                // treated as writable.
                if (ContainerSetSynchronizer == null)
                {
                    // Note: We don't test TargetContainer.CatalogFileInfo.IsReadOnly, since Containersets
                    //       are typically in read-only folders, like lib/<vendor>/<rti-type>/<nn.nn.nn.nnnn>/container sets
                    return true;
                }
                else
                {
                    // If there is a container set synchronizer we can use it to decide.
                    return ContainerSetSynchronizer.SourceIsWritable;
                }
            }
        }

        /// <summary>
        ///   Gets a value indicating whether the target catalog file element is writable.
        /// </summary>
        public override bool TargetIsWritable
        {
            get
            {
                // Same fallback as SourceIsWritable: writable unless the container set
                // synchronizer says otherwise.
                if (ContainerSetSynchronizer == null)
                {
                    // Note: We don't test TargetContainer.CatalogFileInfo.IsReadOnly, since Containersets
                    //       are typically in read-only folders, like lib/<vendor>/<rti-type>/<nn.nn.nn.nnnn>/container sets
                    return true;
                }
                else
                {
                    // If there is a container set synchronizer we can use it to decide.
                    return ContainerSetSynchronizer.TargetIsWritable;
                }
            }
        }

        /// <summary>
        /// Returns the owner of the target object.
        /// </summary>
        public override String TargetOwner
        {
            get
            {
                if (ContainerSetSynchronizer != null)
                {
                    return ContainerSetSynchronizer.TargetOwner;
                }
                else
                {
                    // Without a container set the application itself is reported as owner.
                    return WorkflowManager.ApplicationName;
                }
            }
        }

        #endregion


        // ============================================================
        #region Public Methods

        /// <summary>
        ///   Gets container.
        /// </summary>
        /// <param name="side">Indicates which side's container is returned.</param>
        /// <returns>Container.</returns>
        public ContainerSet.V1.Container GetContainer(SourceTargetChooser side)
        {
            switch (side)
            {
                case SourceTargetChooser.Source:
                    return SourceContainer;
                case SourceTargetChooser.Target:
                    return TargetContainer;
                default:
                    // Any value other than Source or Target yields null rather than an exception.
                    return null;
            }
        }

        /// <summary>
        ///   Initializes the source and target entities and the expressions that depend on these entities.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // With neither side present there is no catalog to synchronize, so no child
            // synchronizer is prepared.
            if (SourceContainer == null && TargetContainer == null)
            {
                return;
            }

            // The local instance is not assigned here; the CatalogSynchronizer property below
            // refers to the child list, which the constructor with this as parent is expected to
            // fill.
            CatalogSynchronizer catalogSynchronizer = new CatalogSynchronizer(this);
            if (SourceContainer != null)
            {
                CatalogSynchronizer.SourceCatalogXmlDocument = SourceContainer.CatalogXmlDocument;
                CatalogSynchronizer.SourceCatalog = SourceContainer.Catalog;
            }
            if (TargetContainer != null)
            {
                CatalogSynchronizer.TargetCatalogXmlDocument = TargetContainer.CatalogXmlDocument;
                CatalogSynchronizer.TargetCatalog = TargetContainer.Catalog;
            }
        }

        /// <summary>
        ///   Synchronizes the source to the target container or vice versa.
        /// </summary>
        public override bool Synchronize()
        {
            switch (SyncOperation)
            {
                case SyncOperationEnum.None:
                    return true;

                // source to target
                case SyncOperationEnum.Replace:
                    // Replace merges the source into the existing target; it assumes both
                    // containers are set.
                    SourceContainer.MergeTo(TargetContainer);
                    return true;
                case SyncOperationEnum.Insert:
                case SyncOperationEnum.Use:
                    // With no target yet, the source is copied into the target container set and
                    // pointed at the new target catalog file.
                    if (TargetContainer == null)
                    {
                        TargetContainer = SourceContainer.CopyTo(
                            ContainerSetSynchronizer.TargetContainerSet);
                        // RelativeName is stored in the container while the XML document keeps the
                        // absolute name used for saving.
                        TargetContainer.CatalogFile = NewTargetCatalogFileAccessor.RelativeName;
                        TargetContainer.CatalogXmlDocument.XmlFile = NewTargetCatalogFileAccessor.FullName;
                    }
                    else
                    {
                        SourceContainer.MergeTo(TargetContainer);
                    }
                    return true;

                // source to nothing
                case SyncOperationEnum.Delete:
                case SyncOperationEnum.Exclude:
                    // Both Delete and Exclude take the target out of the set; only Delete also
                    // removes the catalog file on disk.
                    if ((TargetContainer != null) && (ContainerSetSynchronizer != null)
                        && (ContainerSetSynchronizer.TargetContainerSet != null))
                    {
                        // (Maybe) delete target container file
                        if ((SyncOperation == SyncOperationEnum.Delete) && !TargetCatalogFileAccessor.Delete())
                            return false;

                        // remove target container
                        ContainerSetSynchronizer.TargetContainerSet.Containers.Remove(TargetContainer);
                        // Clearing the target makes a repeated call a no-op returning true.
                        TargetContainer = null;
                    }
                    return true;

                default:
                    // Any operation not listed is rejected instead of being silently ignored.
                    throw new NotImplementedException("File synchronization operation "
                        + SyncOperation.ToString());
            }
        }
        #endregion


        // ============================================================
        #region Protected Methods

        /// <exclude />
        protected override void AddPossibleSyncOperation(SyncOperationEnum syncOperation)
        {
            // Keeps the list free of duplicates, so adding the same operation twice has no effect.
            if (!PossibleSyncOperations.Contains(syncOperation))
                PossibleSyncOperations.Add(syncOperation);
        }

        /// <exclude />
        public static bool CheckVariableExists(String variable)
        {
            switch (variable)
            {
                // container base properties
                case "DiffStatus":
                case "DefaultSyncOperation":

                // container
                case "Container.Category":
                case "Target.Container.Category":
                case "Source.Container.Category":
                case "Container.Name":
                case "Target.Container.Name":
                case "Source.Container.Name":

                // catalog
                case "TLSubsystemName":
                    return true;

                default:
                    // Unknown names are passed up to the container set level, which decides
                    // whether they exist.
                    return ContainerSetSynchronizer.CheckVariableExists(variable);
            }
        }

        /// <exclude />
        public override object GetVariableValue(String variable)
        {
            switch (variable)
            {
                // container
                case "Container.Category":
                case "Target.Container.Category":
                    // Unqualified Container.Category prefers the target and falls back to the
                    // source; the Target. form never falls back.
                    if (TargetContainer != null && TargetContainer.Catalog != null
                        && TargetContainer.Catalog.Category != null)
                        return TargetContainer.Catalog.Category.Value;
                    if (variable == "Container.Category" && SourceContainer != null &&
                        SourceContainer.Catalog != null && SourceContainer.Catalog.Category != null)
                        return SourceContainer.Catalog.Category.Value;
                    return null;
                case "Source.Container.Category":
                    if (SourceContainer != null && SourceContainer.Catalog != null
                        && SourceContainer.Catalog.Category != null)
                        return SourceContainer.Catalog.Category.Value;
                    return null;
                case "Container.Name":
                case "Target.Container.Name":
                    if (TargetContainer != null)
                        return TargetContainer.Name;
                    if (variable == "Container.Name" && SourceContainer != null)
                        return SourceContainer.Name;
                    return null;
                case "Source.Container.Name":
                    if (SourceContainer != null)
                        return SourceContainer.Name;
                    return null;

                // catalog
                case "TLSubsystemName":
                    if (CatalogSynchronizer != null)
                        return CatalogSynchronizer.GetVariableValue("TLSubsystemName");
                    // Without a catalog synchronizer the name is derived, e.g. container "Abc"
                    // gives "TL_Abc"; with no container it gives "TL_".
                    return "TL_" + GetVariableValue("Container.Name");

                // container set
                case "Owner":
                case "Source.Owner":
                case "Target.Owner":
                case "ContainerSet.Name":
                case "Source.ContainerSet.Name":
                case "Target.ContainerSet.Name":
                case "FromSDToTL":
                case "FromTLToSD":
                    // Container set variables resolve to null when there is no container set
                    // synchronizer.
                    if (ContainerSetSynchronizer != null)
                        return ContainerSetSynchronizer.GetVariableValue(variable);
                    return null;

                default:
                    // in case of container base proberties
                    return base.GetVariableValue(variable);
            }
        }
        #endregion
    }

}
