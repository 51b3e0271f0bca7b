/*
 * Defines the common reading interface for a container described by a catalog file, plus the
 * plumbing its implementations share. Concrete readers implement the abstract queries. The base
 * stores the catalog path and the delegate that receives error messages. It also adds overloads
 * that supply an accept-all filter and absolute paths, and creates readers through static
 * factories. Without an explicit delegate, errors go to OnError, which throws, so the first
 * reported message ends the call.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader {
    public abstract class ContainerReader : IContainerReader {
        /// <summary>
        /// Path of the catalog file. Subclasses read it and take the container directory from it.
        /// </summary>
        protected string fullname;
        private ContainerErrorMessageDelegate errorDelegate;

        public abstract List<ContainerFileInformation> GetFileInformation(Func<ContainerFileInformation, bool> filter, PathKind pathKind);
        public abstract List<ContainerGroupInformation> GetGroupInformation(Func<ContainerGroupInformation, ContainerFileInformation, bool> filter);
        public abstract string GetContainerGuid();
        public abstract string GetContainerShortName();
        public abstract string GetContainerVersion();
        public abstract List<string> GetAllMimeTypesOfContainer();
        public abstract List<string> GetAllExtensionsOfContainer();
        public abstract List<KeyValuePair<string, string>> GetAdminData(string tagname);
        public abstract bool CheckGetAdminData(string tagname);
        public abstract bool GetSecurityInformation(RSAParameters parameters);
        public abstract string GetContainerCreator();
        public abstract string GetContainerCreatorVersion();

        /// <summary>
        /// Installs OnError as the default handler, so errors raise exceptions unless the caller
        /// replaces ErrorDelegate.
        /// </summary>
        public ContainerReader(string fullname) {
            this.fullname = fullname;
            ErrorDelegate = new ContainerErrorMessageDelegate(OnError);
        }

        /// <summary>
        /// The given delegate is stored as is. A null value makes ContainerReaderV100 skip error
        /// reporting entirely.
        /// </summary>
        public ContainerReader(string fullname, ContainerErrorMessageDelegate errorDelegate) {
            this.fullname = fullname;
            ErrorDelegate = errorDelegate;
        }

        public ContainerErrorMessageDelegate ErrorDelegate {
            get {
                return errorDelegate;
            }
            set {
                errorDelegate = value;
            }
        }

        /// <summary>
        /// Turns a reported message into a plain Exception carrying only its text.
        /// </summary>
        protected static void OnError(IRawMessage message) {
            throw new Exception(message.TlMessageText);
        }

        /// <summary>
        /// Both parameterless overloads pass a filter that accepts every entry.
        /// </summary>
        public List<ContainerFileInformation> GetFileInformation() {
            return GetFileInformation(fileInfo => true);
        }

        public List<ContainerGroupInformation> GetGroupInformation() {
            return GetGroupInformation((groupInfo, fileInfo) => true);
        }

        /// <summary>
        /// Defaults to absolute paths.
        /// </summary>
        public List<ContainerFileInformation> GetFileInformation(Func<ContainerFileInformation, bool> filter) {
            return GetFileInformation(filter, PathKind.Absolute);
        }

        public List<ContainerFileInformation> GetFileInformation(PathKind pathKind) {
            return GetFileInformation(fileInfo => true, pathKind);
        }

        /// <summary>
        /// Both factories always create a ContainerReaderV100, whatever the catalog contains.
        /// </summary>
        public static ContainerReader CreateContainerReaderInstance(string fullname) {
            return new ContainerReaderV100(fullname);
        }

        public static ContainerReader CreateContainerReaderInstance(string fullname, ContainerErrorMessageDelegate errorDelegate) {
            return new ContainerReaderV100(fullname, errorDelegate);
        }
    }
}
