/*
 * Static helpers that load, query and write container catalog and container set XML documents,
 * plus small file-system utilities for paths, extensions and directories. Most catalog queries
 * follow one pattern: check the file exists, or submit a file-not-found message and return null,
 * then parse it through ReadContainerCatalogXmlFile and return one part of the root catalog.
 * Reading a container set resolves each container's catalog path against the set's folder, loads
 * the catalogs it finds and asks the user about missing ones, which may shorten the set and
 * rewrite its file. Problems are mostly reported by submitting Messages objects to the current
 * message context, with null or an early return signalling failure.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using V3 = ContainerCatalog.V3;
    using V1 = ContainerSet.V1;
    using Foundation = ContainerCatalog.Foundation;

    /// <summary>
    /// Helper functions for the container API.
    /// </summary>
    public static class ContainerApiHelpers
    {
        /// <summary>
        /// Gets value whether debug mode is activated or not.
        /// </summary>
        public static bool IsDebugMode
        {
            get
            {
                // The property has no stored state: each read checks the disk again for this fixed
                // file. Creating or deleting the file switches the mode for the next read without
                // a restart.
                if (new FileInfo(@"C:\ContainerManagerDebug.txt").Exists)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads a XML file containing a container catalog
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns></returns>
        public static V3.Catalog ReadContainerCatalogXmlFile(string catalogFile)
        {
            // The document object does the parsing and validation; this method only wraps the load
            // and the cast of its root element.
            ContainerCatalog.Foundation.ContainerCatalogXmlDocument containerCatalogXmlDocument =
                new ContainerCatalog.Foundation.ContainerCatalogXmlDocument(catalogFile);
            containerCatalogXmlDocument.LoadXmlFile();
            // The "as" cast yields null when loading produced no root or the root is not a
            // V3.Catalog, so callers test for null rather than catching a cast exception.
            V3.Catalog containerCatalog = containerCatalogXmlDocument.RootElement as V3.Catalog;
            return containerCatalog;
        }

        /// <summary>
        /// Reads a XML file containing a container catalog without extended validation.
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns></returns>
        public static V3.Catalog ReadContainerCatalogXmlFileWithoutExtendedValidation(string catalogFile)
        {
            // Same as ReadContainerCatalogXmlFile except for the loader used; the result is null
            // under the same conditions.
            ContainerCatalog.Foundation.ContainerCatalogXmlDocument containerCatalogXmlDocument =
                new ContainerCatalog.Foundation.ContainerCatalogXmlDocument(catalogFile);
            containerCatalogXmlDocument.LoadXmlFileWithoutExtendedValidation();
            V3.Catalog containerCatalog = containerCatalogXmlDocument.RootElement as V3.Catalog;
            return containerCatalog;
        }

        /// <summary>
        /// Reads a XML file containing a container set
        /// </summary>
        /// <param name="containerSetXmlDocument"></param>
        public static void ReadContainerSetXmlFile(ContainerSet.Foundation.ContainerSetXmlDocument containerSetXmlDocument)
        {
            // Loading happens on the caller's document, so the loaded root and any messages stay
            // on that object for the caller to inspect afterwards.
            containerSetXmlDocument.LoadXmlFile();
            // Stops before touching containers when the set itself failed to load, so the loop
            // below only runs on a successfully loaded document.
            if (containerSetXmlDocument.AnyError)
            {
                return;
            }
            V1.ContainerSetType containerSet = containerSetXmlDocument.RootElement as V1.ContainerSetType;
            // Catalog paths in a container are relative to the folder holding the set file, not to
            // the working directory.
            string containerSetFullDirectory = Path.GetDirectoryName(containerSetXmlDocument.XmlFile);
            Messages.IMessageContext messageContext = Messages.MessagePool.CurrentContext;
            // Containers are only collected here; they are removed after the loop, which keeps the
            // collection unchanged while it is being enumerated.
            IList<V1.Container> containersToRemove = new List<V1.Container>();
            foreach (V1.Container container in containerSet.Containers)
            {
                // The resolved absolute path is stored on the container's catalog document, so
                // later writes of that catalog go to the same file.
                container.CatalogXmlDocument.XmlFile =
                    UriTools.GetAbsoluteFileName(containerSetFullDirectory, container.CatalogFile);
                // An existing catalog is loaded at once; a missing one leads to a question with
                // two accepted answers and an exception for any other.
                if (File.Exists(container.CatalogXmlDocument.XmlFile))
                {
                    container.CatalogXmlDocument.LoadXmlFile();
                }
                else
                {
                    // The question is shown before anything is recorded, and its answer decides
                    // whether the whole read stops or only this container is dropped.
                    Messages.DialogResultCode resultCode = new Messages.CatalogFileNotFoundQuestion(container.CatalogXmlDocument.XmlFile, containerSetXmlDocument.XmlFile).Display();
                    if (resultCode == Messages.DialogResultCode.No)
                    {
                        // On "No" the missing catalog is recorded both in the set document's own
                        // message list and in the message context, so either place shows the
                        // error.
                        Messages.IRawMessage message;
                        message =
                            new Messages.CatalogFileNotFoundMessage(container.CatalogXmlDocument.XmlFile, containerSetXmlDocument.XmlFile);
                        containerSetXmlDocument.Messages.Add(message);
                        message.Submit();
                        messageContext.Continue();
                        // Breaking ends the loop, so containers after this one keep their catalogs
                        // unloaded; containers already marked for removal by earlier "Yes" answers
                        // are still removed below.
                        break;
                    }
                    else if (resultCode == Messages.DialogResultCode.Yes)
                    {
                        // On "Yes" the container is marked for removal and the loop goes on to the
                        // next container.
                        containersToRemove.Add(container);
                    }
                    else
                    {
                        // Any answer other than Yes or No is treated as unexpected and aborts the
                        // read with the code in the exception text.
                        throw new InvalidOperationException("DialogResultCode: " + resultCode.ToString());
                    }
                }
                // Called once per container so the message context advances between containers.
                messageContext.Continue();
            }
            // The set is only changed and rewritten when at least one container was dropped;
            // otherwise the file on disk stays untouched.
            if (containersToRemove.Count > 0)
            {
                // Removals are applied to the in-memory set first, so the following write stores
                // the shortened container list.
                foreach (V1.Container containerToRemove in containersToRemove)
                {
                    containerSet.Containers.Remove(containerToRemove);
                }
                FileInfo containerSetFile = new FileInfo(containerSetXmlDocument.XmlFile);
                // A read-only set file is left as it is: the containers are still removed in
                // memory, but the change is not saved.
                if (containerSetFile.IsReadOnly == false)
                {
                    containerSetXmlDocument.WriteXmlFile();
                    // Checks for errors after the write; the method ends either way, so the early
                    // return only makes the failure path explicit.
                    if (containerSetXmlDocument.AnyError)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the associated container set files
        /// </summary>
        /// <param name="containerSetFile"></param>
        /// <returns></returns>
        public static IList<string> GetAssociatedContainerSetFiles(string containerSetFile)
        {
            // The list is returned even when nothing is found, so callers get an empty list, never
            // null, for a missing, empty or unreadable set file.
            IList<string> associatedContainerSetFiles = new List<string>();
            // Both a null/empty name and a file that does not exist lead straight to the empty
            // list without loading anything.
            if (string.IsNullOrEmpty(containerSetFile) == false)
            {
                FileInfo currentContainerSetFileInfo = new FileInfo(containerSetFile);
                if (currentContainerSetFileInfo.Exists == true)
                {
                    ContainerSet.Foundation.ContainerSetXmlDocument containerSetXmlDocument =
                        new ContainerSet.Foundation.ContainerSetXmlDocument(containerSetFile);
                    containerSetXmlDocument.LoadXmlFile();
                    string containerSetFullDirectory = Path.GetDirectoryName(containerSetFile);
                    if (containerSetXmlDocument.RootElement != null)
                    {
                        V1.ContainerSetType containerSet = containerSetXmlDocument.RootElement as V1.ContainerSetType;
                        foreach (string associatedContainerSetRelativeFile in containerSet.AssociatedContainerSets)
                        {
                            // Stored entries may use backslashes; they are turned into the
                            // platform separator, joined to the set's folder and normalised.
                            // Example: set "C:\p\main.xml" with entry "..\other\b.xml" gives
                            // "C:\other\b.xml".
                            string associatedContainerSetFullFile =
                                new FileInfo(Path.Combine(containerSetFullDirectory, associatedContainerSetRelativeFile.Replace('\\', Path.DirectorySeparatorChar))).FullName;
                            // Duplicates are dropped by comparing the normalised full paths, so
                            // two differently written relative entries that lead to the same file
                            // appear once; the comparison is case-sensitive.
                            if (associatedContainerSetFiles.Contains(associatedContainerSetFullFile) == false)
                            {
                                associatedContainerSetFiles.Add(associatedContainerSetFullFile);
                            }
                        }
                    }
                }
            }
            return associatedContainerSetFiles;
        }

        /// <summary>
        /// Writes a container catalog as XML file
        /// </summary>
        /// <param name="containerCatalogXmlDocument"></param>
        public static void WriteContainerCatalogXmlFile(Foundation.ContainerCatalogXmlDocument containerCatalogXmlDocument)
        {
            // Opens a message context naming the file, so messages raised while writing are
            // grouped under it.
            new Messages.StartContextMessageWithFileName("Writing container catalog ", containerCatalogXmlDocument.XmlFile).Submit();
            // Write failures are not thrown to the caller; the exception text is turned into a
            // WritingXmlFileFailedMessage and the method returns normally.
            try
            {
                containerCatalogXmlDocument.WriteXmlFile();
            }
            catch (Exception exception)
            {
                new Messages.WritingXmlFileFailedMessage(containerCatalogXmlDocument.XmlFile, exception.Message).Submit();
            }

        }

        /// <summary>
        /// Writes a container set as XML file
        /// </summary>
        /// <param name="containerSetXmlDocument"></param>
        /// <param name="writeAllCatalogFiles"></param>
        public static void WriteContainerSetXmlFile(ContainerSet.Foundation.ContainerSetXmlDocument containerSetXmlDocument, bool writeAllCatalogFiles)
        {
            // The context is kept so the method can check for errors after the set write and
            // advance between catalog writes.
            Messages.IMessageContext messageContext = new Messages.StartContextMessageWithFileName("Writing container set ", containerSetXmlDocument.XmlFile).Submit();
            // With no file name the set itself is not written, but the catalogs below can still be
            // written when requested.
            if (string.IsNullOrEmpty(containerSetXmlDocument.XmlFile) == false)
            {
                try
                {
                    containerSetXmlDocument.WriteXmlFile();
                }
                catch (Exception exception)
                {
                    new Messages.WritingXmlFileFailedMessage(containerSetXmlDocument.XmlFile, exception.Message).Submit();
                }
                // A failed set write, reported as a message by the catch above, stops the method
                // before any catalog file is written.
                if (messageContext.AnyError)
                {
                    return;
                }
            }
            // The set is written first and catalogs after it, so catalogs are only written when
            // the set write raised no error.
            if (writeAllCatalogFiles)
            {
                V1.ContainerSetType containerSet = containerSetXmlDocument.RootElement as V1.ContainerSetType;
                foreach (V1.Container container in containerSet.Containers)
                {
                    // Containers whose catalog was never loaded are skipped, so writing does not
                    // create empty catalog files for them.
                    if (container.Catalog != null)
                    {
                        // Each catalog write reports its own errors; errors are not checked inside
                        // this loop, so one failed catalog does not stop the others.
                        ContainerApiHelpers.WriteContainerCatalogXmlFile(container.CatalogXmlDocument);
                        messageContext.Continue();
                    }
                }
            }
        }

        /// <summary>
        /// Finds a container within a given container set file
        /// </summary>
        /// <param name="containerSetFile"></param>
        /// <param name="containerName"></param>
        /// <param name="containerUuid"></param>
        /// <param name="associatedElementPath"></param>
        /// <param name="associatedElementUuid"></param>
        /// <returns></returns>
        public static V1.Container FindContainer(string containerSetFile, string containerName, string containerUuid, string associatedElementPath, string associatedElementUuid)
        {
            // A missing file and a file whose root is not a container set both return null, the
            // same result as "no match found".
            FileInfo containerSetFileInfo = new FileInfo(containerSetFile);
            if (containerSetFileInfo.Exists == false)
            {
                return null;
            }
            ContainerSet.Foundation.ContainerSetXmlDocument containerSetXmlDocument =
                new ContainerSet.Foundation.ContainerSetXmlDocument(containerSetFile);
            containerSetXmlDocument.LoadXmlFile();
            V1.ContainerSetType containerSet = containerSetXmlDocument.RootElement as V1.ContainerSetType;
            // The cast yields null when loading failed or the root has another type.
            if (containerSet == null)
            {
                return null;
            }
            return ContainerApiHelpers.FindContainer(containerSet, containerName, containerUuid, associatedElementPath, associatedElementUuid);
        }

        /// <summary>
        /// Finds a container within a given container set
        /// </summary>
        /// <param name="containerSet"></param>
        /// <param name="containerName"></param>
        /// <param name="containerUuid"></param>
        /// <param name="associatedElementPath"></param>
        /// <param name="associatedElementUuid"></param>
        /// <returns></returns>
        public static V1.Container FindContainer(V1.ContainerSetType containerSet, string containerName, string containerUuid, string associatedElementPath, string associatedElementUuid)
        {
            // Criteria are tried in a fixed order and the first container matching the current
            // criterion is returned. Example: if no container has the given name but container 2
            // has the given UUID, container 2 is returned even if a later criterion would match
            // container 1.
            if (string.IsNullOrEmpty(containerName) == false)
            {
                foreach (V1.Container currentContainer in containerSet.Containers)
                {
                    if (currentContainer.Name == containerName)
                    {
                        return currentContainer;
                    }
                }
            }
            // The UUID is only consulted when no container matched by exact name.
            if (string.IsNullOrEmpty(containerUuid) == false)
            {
                foreach (V1.Container currentContainer in containerSet.Containers)
                {
                    if (currentContainer.Uuid == containerUuid)
                    {
                        return currentContainer;
                    }
                }
            }
            // Third stage: an exact match of the given path against any associated element of a
            // container, in container order.
            if (string.IsNullOrEmpty(associatedElementPath) == false)
            {
                foreach (V1.Container currentContainer in containerSet.Containers)
                {
                    foreach (V1.ElementRef elementRef in currentContainer.AssociatedElements)
                    {
                        if (string.IsNullOrEmpty(associatedElementPath) == false)
                        {
                            if (associatedElementPath == elementRef.Path)
                            {
                                return currentContainer;
                            }
                        }
                    }
                }
            }
            // Fourth stage: the associated element UUID, checked only after both name and path
            // found nothing.
            if (string.IsNullOrEmpty(associatedElementUuid) == false)
            {
                foreach (V1.Container currentContainer in containerSet.Containers)
                {
                    foreach (V1.ElementRef elementRef in currentContainer.AssociatedElements)
                    {
                        if (string.IsNullOrEmpty(associatedElementUuid) == false)
                        {
                            if (associatedElementUuid == elementRef.Uuid)
                            {
                                return currentContainer;
                            }
                        }
                    }
                }
            }
            // Last stage, still entered only when a path was given: a container matches when any
            // of its associated element paths ends with the container name. Example: name "Ctrl"
            // matches an element path "/pkg/Ctrl".
            if (string.IsNullOrEmpty(associatedElementPath) == false)
            {
                foreach (V1.Container currentContainer in containerSet.Containers)
                {
                    foreach (V1.ElementRef elementRef in currentContainer.AssociatedElements)
                    {
                        if (containerName != null)
                        {
                            // A null container name skips this stage; an empty name is not
                            // excluded, and every string ends with an empty string, so then the
                            // first container having any associated element is returned.
                            if (elementRef.Path.EndsWith(containerName))
                            {
                                return currentContainer;
                            }
                        }
                    }
                }
            }
            // Null means no stage found a container.
            return null;
        }

        /// <summary>
        /// Returns a list of all files from a given catalog that have the extension .arxml or .epc
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <param name="checkExistence"></param>
        /// <returns></returns>
        public static IList<string> GetAutosarFiles(string catalogFile, bool checkExistence)
        {
            // Shortcut for GetFilesFromCatalog with the two AUTOSAR extensions; null and message
            // behaviour are the same.
            return ContainerApiHelpers.GetFilesFromCatalog(catalogFile, checkExistence, ".arxml", ".epc");
        }

        /// <summary>
        /// Returns a list of those files from the container catalog whose extension are in the extensions parameter
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <param name="checkExistence"></param>
        /// <param name="extensions"></param>
        /// <returns></returns>
        public static IList<string> GetFilesFromCatalog(string catalogFile, bool checkExistence, params string[] extensions)
        {
            // Null means the catalog could not be found or read; an empty list means the catalog
            // had no file with a matching extension.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            // Reading here goes through the validating loader; a catalog that fails to load gives
            // null without a further message from this method.
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            // The catalog's file collection does the extension filtering; the params array is
            // passed through as given.
            V3.IFileCollection autosarFileInfoList = containerCatalog.AllFiles.FilterByExtension(extensions);
            IList<string> autosarFiles = new List<string>();
            // Catalog entries are relative to the catalog's own folder, which is used as the base
            // for resolving each one.
            string catalogDirectory = new FileInfo(catalogFile).DirectoryName;
            foreach (V3.File autosarFileInfo in autosarFileInfoList)
            {
                // Each entry is made absolute and then normalised through FileInfo.FullName, so
                // the list holds full paths regardless of how the entry was written.
                string autosarFile = UriTools.GetAbsoluteFileName(catalogDirectory, autosarFileInfo.Value);
                FileInfo autosarFileInfoDetail = new FileInfo(autosarFile);
                // Without the existence check every matching entry is returned, even if the file
                // is missing on disk.
                if (checkExistence == false)
                {
                    autosarFiles.Add(autosarFileInfoDetail.FullName);
                }
                else
                {
                    // With the check, missing files are left out and each one is reported with the
                    // catalog it came from, so the returned list holds only files that existed
                    // when checked.
                    if (autosarFileInfoDetail.Exists)
                    {
                        autosarFiles.Add(autosarFileInfoDetail.FullName);
                    }
                    else
                    {
                        new Messages.FileInCatalogNotFoundMessage(autosarFile, string.Empty, catalogFile).Submit();
                    }
                }
            }
            // Order follows the catalog's collection.
            return autosarFiles;
        }

        /// <summary>
        /// Returns the S-DG from the catalog
        /// </summary>
        /// <param name="catalog"></param>
        /// <param name="tagname"></param>
        /// <returns></returns>
        public static List<KeyValuePair<string, string>> GetAdminDataFromCatalog(V3.Catalog catalog, string tagname)
        {
            // Pairs keep the order of the catalog; the same key may occur more than once, which a
            // dictionary would not allow.
            List<KeyValuePair<string, string>> returnvalue = new List<KeyValuePair<string, string>>();
            // A null catalog gives null, while a catalog without matching groups gives an empty
            // list.
            if (catalog == null)
            {
                return null;
            }

            // All groups are scanned; several groups with the same identifier add their entries
            // one after another.
            foreach (V3.Sdg sdg in catalog.AdminData.Sdgs.SdgCollection)
            {
                // Groups without an identifier are skipped. CompareTo is a culture-sensitive
                // comparison, and a result of 0 counts as a match.
                if (sdg.Gid != null && sdg.Gid.CompareTo(tagname) == 0)
                {
                    // Each entry of a matching group becomes one key/value pair of its identifier
                    // and value.
                    foreach (V3.Sd sd in sdg.ChoiceItems)
                    {
                        returnvalue.Add(new KeyValuePair<string, string>(sd.Gid, sd.Value));
                    }
                }
            }

            return returnvalue;
        }

        /// <summary>
        /// Returns the S-DG from the catalog
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <param name="tagname"></param>
        /// <returns></returns>
        public static List<KeyValuePair<string, string>> GetAdminDataFromCatalog(string catalogFile, string tagname)
        {
            // File-based form of the overload above: reports a missing file and returns null,
            // otherwise filters the same way.
            List<KeyValuePair<string, string>> returnvalue = new List<KeyValuePair<string, string>>();
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            // Null here means the catalog file exists but did not load to a catalog.
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }

            // This loop repeats the filtering of the catalog overload above, so changes to the
            // matching rule have to be made in both places.
            foreach (V3.Sdg sdg in containerCatalog.AdminData.Sdgs.SdgCollection)
            {
                if (sdg.Gid != null && sdg.Gid.CompareTo(tagname) == 0)
                {
                    foreach (V3.Sd sd in sdg.ChoiceItems)
                    {
                        returnvalue.Add(new KeyValuePair<string, string>(sd.Gid, sd.Value));
                    }
                }
            }

            return returnvalue;
        }

        /// <summary>
        /// Copies the content of a source directory to a target directory.
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="targetDirectory"></param>
        public static void CopyDirectory(string sourceDirectory, string targetDirectory)
        {
            // Both paths are made absolute first, so the checks and the guard below see full
            // paths, not relative input.
            sourceDirectory = new DirectoryInfo(sourceDirectory).FullName;
            targetDirectory = new DirectoryInfo(targetDirectory).FullName;

            // A missing source is reported and nothing is deleted or created at the target.
            if (Directory.Exists(sourceDirectory) == false)
            {
                new Messages.DirectoryNotFoundMessage(sourceDirectory).Submit();
                return;
            };

            // An existing target is deleted completely before copying, so files in the target that
            // are not in the source do not survive.
            if (Directory.Exists(targetDirectory))
            {
                // Lowercasing and turning forward slashes into backslashes lets the guard match
                // however the path was typed.
                string targetLower = targetDirectory.ToLower().Replace('/', '\\');
                // Deletion proceeds only if the path contains "\tests\" and either "\samples\" or
                // "\temp". Example: "C:\w\Tests\Api\Temp" passes; "C:\w\Samples" throws and
                // nothing is deleted.
                if ((!targetLower.Contains(@"\tests\") || !targetLower.Contains(@"\samples\"))
                    && (!targetLower.Contains(@"\tests\") || !targetLower.Contains(@"\temp")))
                {
                    throw new Exception("The working directory for ContainerApiTest must be a subdirectory of .\\Tests\\Samples or .\\Tests\\*\\Temp; The target directory '" + targetDirectory + "' will not be removed.");
                }
                // Recursive delete removes the target with all its files and subdirectories.
                Directory.Delete(targetDirectory, true);
                // The directory can still be reported as existing right after Delete returns; this
                // loop yields the thread up to 100 times while waiting for it to disappear.
                for (int waitTime = 100; (waitTime > 0) && Directory.Exists(targetDirectory); waitTime--)
                {
                    System.Threading.Thread.Sleep(0);
                }
            }

            // Also covers the case where the target did not exist at all.
            if (Directory.Exists(targetDirectory) == false)
            {
                Directory.CreateDirectory(targetDirectory);
            }

            // Only the files directly in the source are copied here; subdirectories are handled by
            // the recursion below.
            foreach (string file in Directory.GetFiles(sourceDirectory))
            {
                string targetFile = Path.Combine(targetDirectory, new FileInfo(file).Name);
                // Copying overwrites any file of the same name at the target.
                File.Copy(file, targetFile, true);
                if (File.Exists(targetFile))
                {
                    // Attributes such as read-only are reset to Normal, so copied files can later
                    // be changed or deleted, including by the recursive delete above.
                    File.SetAttributes(targetFile, System.IO.FileAttributes.Normal);
                }
            }

            // Each subdirectory is copied by a recursive call; its target does not exist yet
            // because the whole target was deleted or newly created, so the guard above is not
            // reached for it.
            foreach (string directory in Directory.GetDirectories(sourceDirectory))
            {
                string targetSubDirectory = Path.Combine(targetDirectory, new DirectoryInfo(directory).Name);
                // Recursion depth follows the source tree's depth.
                ContainerApiHelpers.CopyDirectory(directory, targetSubDirectory);
            }
        }

        /// <summary>
        /// Creates a directory or subdirectory with the given directoryName.
        /// </summary>
        /// <param name="directoryName"></param>
        /// <returns></returns>
        public static bool CreateDirectory(string directoryName)
        {
            // An existing directory counts as success, which also ends the recursion at the first
            // existing ancestor.
            if (Directory.Exists(directoryName))
            {
                return true;
            }
            // Parents are created from the top down: for "C:\a\b" with only "C:\" present, the
            // call for "C:\a" succeeds at "C:\", creates "C:\a", and then "C:\a\b" is created.
            string parentDirectory = Path.GetDirectoryName(directoryName);
            // When the path runs out of parents, GetDirectoryName returns null or an empty
            // string, and false is passed back up.
            if (string.IsNullOrEmpty(parentDirectory))
            {
                return false;
            }
            // The directory is only created after its parent exists or was created; a false from
            // any ancestor is passed straight up.
            if (ContainerApiHelpers.CreateDirectory(parentDirectory) == true)
            {
                // Even a single relative name with no parent part, such as "x", returns false
                // above and is never created.
                Directory.CreateDirectory(directoryName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the base name (including path) without extension from a given filename.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetBaseName(string fileName)
        {
            // FileInfo.Extension returns the part from the last dot, so only the last extension is
            // removed. Example: "dir\a.b.xml" gives "dir\a.b".
            FileInfo fileInfo = new FileInfo(fileName);
            string extension = fileInfo.Extension;
            if (string.IsNullOrEmpty(extension) == false)
            {
                // The extension is cut from the given string, not from a normalised path, so a
                // relative path stays relative.
                return fileName.Substring(0, fileName.Length - extension.Length);
            }
            else
            {
                // Without an extension the name is returned as given, with its directory part.
                return fileName;
            }
        }

        /// <summary>
        /// Returns the base name (including path) without extension from a given filename.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="defaultExtension"></param>
        /// <returns></returns>
        public static string GetBaseName(string fileName, string defaultExtension)
        {
            // Null and empty names are returned as they are.
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }
            // Only an extension equal to the given default is removed; any other extension stays
            // part of the result.
            string providedExtension = Path.GetExtension(fileName);
            // The comparison ignores case; defaultExtension must not be null, as ToLower is called
            // on it.
            if (providedExtension != null && providedExtension.ToLower() == defaultExtension.ToLower())
            {
                // Example: ("set.XML", ".xml") gives "set"; ("set.txt", ".xml") returns "set.txt"
                // unchanged.
                string baseName = fileName.Substring(0, fileName.Length - providedExtension.Length);
                return baseName;
            }
            return fileName;
        }

        /// <summary>
        /// Adds an extension to a fileName if the file name does not already end with this extension.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static string AddExtension(string fileName, string extension)
        {
            // Null and empty names are returned without an extension added.
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }
            // Only the file name is lowercased; the extension is compared as given. Example:
            // "A.XML" with ".xml" matches, while any name with ".XML" never does and gets ".XML"
            // appended.
            string fileNameLower = fileName.ToLower();
            if (fileNameLower.EndsWith(extension))
            {
                return fileName;
            }
            else
            {
                // The extension is appended directly, so it should include its leading dot.
                return fileName += extension;
            }
        }

        /// <summary>
        /// Returns a string of the catalog id (UUID).
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns>String of the catalog id</returns>
        public static string GetGuidFromCatalog(string catalogFile)
        {
            // Same guard as the other catalog queries: missing file gives a message and null.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            // Returns the catalog's S value as stored; null is possible both from the guards above
            // and from the catalog itself.
            return containerCatalog.S;
        }

        /// <summary>
        /// Returns the creator name of the catalog.
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns>The creator name of the catalog</returns>
        public static string GetCreatorFromCatalog(string catalogFile)
        {
            // Reads the whole catalog just to return one attribute; repeated calls for one file
            // parse it again each time.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            return containerCatalog.Creator;
        }

        /// <summary>
        /// Returns the creator version of the catalog.
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns>The creator version of the catalog</returns>
        public static string GetCreatorVersionFromCatalog(string catalogFile)
        {
            // Same load-and-read pattern as GetCreatorFromCatalog, returning the version
            // attribute.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            return containerCatalog.CreatorVersion;
        }

        /// <summary>
        /// Returns the short name of the container catalog.
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns>The short name of the container catalog</returns>
        public static string GetShortnameFromCatalog(string catalogFile)
        {
            // Same missing-file handling as the other single-value queries.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            // Returns the text of the short-name element rather than the element itself.
            return containerCatalog.ShortName.Value;
        }

        /// <summary>
        /// Returns a list of all files from a given catalog
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <param name="checkExistence"></param>
        /// <returns></returns>
        public static IList<string> GetAllFilesFromCatalog(string catalogFile, bool checkExistence)
        {
            // Same as GetFilesFromCatalog but without extension filtering, so every file entry of
            // the catalog is resolved and optionally checked.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            // No filter is applied: the full file collection of the catalog is walked.
            V3.IFileCollection autosarFileInfoList = containerCatalog.AllFiles;
            IList<string> autosarFiles = new List<string>();
            string catalogDirectory = new FileInfo(catalogFile).DirectoryName;
            foreach (V3.File autosarFileInfo in autosarFileInfoList)
            {
                // Entries are resolved against the catalog's folder and normalised to full paths;
                // missing files are reported only when existence checking is on.
                string autosarFile = UriTools.GetAbsoluteFileName(catalogDirectory, autosarFileInfo.Value);
                FileInfo autosarFileInfoDetail = new FileInfo(autosarFile);
                if (checkExistence == false)
                {
                    autosarFiles.Add(autosarFileInfoDetail.FullName);
                }
                else
                {
                    if (autosarFileInfoDetail.Exists)
                    {
                        autosarFiles.Add(autosarFileInfoDetail.FullName);
                    }
                    else
                    {
                        new Messages.FileInCatalogNotFoundMessage(autosarFile, string.Empty, catalogFile).Submit();
                    }
                }
            }
            return autosarFiles;
        }

        /// <summary>
        /// Returns a list of V3.File from a given catalog
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns></returns>
        public static V3.IFileCollection GetFileInformationFromCatalog(string catalogFile)
        {
            // Returns the raw catalog entries instead of resolved paths; callers that need
            // absolute paths must resolve them against the catalog's folder.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            // The collection comes straight from the loaded catalog, unfiltered.
            V3.IFileCollection autosarFileInfoList = containerCatalog.AllFiles;
            return autosarFileInfoList;
        }

        /// <summary>
        /// Returns a list of V3.File from a given catalog without extended validation.
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns></returns>
        public static V3.IFileCollection GetFileInformationFromCatalogWithoutExtendedValidation(string catalogFile)
        {
            // Differs from GetFileInformationFromCatalog only in the loader used.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            // Loading without extended validation can return a catalog for files the validating
            // read would reject.
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFileWithoutExtendedValidation(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            V3.IFileCollection autosarFileInfoList = containerCatalog.AllFiles;
            return autosarFileInfoList;
        }

        /// <summary>
        /// Returns a list of V3.Sdg from a given catalog
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns></returns>
        public static V3.IAblockCollection GetAblockInformationFromCatalog(string catalogFile)
        {
            // Same file check and load as the other queries; the result is the catalog's block
            // collection.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFile(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            // The collection is taken from the loaded catalog object as it is.
            V3.IAblockCollection ablockList = containerCatalog.Ablocks.AblockCollection;
            return ablockList;
        }

        /// <summary>
        /// Returns a list of V3.Sdg from a given catalog without extended validation.
        /// </summary>
        /// <param name="catalogFile"></param>
        /// <returns></returns>
        public static V3.IAblockCollection GetAblockInformationFromCatalogWithoutExtendedValidation(string catalogFile)
        {
            // Same as GetAblockInformationFromCatalog, but loaded without extended validation.
            FileInfo catalogFileInfo = new FileInfo(catalogFile);
            if (catalogFileInfo.Exists == false)
            {
                new Messages.FileNotFoundMessage(catalogFile).Submit();
                return null;
            }
            // Null here means the catalog did not load even without the extended checks.
            V3.Catalog containerCatalog = ReadContainerCatalogXmlFileWithoutExtendedValidation(catalogFile);
            if (containerCatalog == null)
            {
                return null;
            }
            V3.IAblockCollection ablockList = containerCatalog.Ablocks.AblockCollection;
            return ablockList;
        }

        /// <summary>
        /// Adds an extension to a fileName if not already exisiting.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="firstExtension"></param>
        /// <param name="secondExtension"></param>
        /// <returns></returns>
        public static string AddExtension(string fileName, string firstExtension, string secondExtension)
        {
            // Null and empty names are returned as they are, without touching the disk.
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }
            // As in the two-argument overload, only the name is lowercased, so both extensions
            // should be given in lowercase to be recognised.
            string fileNameLower = fileName.ToLower();
            // A name already ending with either extension is returned unchanged and the disk is
            // not checked.
            if (fileNameLower.EndsWith(firstExtension) || fileNameLower.EndsWith(secondExtension))
            {
                return fileName;
            }
            else
            {
                // Otherwise the disk decides: an existing file with the first extension wins over
                // one with the second.
                if (File.Exists(fileName + firstExtension) == true)
                {
                    return fileName += firstExtension;
                }
                // Example: for "cfg" with ".a" and ".b", when only "cfg.b" exists the result is
                // "cfg.b".
                if (File.Exists(fileName + secondExtension) == true)
                {
                    return fileName += secondExtension;
                }
                // If neither file exists, the first extension is the default.
                return fileName += firstExtension;
            }
        }
    }
}
