/*
 * Reads a packaging-format zip package held in a stream, in read-only mode. Every method opens a
 * new Package over the same stream and closes it before it returns. IsZipContainer and
 * GetContainerNameFromZipContainer both scan the URI list from GetIncludingURIs for a name ending
 * in .ctlg. The extract methods copy part contents out through StreamOperations.CopyStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Windows.Forms;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer
{
    public class ZipContainerStreamReader : IZipContainerReader
    {
        /// <summary>
        /// Holds the package stream, despite its name; it is never a file path.
        /// </summary>
        private readonly Stream path;

        public ZipContainerStreamReader(Stream path)
        {
            this.path = path;
        }

        public IList<Uri> GetIncludingURIs()
        {
            IList<Uri> uriList = new List<Uri>();

            // Opens the package in the same read-only mode used by the extract methods.
            Package package = Package.Open(path, FileMode.Open, FileAccess.Read);
           
            PackagePartCollection packageParts = package.GetParts();
           
            // Only the URIs are kept, so nothing still refers to the package once it is closed
            // below.
            foreach (PackagePart packagePart in packageParts)
            {
                uriList.Add(packagePart.Uri);
            }

            package.Close();

            return uriList;
        }

        public bool IsZipContainer()
        {
            IList<Uri> uriList = GetIncludingURIs();

            for (int i = 0; i <= uriList.Count - 1; i++)
            {
                if (uriList[i].OriginalString.EndsWith(".ctlg"))
                {
                    return true;
                }
            }

            return false;
        }

        public Uri GetContainerNameFromZipContainer()
        {
            IList<Uri> uriList = GetIncludingURIs();

            // Returns the first .ctlg part in the package's part order, or null when there is
            // none.
            for (int i = 0; i <= uriList.Count - 1; i++)
            {
                if (uriList[i].OriginalString.EndsWith(".ctlg"))
                {
                    return uriList[i];
                }
            }

            return null;
        }

        public void ExtractElement(Uri element, string extractionPath)
        {
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            {
                PackagePart part = package.GetPart(element);

                // Here extractionPath names the target file itself, not a folder; FileMode.Create
                // below overwrites any existing file.
                FileInfo fileInfo = new FileInfo(extractionPath);
                
                // Creates output directory if not exists
                if (!Directory.Exists(fileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfo.DirectoryName);
                }

                using (FileStream source = new FileStream(fileInfo.FullName, FileMode.Create))
                {
                    StreamOperations.CopyStream(part.GetStream(), source);
                }
                package.Close();
            }
        }

        public void ExtractAll(string extractionPath)
        {
            // The URI list is read first, which opens and closes the package once before it is
            // opened again for copying.
            IList<Uri> uriList = GetIncludingURIs();

            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            {
                for (int i = 0; i <= uriList.Count - 1; i++)
                {
                    PackagePart part = package.GetPart(uriList[i]);

                    // The part URI is appended as it stands: "C:\out" plus "/docs/a.ctlg" gives
                    // "C:\out/docs/a.ctlg", which FileInfo resolves to a file in C:\out\docs.
                    FileInfo fileInfo = new FileInfo(extractionPath + uriList[i].OriginalString);

                    // Creates output directory if not exists
                    if (!Directory.Exists(fileInfo.DirectoryName))
                    {
                        Directory.CreateDirectory(fileInfo.DirectoryName);
                    }

                    // An existing file is deleted first because FileMode.CreateNew throws when the
                    // file already exists.
                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete();
                    }
                    
                    //create file
                    using (FileStream source = new FileStream(fileInfo.FullName, FileMode.CreateNew))
                    {
                        StreamOperations.CopyStream(part.GetStream(), source);
                        source.Close();
                    }
                }

                package.Close();
            }
        }

        /// <summary>
        /// Returns the content of a part of the zip package as stream.
        /// </summary>
        /// <param name="uriPath">path inside the zip package</param>
        /// <returns>the content in bytes as stream object</returns>
        public Stream ExtractStream(Uri uriPath)
        {
            //read zip package from path
            MemoryStream zipSource = new MemoryStream();
            // Part content is buffered in memory so the returned stream stays readable after the
            // package is closed.
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            {
                StreamOperations.CopyStream(package.GetPart(uriPath).GetStream(), zipSource);
                package.Close();
            }
            // Rewinds past the copied bytes so the caller reads from the start; the caller owns
            // the returned stream.
            zipSource.Seek(0, SeekOrigin.Begin);

            return zipSource;
        }
    }
}
