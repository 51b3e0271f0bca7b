/*
 * Builds the error message shown when a container set's catalog file cannot be found. The dialog
 * offers only OK, and both names are added as file parameters, the catalog file first.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class CatalogFileNotFoundMessage : RawMessage {
        public CatalogFileNotFoundMessage(string catalogFile, string containerSetFile) : base(Severity.Error) {
            MessageCode = 20;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(catalogFile);
            AddFileParameter(containerSetFile);
            TlMessageText = string.Format("The catalog file {0} in container set {1} could not be found. The container set is not loaded.", catalogFile, containerSetFile);
        }
    }
}
