/*
 * Builds the error message for a failed comparison of two files. The two names go in as file
 * parameters and the failure text as a plain third parameter, in that order.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class FileCompareFailedMessage : RawMessage {
        public FileCompareFailedMessage(string fileName1, string fileName2, string messageText) : base(Severity.Error) {
            MessageCode = 18;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(fileName1);
            AddFileParameter(fileName2);
            AddParameter(messageText);
            TlMessageText = string.Format("Failed to compare file {0} with file {1}. {2}", fileName1, fileName2, messageText);
        }
    }
}
