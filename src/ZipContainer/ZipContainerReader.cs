/*
 * Reads an existing zip container through System.IO.Packaging, opening the package from the stored
 * path again on each call instead of keeping it open. It lists part URIs and recognises a
 * container by a part ending in ".ctlg". It copies parts out to files or to an in-memory stream
 * via StreamOperations.CopyStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer
{
    /// <summary>
    /// Impelements the reading of an Zip-Container to retrieve its contents
    /// </summary>
    public class ZipContainerReader
    {
        /// <summary>
        /// path of the Zip-Container
        /// </summary>
        private readonly string path;

        /// <summary>
        ///   Constructor
        /// </summary>
        /// <param name="path"> path of the Zip-Container </param>
        public ZipContainerReader( string path )
        {
            this.path = path;
        }

        /// <summary>
        /// Extract all filenames from the given Zip-Container
        /// </summary>
        /// <returns> names of the filenames </returns>
        public IList<Uri> GetIncludingURIs()
        {
            var fileList = new List<Uri>();

            // Read-only access with FileShare.Read lets other readers hold the file at the same
            // time.
            Package package = Package.Open( path, FileMode.Open, FileAccess.Read, FileShare.Read );
            PackagePartCollection parts = package.GetParts();
            foreach ( PackagePart part in parts )
            {
                fileList.Add( part.Uri );
            }
            package.Close();

            // The URIs are package part names, which begin with "/".
            return fileList;
        }

        /// <summary>
        /// checks whether the filenames are equivalent zo a container format.
        /// </summary>
        /// <returns> true if it contains valid file extensions</returns>
        public bool IsZipContainer()
        {
            IList<Uri> allFilesInContainer = GetIncludingURIs();
            for ( int i = 0; i < allFilesInContainer.Count; i++ )
            {
                // A single part ending in ".ctlg" is enough. The comparison is case-sensitive, so
                // ".CTLG" does not match.
                if ( allFilesInContainer[i].OriginalString.EndsWith( ".ctlg" ) )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// determines the container name from the ctlg-file.
        /// </summary>
        /// <returns> determined container name</returns>
        public Uri GetContainerNameFromZipContainer()
        {
            IList<Uri> allFilesInContainer = GetIncludingURIs();
            for ( int i = 0; i < allFilesInContainer.Count; i++ )
            {
                if ( allFilesInContainer[i].OriginalString.EndsWith( ".ctlg" ) )
                {
                    return allFilesInContainer[i];
                }
            }

            // The first matching part is returned; null means no part ends in ".ctlg".
            return null;
        }

        public void ExtractElement(
            Uri element,
            string extractionPath
            )
        {
            using ( Package package = Package.Open( path, FileMode.Open, FileAccess.Read ) )
            {
                // GetPart throws if the URI names no part of the package.
                PackagePart part = package.GetPart( element );

                var extractedFile = new FileInfo( extractionPath );

                // Missing parent directories are created so the file can be opened.
                // FileMode.Create then overwrites any existing file.
                if ( !Directory.Exists( extractedFile.DirectoryName ) )
                {
                    Directory.CreateDirectory( extractedFile.DirectoryName );
                }

                using ( var fileStream = new FileStream( extractedFile.FullName, FileMode.Create ) )
                {
                    StreamOperations.CopyStream( part.GetStream(), fileStream );
                }
                package.Close();
            }
        }

        public void ExtractAll(
            string extractionPath
            )
        {
            IList<Uri> allFilesInContainer = GetIncludingURIs();
            // Every extracted file must resolve under basePath. For example, "C:\out" gives
            // "C:\out\", and part "/a/b.txt" maps to "C:\out/a/b.txt", which FileInfo normalises
            // to "C:\out\a\b.txt" and so passes.
            string basePath = Path.GetFullPath( extractionPath + Path.AltDirectorySeparatorChar );

            using ( Package package = Package.Open( path, FileMode.Open, FileAccess.Read ) )
            {
                for ( int i = 0; i < allFilesInContainer.Count; i++ )
                {
                    PackagePart part = package.GetPart( allFilesInContainer[i] );

                    var extractedFile = new FileInfo( extractionPath + allFilesInContainer[i].OriginalString );

                    // A part name whose ".." segments resolve above basePath is rejected before
                    // anything is written for it. Parts already extracted stay on disk.
                    if ( !extractedFile.FullName.StartsWith( basePath, StringComparison.OrdinalIgnoreCase ) )
                    {
                        throw new InvalidDataException( "Container element '" + allFilesInContainer[i].OriginalString + "' resolves outside the extraction path." );
                    }

                    if ( !Directory.Exists( extractedFile.DirectoryName ) )
                    {
                        Directory.CreateDirectory( extractedFile.DirectoryName );
                    }

                    if ( extractedFile.Exists )
                    {
                        // The file is deleted first because FileMode.CreateNew throws when the
                        // file already exists.
                        extractedFile.Delete();
                    }

                    using ( var fileStream = new FileStream( extractedFile.FullName, FileMode.CreateNew ) )
                    {
                        StreamOperations.CopyStream( part.GetStream(), fileStream );
                        fileStream.Close();
                    }
                }
                package.Close();
            }
        }

        /// <summary>
        /// extract stream from a container
        /// </summary>
        /// <param name="uriPath">
        /// uri in the container
        /// </param>
        /// <returns>
        /// extracted stream of uri
        /// </returns>
        public Stream ExtractStream(Uri uriPath)
        {
            // The part is copied into memory so the stream stays readable after the package is
            // disposed. The caller owns the returned stream.
            var stream = new MemoryStream();
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            {
                PackagePart part = package.GetPart(uriPath);

                StreamOperations.CopyStream(part.GetStream(), stream);
               
                package.Close();
            }
            // Rewinds so the caller reads from the first byte.
            stream.Seek(0, SeekOrigin.Begin);

            return stream;
        }
    }
}
