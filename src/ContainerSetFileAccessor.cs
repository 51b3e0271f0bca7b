using System;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    // ================================================================================
    /// <summary>
    /// Provides container set file name and information.
    /// The ContainerSetFileAccessor is a ContainerSetSynchronizer member.
    /// </summary>
    public class ContainerSetFileAccessor : FileAccessorBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the FileAccessor class.
        /// </summary>
        /// <param name="containerSetSynchronizer">The container set synchronizer.</param>
        /// <param name="kind">The file kind.</param>
        /// <remarks>Internal use. The synchronizer initializes members automatically.
        /// File access should occur over synchronizer objects.</remarks>
        public ContainerSetFileAccessor(ContainerSetSynchronizer containerSetSynchronizer, FileAccessorKind kind)
            : base(containerSetSynchronizer, kind)
        {
        }

        #endregion

        #region Exposed Properties

        /// <summary>
        /// Gets the container set synchronizer.
        /// It's a convenient method to return the parent's container set synchronizer.
        /// </summary>
        /// <value>The container set synchronizer.</value>
        public ContainerSetSynchronizer ContainerSetSynchronizer
        {
            // Null when the parent is not a container set synchronizer.
            get { return Parent as ContainerSetSynchronizer; }
        }

        /// <summary>
        /// Gets the file name.
        /// </summary>
        public override string Name
        {
            // container set file name is stored in the xml document
            get
            {
                // NewTarget shares the target document, so both report the same file name.
                if (Kind == FileAccessorKind.Target || Kind == FileAccessorKind.NewTarget)
                    return ContainerSetSynchronizer.TargetContainerSetXmlDocument.XmlFile;
                else if (Kind == FileAccessorKind.Source)
                    return ContainerSetSynchronizer.SourceContainerSetXmlDocument.XmlFile;
                return null;
            }
        }

        /// <summary>
        /// Gets the base directory. The base directory is the directory containing the container set file,
        /// or null if the document does not have a file name or if the document has a relative file name.
        /// </summary>
        public override string BaseDirectory
        {
            get
            {
                String fileName = Name;
                // A relative or empty name gives no base directory, which makes catalog files fall
                // back to their own location.
                if (!String.IsNullOrEmpty(fileName) && System.IO.Path.IsPathRooted(fileName))
                {
                    return System.IO.Path.GetDirectoryName(fileName);
                }
                return null;
            }
        }
        #endregion 
    }
}
