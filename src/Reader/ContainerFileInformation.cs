/*
 * Holds the details of one file listed in a container catalog: its path, creation date, creator,
 * category and MIME type. All values are set once through the constructor and exposed read-only.
 * None are checked, so any may be null or empty.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader {
    public class ContainerFileInformation : IContainerFileInformation {
        private readonly string fullname;
        private readonly string creationDate;
        private readonly string creator;
        private readonly string category;
        private readonly string mimetype;

        /// <summary>
        /// ContainerReaderV100 passes an absolute or a relative path as fullname, depending on the
        /// requested PathKind, and fills category from the catalog entry's Type.
        /// </summary>
        public ContainerFileInformation(string fullname, string creationDate, string creator, string category, string mimetype) {
            this.fullname = fullname;
            this.creationDate = creationDate;
            this.creator = creator;
            this.category = category;
            this.mimetype = mimetype;
        }

        public string Fullname {
            get {
                return fullname;
            }
        }

        public string CreationDate {
            get {
                return creationDate;
            }
        }

        public string Creator {
            get {
                return creator;
            }
        }

        public string Category {
            get {
                return category;
            }
        }

        public string MimeType {
            get {
                return mimetype;
            }
        }
    }
}
