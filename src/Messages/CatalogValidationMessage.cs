/*
 * Builds the error message for a container catalog that failed validation, carrying the validation
 * text and the catalog file name as plain parameters.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class CatalogValidationMessage : RawMessage {
        public CatalogValidationMessage(string message, string catalogFile) : base(Severity.Error) {
            // An absent or empty catalog name becomes Untitled.ctlg, so both the parameter and the
            // text still name a file.
            if (string.IsNullOrEmpty(catalogFile)) {
                catalogFile = "Untitled.ctlg";
            }
            MessageCode = 45;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(message);
            AddParameter(catalogFile);
            TlMessageText = string.Format("Validation of container catalog failed: {0} Check the catalog file '{1}'.", message, catalogFile);
        }
    }
}
