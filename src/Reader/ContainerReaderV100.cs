/*
 * Reads a container's contents and metadata from its catalog file. The file and group queries
 * clear the shared MessagePool, read the catalog through ContainerApiHelpers, resolve paths
 * against the catalog's directory, apply the caller's filter, and finally pass each gathered
 * message to ErrorDelegate. The metadata queries hand the catalog path to ContainerApiHelpers and
 * return its result unchanged. The MIME-type and extension queries build on GetFileInformation, so
 * they share its error reporting.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Security;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader {
    public class ContainerReaderV100 : ContainerReader {
        public ContainerReaderV100(string fullname) : base(fullname) {
        }

        public ContainerReaderV100(string fullname, ContainerErrorMessageDelegate errorDelegate) : base(fullname, errorDelegate) {
        }

        /// <summary>
        /// Returns a fixed value without reading the catalog.
        /// </summary>
        public override string GetContainerVersion() {
            return "1.0.0";
        }

        public override List<ContainerFileInformation> GetFileInformation(Func<ContainerFileInformation, bool> filter, PathKind pathKind) {
            // Clearing the pool first keeps messages from earlier calls from being reported again
            // for this read.
            MessagePool.Clear();
            List<ContainerFileInformation> result = new List<ContainerFileInformation>();
            IFileCollection files = ContainerApiHelpers.GetFileInformationFromCatalogWithoutExtendedValidation(fullname);
            // When the helper yields no files, the result is an empty list, but collected messages
            // are still reported.
            if (files != null) {
                foreach (File file in files) {
                    // The catalog's own directory is the base for resolving each entry in either
                    // path kind. It is computed again for every file.
                    string directory = new System.IO.FileInfo(fullname).DirectoryName;
                    string fileName;
                    if (pathKind == PathKind.Absolute) {
                        fileName = UriTools.GetAbsoluteFileName(directory, file.Value);
                    } else {
                        fileName = UriTools.GetRelativeFileName(directory, file.Value);
                    }
                    ContainerFileInformation fileInfo = new ContainerFileInformation(fileName, file.CreationDate, file.Creator, file.Type, file.MimeType);
                    // The filter sees the finished details, including the resolved path, and
                    // decides file by file.
                    if (filter(fileInfo)) {
                        result.Add(fileInfo);
                    }
                }
            }
            // Messages are reported only after the list is built. With the default OnError
            // delegate, the first message throws and the list is never returned.
            if (ErrorDelegate != null) {
                foreach (IRawMessage message in MessagePool.CurrentContext.Children) {
                    ErrorDelegate(message);
                }
            }
            return result;
        }

        public override List<ContainerGroupInformation> GetGroupInformation(Func<ContainerGroupInformation, ContainerFileInformation, bool> filter) {
            // Clearing the pool first keeps earlier messages out of this read's report.
            MessagePool.Clear();
            List<ContainerGroupInformation> result = new List<ContainerGroupInformation>();
            IAblockCollection ablocks = ContainerApiHelpers.GetAblockInformationFromCatalogWithoutExtendedValidation(fullname);
            if (ablocks != null) {
                // Every group is added, even one with no files or one whose files the filter
                // rejects.
                foreach (Ablock ablock in ablocks) {
                    IFileCollection files = ablock.Files.FileCollection;
                    ContainerGroupInformation groupInfo = new ContainerGroupInformation(ablock.ShortName.Value);
                    if (files != null) {
                        foreach (File file in files) {
                            string directory = new System.IO.FileInfo(fullname).DirectoryName;
                            // Group file paths are always absolute; this method offers no PathKind
                            // choice.
                            string fileName = UriTools.GetAbsoluteFileName(directory, file.Value);
                            ContainerFileInformation fileInfo = new ContainerFileInformation(fileName, file.CreationDate, file.Creator, file.Type, file.MimeType);
                            // The filter receives the group under construction, whose list holds
                            // only the files accepted so far.
                            if (filter(groupInfo, fileInfo)) {
                                groupInfo.FileInformation.Add(fileInfo);
                            }
                        }
                    }
                    result.Add(groupInfo);
                }
            }
            // As with files, messages are passed on only after all groups are built, so a throwing
            // delegate discards the result.
            if (ErrorDelegate != null) {
                foreach (IRawMessage message in MessagePool.CurrentContext.Children) {
                    ErrorDelegate(message);
                }
            }
            return result;
        }

        public override string GetContainerGuid() {
            return ContainerApiHelpers.GetGuidFromCatalog(fullname);
        }

        public override string GetContainerCreator() {
            return ContainerApiHelpers.GetCreatorFromCatalog(fullname);
        }

        public override string GetContainerCreatorVersion() {
            return ContainerApiHelpers.GetCreatorVersionFromCatalog(fullname);
        }

        public override string GetContainerShortName() {
            return ContainerApiHelpers.GetShortnameFromCatalog(fullname);
        }

        /// <summary>
        /// Any failure of the lookup, whatever its cause, surfaces as a KeyNotFoundException, and
        /// the original exception is dropped.
        /// </summary>
        public override List<KeyValuePair<string, string>> GetAdminData(string tagname) {
            try {
                return ContainerApiHelpers.GetAdminDataFromCatalog(fullname, tagname);
            } catch {
                throw new KeyNotFoundException("The specified admin data tag does not exists in the given catalog file.");
            }
        }

        /// <summary>
        /// Returns true when the lookup completes without an exception and false otherwise. The
        /// data itself is discarded.
        /// </summary>
        public override bool CheckGetAdminData(string tagname) {
            try {
                ContainerApiHelpers.GetAdminDataFromCatalog(fullname, tagname);
            } catch {
                return false;
            }
            return true;
        }

        public override List<string> GetAllMimeTypesOfContainer() {
            // GetFileInformation clears the pool again and reports its own messages, so errors
            // reach ErrorDelegate here too.
            MessagePool.Clear();
            List<string> mimeTypes = new List<string>();
            foreach (ContainerFileInformation fileInfo in GetFileInformation()) {
                // Keeps each MIME type once, in order of first appearance. The comparison is
                // case-sensitive.
                if (!mimeTypes.Contains(fileInfo.MimeType)) {
                    mimeTypes.Add(fileInfo.MimeType);
                }
            }
            return mimeTypes;
        }

        public override List<string> GetAllExtensionsOfContainer() {
            MessagePool.Clear();
            List<string> extensions = new List<string>();
            foreach (ContainerFileInformation fileInfo in GetFileInformation()) {
                // FileInfo.Extension includes the dot, so "a.xml" gives ".xml" and a name without
                // extension gives an empty string. ".XML" and ".xml" are listed separately.
                System.IO.FileInfo file = new System.IO.FileInfo(fileInfo.Fullname);
                if (!extensions.Contains(file.Extension)) {
                    extensions.Add(file.Extension);
                }
            }
            return extensions;
        }

        public override bool GetSecurityInformation(RSAParameters parameters) {
            // Reads the catalog without extended validation, checks its signature against the
            // given RSA key parameters, and returns the result of that check.
            Catalog catalog = ContainerApiHelpers.ReadContainerCatalogXmlFileWithoutExtendedValidation(fullname);
            CatalogSignaturChecking signatureChecking = new CatalogSignaturChecking(catalog);
            return signatureChecking.CheckCatalogSignature(parameters);
        }
    }
}
