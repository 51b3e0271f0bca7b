/*
 * Extracts a zipped container into a folder and returns a ContainerReader for the catalog file
 * found there. ExtractAll asks ZipContainerReader whether the file is a zip container, works out
 * where the catalog will land, and unpacks everything. It then creates the reader, passing the
 * stored error delegate when one is set.
 */
using System.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader {
    public class ZipContainerExtractor : IZipContainerExtractor {
        private readonly string fullname;
        private ContainerErrorMessageDelegate errorDelegate;

        public ZipContainerExtractor(string fullname) {
            this.fullname = fullname;
        }

        public ZipContainerExtractor(string fullname, ContainerErrorMessageDelegate errorDelegate) {
            this.fullname = fullname;
            ErrorDelegate = errorDelegate;
        }

        public string Fullname {
            get {
                return fullname;
            }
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
        /// Uses a new, randomly named folder under the system temp path for each call.
        /// </summary>
        public ContainerReader ExtractAll() {
            return ExtractAll(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        public ContainerReader ExtractAll(string extractionPath) {
            ZipContainerReader zipReader = new ZipContainerReader(Fullname);
            // Returns null when the file is not a zip container, and nothing is extracted.
            if (zipReader.IsZipContainer()) {
                // Substring(1) drops the first character of the container name, so "/a.ctlg"
                // becomes "a.ctlg", placed under extractionPath. The path is worked out before
                // extraction.
                string catalogFile = Path.Combine(extractionPath, zipReader.GetContainerNameFromZipContainer().OriginalString.Substring(1));
                zipReader.ExtractAll(extractionPath);
                // With no delegate set, the reader gets the default OnError handler, which throws
                // on the first error.
                if (ErrorDelegate == null) {
                    return ContainerReader.CreateContainerReaderInstance(catalogFile);
                }
                return ContainerReader.CreateContainerReaderInstance(catalogFile, ErrorDelegate);
            }
            return null;
        }
    }
}
