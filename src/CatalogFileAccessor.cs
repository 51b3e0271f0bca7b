using System;
using System.IO;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    // ================================================================================
    /// <summary>
    /// Provides catalog file name and information.
    /// The CatalogFileAccessor is a CatalogSynchronizer member.
    /// </summary>
    public class CatalogFileAccessor : FileAccessorBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the FileAccessor class.
        /// </summary>
        /// <param name="catalogSynchronizer">The catalog synchronizer.</param>
        /// <param name="kind">The file kind.</param>
        /// <remarks>Internal use. The synchronizer initializes members automatically.
        /// File access should occur over synchronizer objects.</remarks>
        public CatalogFileAccessor(CatalogSynchronizer catalogSynchronizer, FileAccessorKind kind)
            : base(catalogSynchronizer, kind)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FileAccessor class.
        /// </summary>
        /// <param name="containerSynchronizer">The container synchronizer.</param>
        /// <param name="kind">The file kind.</param>
        /// <remarks>Internal use. The synchronizer initializes members automatically.
        /// File access should occur over synchronizer objects.</remarks>
        public CatalogFileAccessor(ContainerSynchronizer containerSynchronizer, FileAccessorKind kind)
            : base(containerSynchronizer, kind)
        {
        }

        #endregion

        #region Exposed Properties

        /// <summary>
        /// Gets the catalog synchronizer.
        /// It's a convenient method to return the parent's catalog synchronizer.
        /// </summary>
        /// <value>The catalog synchronizer.</value>
        public CatalogSynchronizer CatalogSynchronizer
        {
            get
            {
                // Resolves the catalog synchronizer whether the accessor belongs to a catalog or
                // to a container synchronizer.
                if (Parent is CatalogSynchronizer)
                    return Parent as CatalogSynchronizer;
                else if (Parent is ContainerSynchronizer)
                    return (Parent as ContainerSynchronizer).CatalogSynchronizer;
                return null;
            }
        }

        /// <summary>
        /// Gets the container synchronizer.
        /// It's a convenient method to return the parent's container synchronizer.
        /// </summary>
        /// <value>The container synchronizer.</value>
        public ContainerSynchronizer ContainerSynchronizer
        {
            get
            {
                // The inverse lookup: from a catalog synchronizer go up to its container
                // synchronizer.
                if (Parent is CatalogSynchronizer)
                    return (Parent as CatalogSynchronizer).ContainerSynchronizer;
                else if (Parent is ContainerSynchronizer)
                    return Parent as ContainerSynchronizer;
                return null;
            }
        }

        /// <summary>
        /// Gets the XML document.
        /// If the kind of the file accessor is 
        ///   Target    returns CatalogSynchronizer.TargetCatalogXmlDocument,
        ///   Source    returns CatalogSynchronizer.SourceCatalogXmlDocument,
        ///   NewTarget returns null.
        /// </summary>
        /// <value>The XML document.</value>
        public ContainerCatalog.Foundation.ContainerCatalogXmlDocument XmlDocument
        {
            get
            {
                if (CatalogSynchronizer != null)
                {
                    if (Kind == FileAccessorKind.Target)
                        return CatalogSynchronizer.TargetCatalogXmlDocument;
                    else if (Kind == FileAccessorKind.Source)
                        return CatalogSynchronizer.SourceCatalogXmlDocument;
                    else if (Kind == FileAccessorKind.NewTarget)
                        return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the container.
        /// If the kind of the file accessor is 
        ///   Target    returns ContainerSynchronizer.TargetContainer,
        ///   Source    returns ContainerSynchronizer.SourceContainer,
        ///   NewTarget returns a new container object containing a merge of SourceContainer and the new catalog file name.
        /// </summary>
        /// <value>The container.</value>
        public ContainerSet.V1.Container Container
        {
            get
            {
                if (ContainerSynchronizer != null)
                {
                    if (Kind == FileAccessorKind.Target)
                        return ContainerSynchronizer.TargetContainer;
                    else if (Kind == FileAccessorKind.Source)
                        return ContainerSynchronizer.SourceContainer;
                    else if (Kind == FileAccessorKind.NewTarget)
                    {
                        // NewTarget builds a fresh container on every access, so changes to the
                        // returned object are not kept.
                        ContainerSet.V1.Container container = new ContainerSet.V1.Container();
                        if (ContainerSynchronizer.SourceContainer != null)
                            ContainerSynchronizer.SourceContainer.MergeTo(container);
                        // The catalog file of the new container is the new target name chosen by
                        // the workflow manager.
                        container.CatalogFile = WorkflowManager.GetNewTargetCatalogFullName(CatalogSynchronizer);
                        return container;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the catalog.
        /// If the kind of the file accessor is 
        ///   Target    returns CatalogSynchronizer.TargetCatalog,
        ///   Source    returns CatalogSynchronizer.SourceCatalog,
        ///   NewTarget returns a new catalog object containing a merge of CatalogSynchronizer.SourceCatalog and the new owner name.
        /// </summary>
        /// <value>The catalog.</value>
        public ContainerCatalog.V3.Catalog Catalog
        {
            get
            {
                if (CatalogSynchronizer != null)
                {
                    if (Kind == FileAccessorKind.Target)
                        return CatalogSynchronizer.TargetCatalog;
                    else if (Kind == FileAccessorKind.Source)
                        return CatalogSynchronizer.SourceCatalog;
                    else if (Kind == FileAccessorKind.NewTarget)
                    {
                        ContainerCatalog.V3.Catalog newCatalog = new ContainerCatalog.V3.Catalog();
                        // Creator is set before the merge, so a creator in the source catalog may
                        // overwrite it.
                        newCatalog.Creator = CatalogSynchronizer.TargetOwner;
                        if (CatalogSynchronizer.SourceCatalog != null)
                            CatalogSynchronizer.SourceCatalog.MergeTo(newCatalog);
                        return newCatalog;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the file name.
        /// </summary>
        public override string Name
        {
            // catalog file name is stored in a container
            get
            {
                // The container's catalog file name takes precedence; the XML document's file name
                // is used only when there is no container.
                if (Container != null)
                {
                    return Container.CatalogFile;
                }
                // catalog does not contain a file name, here we return the XmlDocument.
                return XmlDocument != null ? XmlDocument.XmlFile : null;
            }
        }

        /// <summary>
        /// Gets the name of the catalog's container.
        /// </summary>
        /// <returns>ShortName of the catalog or null.</returns>
        public string ContainerName
        {
            get
            {
                if (Container != null)
                    return Container.Name;
                if (Catalog != null && Catalog.ShortName != null)
                    return Catalog.ShortName.Value;
                return null;
            }
        }

        /// <summary>
        /// Gets the base directory.
        /// </summary>
        public override string BaseDirectory
        {
            get
            {
                string baseDirectory = null;
                // Null unless both a container synchronizer and a container set synchronizer are
                // present.
                if(CatalogSynchronizer.ContainerSynchronizer != null 
                    && CatalogSynchronizer.ContainerSynchronizer.ContainerSetSynchronizer != null)
                {
                    if(Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                    {
                        baseDirectory = CatalogSynchronizer.ContainerSynchronizer.ContainerSetSynchronizer.
                            TargetContainerSetFileAccessor.BaseDirectory;

                        // If there is no container set file,
                        // the target container file can be the base.
                        if(String.IsNullOrEmpty(baseDirectory) 
                            && CatalogSynchronizer.ContainerSynchronizer.TargetContainer != null
                            && Path.IsPathRooted(CatalogSynchronizer.ContainerSynchronizer.TargetContainer.CatalogFile))
                        {
                            baseDirectory = Path.GetDirectoryName(CatalogSynchronizer.ContainerSynchronizer.TargetContainer.CatalogFile);
                        }
                    }
                    else if(Kind == FileAccessorKind.Source)
                    {
                        baseDirectory = CatalogSynchronizer.ContainerSynchronizer.ContainerSetSynchronizer.
                            SourceContainerSetFileAccessor.BaseDirectory;

                        // If there is no container set file,
                        // the source container file can be the base.
                        if(String.IsNullOrEmpty(baseDirectory) 
                            && CatalogSynchronizer.ContainerSynchronizer.SourceContainer != null
                            && Path.IsPathRooted(CatalogSynchronizer.ContainerSynchronizer.SourceContainer.CatalogFile))
                        {
                            baseDirectory = Path.GetDirectoryName(CatalogSynchronizer.ContainerSynchronizer.SourceContainer.CatalogFile);
                        }
                    }    
                }
                return baseDirectory;
            }
        }

        /// <summary>
        /// Indicates whether the Container is writable.
        /// </summary>
        public override bool IsWritableElement
        {
            get
            {
                ContainerSynchronizer cs = ContainerSynchronizer;
                if (cs != null && cs.ContainerSetSynchronizer != null)
                {
                    ContainerSetSynchronizer csSync = cs.ContainerSetSynchronizer;
                    // NewTarget is not checked and so always counts as writable.
                    if (Kind == FileAccessorKind.Source)
                    {
                        if (!csSync.SourceContainerSetFileAccessor.IsWritable)
                            return false;
                    }
                    else if (Kind == FileAccessorKind.Target)
                    {
                        if (!csSync.TargetContainerSetFileAccessor.IsWritable)
                            return false;
                    }
                }
                return true;
            }
        }
        #endregion

        #region Exposed Methods

        /// <summary>
        /// Saves the new file name in the parent catalog file.
        /// </summary>
        public override bool Select(string newFileName)
        {
            if (Kind != FileAccessorKind.NewTarget && Container != null && IsWritableElement)
            {
                // The name is stored relative to the base directory, matching how catalog files
                // are kept in containers.
                Container.CatalogFile = UriTools.GetRelativeFileName(BaseDirectory, newFileName);
                return true;
            }

            new Messages.ElementNotWritableMessage("Container set").Submit();
            return false;
        }

        /// <summary>
        /// Moves or renames the file.
        /// </summary>
        /// <param name="newFileName">The new name in full path or relative to the catalog file.</param>
        public override bool MoveTo(string newFileName)
        {
            // NewTarget is refused, as its name is built anew on every read and would not keep
            // the new one.
            if (Kind == FileAccessorKind.NewTarget || !IsWritableElement)
            {
                new Messages.ElementNotWritableMessage("Container").Submit();
                return false;
            }

            // A relative new name is resolved against the base directory before moving.
            string newCatalogFile = UriTools.GetAbsoluteFileName(BaseDirectory, newFileName);
            if (!base.MoveTo(newCatalogFile))
                return false;

            if (Container != null)
            {
                // Container entry and XML document are both updated only after the move succeeded,
                // keeping them consistent with the disk.
                Container.CatalogFile = UriTools.GetRelativeFileName(BaseDirectory, newCatalogFile);
                Container.CatalogXmlDocument.XmlFile = newCatalogFile;
            }

            return true;
        }
        #endregion
    }
}
