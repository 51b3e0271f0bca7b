/*
 * Builds the error message for a container set that failed validation, carrying the validation
 * text and the container set file name as plain parameters.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class ContainerSetValidationMessage : RawMessage {
        public ContainerSetValidationMessage(string message, string containerSetFile) : base(Severity.Error) {
            // An absent or empty file name becomes Untitled.cts, so both the parameter and the
            // text still name a file.
            if (string.IsNullOrEmpty(containerSetFile)) {
                containerSetFile = "Untitled.cts";
            }
            MessageCode = 46;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(message);
            AddParameter(containerSetFile);
            TlMessageText = string.Format("Validation of container set failed: {0} Check the container set file '{1}'.", message, containerSetFile);
        }
    }
}
