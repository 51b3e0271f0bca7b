/*
 * Builds the error message for a file that could not be deleted, with the file name as a file
 * parameter and the failure text after it.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class FileDeleteFailedMessage : RawMessage {
        public FileDeleteFailedMessage(string fileName, string messageText) : base(Severity.Error) {
            MessageCode = 17;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(fileName);
            AddParameter(messageText);
            TlMessageText = string.Format("The file {0} could not be deleted. {1}", fileName, messageText);
        }
    }
}
