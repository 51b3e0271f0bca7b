using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader
{
    /// <summary>
    ///     Zip-Container Manager.
    ///     Offers the main methods to allow access for an existing zip container.
    /// </summary>
    public class ZipContainerManager : IZipContainerManager
    {
        /// <summary>
        ///     full filename of the container.
        /// </summary>
        private readonly string fullname;

        /// <summary>
        ///     instance of the low level static reader
        /// </summary>
        private readonly ZipContainerReader reader;

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="fullname">full filename of the container to access</param>
        public ZipContainerManager(string fullname)
        {
            this.fullname = fullname;
            // The reader only stores the path. The container file is not opened until a query or
            // extraction, and each of those reopens it, so a bad path fails on first use, not
            // here.
            reader = new ZipContainerReader(this.fullname);
        }

        #region IZipContainerManager Members

        /// <summary>
        ///     full filename of the container.
        /// </summary>
        public string Fullname
        {
            get { return fullname; }
        }

        #endregion

        #region IZipContainerManager Members

        /// <summary>
        ///     Query all Uris included in the container.
        /// </summary>
        /// <returns>Uris included in the container</returns>
        public IList<Uri> GetContainerUris()
        {
            return reader.GetIncludingURIs();
        }

        /// <summary>
        ///     Query all Uris included in the container filtered by extension(s).
        /// </summary>
        /// <param name="extension">extension to filter uris</param>
        /// <returns>Uris included in the container filtered by extension</returns>
        public IList<Uri> GetContainerUris(string extension)
        {
            IList<Uri> uris = reader.GetIncludingURIs();
            // Plain suffix test on the part URI, case-sensitive, with no dot added. For example,
            // "xml" also matches "/a.fooxml", an empty string matches every part, and null throws.
            return uris.Where(uri => uri.OriginalString.EndsWith(extension)).ToList();
        }

        /// <summary>
        ///     Extract a specific element defined by its uri.
        /// </summary>
        /// <param name="uri">uri defining the contained element to extract</param>
        /// <returns>Stream of the extracted element</returns>
        public Stream ExtractStream(
            Uri uri
            )
        {
            // Returns an in-memory copy rewound to position 0; the caller owns and disposes it.
            return reader.ExtractStream(uri);
        }

        /// <summary>
        ///     Extract a specific element defined by its uri.
        /// </summary>
        /// <param name="uri">uri defining the contained element to extract</param>
        /// <param name="target">file target path</param>
        public void ExtractFile(
            Uri uri,
            string target
            )
        {
            // Overwrites an existing target file and creates its directory if needed.
            reader.ExtractElement(uri, target);
        }

        #endregion
    }
}
