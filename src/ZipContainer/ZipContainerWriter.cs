/*
 * Builds or updates a zip container from a catalog file and the files it references, naming each
 * part relative to the catalog's directory. It can also add further files to an existing container
 * under part names the caller chooses. Parts get an empty content type and SuperFast compression.
 * A part that already exists is deleted and recreated, so writing the same file twice leaves one
 * part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer
{
    public class ZipContainerWriter
    {
        // fields
        private readonly string path;

        // methods
        public ZipContainerWriter(string path)
        {
            this.path = path;
        }


        public void WriteContainer(
            string zipContainerPath
            )
        {
            // Defaults to replacing an existing container file.
            this.WriteContainer(zipContainerPath, true);
        }

        public void WriteContainer(
            string zipContainerPath,
            bool replaceIfExists
            )
        {
            // check if a containter already exists to replace
            if (replaceIfExists && File.Exists(zipContainerPath))
            {
                // With replaceIfExists false, the existing file is opened later with OpenOrCreate.
                // Its parts are kept unless a new part has the same name.
                File.Delete(zipContainerPath);
            }

            // get the directory name of the catalog. All other files are referred to this directory
            var catalogFileInfo = new FileInfo(path);

            // Base URI from which every part name is made relative.
            var catalogDirectoryUri = new Uri(catalogFileInfo.DirectoryName + "//");

            var listOfFiles = new List<FileInfo>();

            // get all files, whic are included in the catalog
            var files = ContainerApiHelpers.GetAllFilesFromCatalog(path, false);

            // When the helper returns null, only the catalog added below goes into the container.
            if (files != null)
            {
                listOfFiles.Add(new FileInfo(path));

                for (int i = 0; i < files.Count; i++)
                {
                    var fileInfo = new FileInfo(files[i]);
                    // Referenced files that are missing on disk are skipped without error.
                    if (fileInfo.Exists)
                    {
                        listOfFiles.Add(fileInfo);
                    }
                }
            }

            // The catalog is always added. If files was non-null it is listed twice, and the
            // delete-and-recreate step below collapses that into one part.
            listOfFiles.Add(catalogFileInfo);

            Package package = Package.Open(zipContainerPath, FileMode.OpenOrCreate);
            try
            {
                for (int i = 0; i < listOfFiles.Count; i++)
                {
                    // The part name is this file's URI made relative to the catalog directory,
                    // with the first two characters of that relative form dropped.
                    var tmpUri = new Uri(listOfFiles[i].FullName, UriKind.Absolute);

                    // make uris relative to package.
                    var partName = new Uri(
                        catalogDirectoryUri.MakeRelativeUri(tmpUri).OriginalString.Substring(2), 
                        UriKind.Relative
                        );

                    if (package.PartExists(partName))
                    {
                        package.DeletePart(partName);
                    }

                    // Created only after any old part of the same name is removed, since
                    // CreatePart cannot reuse an existing name.
                    PackagePart part = package.CreatePart(partName, "", CompressionOption.SuperFast);

                    using (var fileStream = new FileStream(listOfFiles[i].FullName, FileMode.Open, FileAccess.Read))
                    {
                        using (Stream dest = part.GetStream())
                        {
                            StreamOperations.CopyStream(fileStream, dest);
                        }
                        fileStream.Close();
                    }
                }
            }
            finally
            {
                package.Close();
            }
        }

        /// <summary>
        /// adds more filesn to an existing container
        /// </summary>
        /// <param name="zipContainerPath">containter parameter</param>
        /// <param name="files">some files to be added</param>
        /// <param name="targets">where they should appear</param>
        /// <param name="marker">progress reporter</param>
        public void AddAdditionalFilesToContainer(
            string zipContainerPath,
            List<string> files,
            List<Uri> targets,
            SimpleProcgressMarkerDelegate marker
            )
        {
            // The package is closed in the finally block even when opening or copying a file
            // throws.
            Package package = Package.Open(zipContainerPath, FileMode.OpenOrCreate);
            try
            {
                for (int i = 0; i < files.Count; i++)
                {
                    // targets[i] is the part name for files[i], so targets needs at least as many
                    // entries as files.
                    Uri partName = targets[i];

                    if (package.PartExists(partName))
                    {
                        package.DeletePart(partName);
                    }

                    PackagePart part = package.CreatePart(partName, "", CompressionOption.SuperFast);

                    using (var fileStream = new FileStream(files[i], FileMode.Open, FileAccess.Read))
                    {
                        using (Stream dest = part.GetStream())
                        {
                            StreamOperations.CopyStream(fileStream, dest);
                        }
                    }

                    // notify the progress reporter
                    if (marker != null)
                    {
                        // Called once per file after its part is written, so the number of calls
                        // equals the number of files copied.
                        marker();
                    }
                }
            }
            finally
            {
                package.Close();
            }
        }
    }
}
