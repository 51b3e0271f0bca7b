/*
 * Collects the file details of one container group under the group's name.
 */
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader {
    public class ContainerGroupInformation : IContainerGroupInformation {
        private readonly string groupname;
        private readonly List<ContainerFileInformation> fileInformation;

        public ContainerGroupInformation(string groupname) {
            this.groupname = groupname;
            fileInformation = new List<ContainerFileInformation>();
        }

        /// <summary>
        /// Keeps the caller's list itself, so later changes to that list show up in this group.
        /// </summary>
        public ContainerGroupInformation(string groupname, List<ContainerFileInformation> fileInformation) {
            this.groupname = groupname;
            this.fileInformation = fileInformation;
        }

        public string Groupname {
            get {
                return groupname;
            }
        }

        /// <summary>
        /// The list is returned as is and callers can change it. ContainerReaderV100 fills each
        /// group this way while reading the catalog.
        /// </summary>
        public List<ContainerFileInformation> FileInformation {
            get {
                return fileInformation;
            }
        }
    }
}
