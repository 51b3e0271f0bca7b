using System;
using System.IO;
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    /// <summary>
    /// Common interface for container manager implementations            
    /// </summary>
    public interface IZipContainerManager
    {
        /// <summary>
        /// Extract a contained stream defined by its container uri
        /// </summary>
        /// <param name="uri"> uri defining the contained stream </param>
        /// <returns> the stream of the container uri</returns>
        Stream ExtractStream(Uri uri);

        /// <summary>
        /// accesses all included uris in the container
        /// </summary>
        /// <returns> all uris in the container</returns>
        IList<Uri> GetContainerUris();

        /// <summary>
        /// accesses all included uris in the container filtered by extension
        /// </summary>
        /// <param name="extension"> file extension to filter uris</param>
        /// <returns> list of all uris within the container filter by extension</returns>
        IList<Uri> GetContainerUris( string extension );

        /// <summary>
        /// determines the full path of a specific container
        /// </summary>
        string Fullname { get; }

        /// <summary>
        /// extracts a container stream to a specific path
        /// </summary>
        /// <param name="uri"> container uri to extract</param>
        /// <param name="target"> filename to extract to</param>
        void ExtractFile(Uri uri, string target);
    }
}
