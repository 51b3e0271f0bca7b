namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
    
    
    /// <summary>
    /// Receives the failing message as IRawMessage. A handler can read Severity, MessageCode and
    /// Parameters from it.
    /// </summary>
    public delegate void ContainerErrorMessageDelegate(IRawMessage message);
    
    
    /// <summary>
    /// Provides read-only access to metadata of a file from the container manifest.
    /// </summary>
    public interface IContainerFileInformation
    {
        
        /// <summary>
        /// Full name of the file including its relative path in the container.
        /// </summary>
        string Fullname
        {
            get;
        }
        
        /// <summary>
        /// Returns the date the file was created.
        /// </summary>
        string CreationDate
        {
            // A string, not a DateTime. Its format is not fixed by this contract, so parse with
            // care, and expect parse failures on unexpected text.
            get;
        }
        
        /// <summary>
        /// Returns the user that created the file.
        /// </summary>
        string Creator
        {
            get;
        }
        
        /// <summary>
        /// Returns the category string of the file.
        /// </summary>
        string Category
        {
            get;
        }
    }

    
    /// <summary>
    /// Provides read-only access to metadata of a file group from the container manifest.
    /// </summary>
    public interface IContainerGroupInformation
    {
        
        /// <summary>
        /// Name of the file group.
        /// </summary>
        string Groupname
        {
            get;
        }
        
        /// <summary>
        /// Retrieves all of the files that are in this group metadata.
        /// </summary>
        System.Collections.Generic.List<ContainerFileInformation> FileInformation
        {
            // Returns a concrete List of the ContainerFileInformation class, so callers receive a
            // mutable list. This contract does not say whether edits to it reach the group.
            get;
        }
    }

    
    /// <summary>
    /// Reads all metadata from a given tool platform container.
    /// </summary>
    public interface IContainerReader
    {
        
        /// <summary>
        /// Assigned error delegate that is called when an error occurs in a container.
        /// </summary>
        ContainerErrorMessageDelegate ErrorDelegate
        {
            // Assigning through the setter replaces any previous handler. Combine several handlers
            // with + before assigning.
            get;
            set;
        }
        
        /// <summary>
        /// Gets metadata for all files from container.
        /// </summary>
        System.Collections.Generic.List<ContainerFileInformation> GetFileInformation();
        
        /// <summary>
        /// Gets metadata of all file groups from a given container.
        /// </summary>
        System.Collections.Generic.List<ContainerGroupInformation> GetGroupInformation();
        
        /// <summary>
        /// Gets metadata for all files from container. Only files that match the given filter criteria
        /// will be returned.
        /// </summary>
        System.Collections.Generic.List<ContainerFileInformation> GetFileInformation(Func<ContainerFileInformation, bool> filter);
        
        /// <summary>
        /// Gets metadata for all files from container, with a restricted value for PathKind.
        /// </summary>
        System.Collections.Generic.List<ContainerFileInformation> GetFileInformation(PathKind pathKind);
        
        /// <summary>
        /// Gets metadata for all files from container. Only files that match the given filter and pathKind criteria
        /// will be returned.
        /// </summary>
        System.Collections.Generic.List<ContainerFileInformation> GetFileInformation(Func<ContainerFileInformation, bool> filter, PathKind pathKind);
        
        /// <summary>
        /// Gets metadata of all file groups from a given container. Only file groups from the given filter criteria
        /// will be returned.
        /// </summary>
        System.Collections.Generic.List<ContainerGroupInformation> GetGroupInformation(Func<ContainerGroupInformation, ContainerFileInformation, bool> filter);
        
        /// <summary>
        /// Returns GUID of container as string.
        /// </summary>
        string GetContainerGuid();
        
        /// <summary>
        /// Retrieves the short name of the container as defined in the container manifest.
        /// </summary>
        string GetContainerShortName();
        
        /// <summary>
        /// Retrieves the container version string.
        /// </summary>
        string GetContainerVersion();
        
        /// <summary>
        /// Retrieves all used file mime types in the container.
        /// </summary>
        System.Collections.Generic.List<string> GetAllMimeTypesOfContainer();
        
        /// <summary>
        /// Retrieves all used file extensions in the container.
        /// </summary>
        System.Collections.Generic.List<string> GetAllExtensionsOfContainer();
        
        /// <summary>
        /// Retrieves all admin data given for a specific admin data tag.
        /// </summary>
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> GetAdminData(string tagname);
        
        /// <summary>
        /// Checks whether admin data is available for a specific admin data tag.
        /// </summary>
        bool CheckGetAdminData(string tagname);
        
        /// <summary>
        /// Retrieves the name of the container creator as defined in the container manifest.
        /// </summary>
        string GetContainerCreator();
        
        /// <summary>
        /// Retrieves version of the creator that created the container.
        /// </summary>
        string GetContainerCreatorVersion();
        
        /// <summary>
        /// Reads security informations which stored in SecurityPackage and
        /// check signature with the given RSAParameters.
        /// </summary>
        bool GetSecurityInformation(RSAParameters parameters);
    }

    
    /// <summary>
    /// Absolute = 0 is what an unset PathKind holds, so GetFileInformation calls that pass a
    /// default value get Absolute. Per the member comments, both kinds name paths inside the
    /// container, not paths on disk.
    /// </summary>
    public enum PathKind
    {
        
        /// <summary>
        /// Returns the fullname of the file in the container.
        /// </summary>
        Absolute = 0,
        
        /// <summary>
        /// Returns the relative path of the file in the container
        /// </summary>
        Relative = 1,
    }
    
    /// <summary>
    /// Provides read-only access to files that are in a tool platform container.
    /// </summary>
    public interface IZipContainerManager
    {
        
        /// <summary>
        /// Full name of the container ManifestDocument.
        /// </summary>
        string Fullname
        {
            // Names the manifest document. IZipContainerExtractor.Fullname names the container
            // itself.
            get;
        }
        
        /// <summary>
        /// Returns a list off all uris describes the files in the container.
        /// </summary>
        System.Collections.Generic.IList<Uri> GetContainerUris();
        
        /// <summary>
        /// Returns a list off all uris describes the files in the container.
        /// </summary>
        System.Collections.Generic.IList<Uri> GetContainerUris(string extension);
        
        /// <summary>
        /// Opens a stream to the file that is specified by given uri.
        /// </summary>
        /// <param name="uri">Uri describes the file.</param>
        /// <returns>Stream to file content.</returns>
        System.IO.Stream ExtractStream(Uri uri);
        
        /// <summary>
        /// Extracts a file from container that is specified by given uri to a user give target
        /// path.
        /// </summary>
        /// <param name="uri">Uri describes the file.</param>
        /// <param name="target">Target path as string.</param>
        void ExtractFile(Uri uri, string target);
    }

    
    /// <summary>
    /// Provides methods for extracting a tool platform container.
    /// </summary>
    public interface IZipContainerExtractor
    {
        
        /// <summary>
        /// Full name of the container.
        /// </summary>
        string Fullname
        {
            // Names the container, unlike IZipContainerManager.Fullname, which names the manifest
            // document.
            get;
        }
        
        /// <summary>
        /// Assigned error delegate that is called when an error occurs in a container.
        /// </summary>
        ContainerErrorMessageDelegate ErrorDelegate
        {
            // Same delegate type as IContainerReader.ErrorDelegate, so one handler method can
            // serve both. Each property still has to be assigned separately.
            get;
            set;
        }
        
        /// <summary>
        /// Extracts all files from container.
        /// </summary>
        /// <returns>Returns a %ContainerReader containing the extracted container file.</returns>
        ContainerReader ExtractAll();
        
        /// <summary>
        /// Extracts all files from container to a user given path.
        /// </summary>
        /// <param name="extractionPath">Target path as string.</param>
        /// <returns>Returns a %ContainerReader containing the extracted container file.</returns>
        ContainerReader ExtractAll(string extractionPath);
    }
}
