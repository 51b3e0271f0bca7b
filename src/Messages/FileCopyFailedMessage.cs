/*
 * Builds the error message for a failed file copy. Source and target go in as file parameters and
 * the failure text as a plain third parameter, in that order.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class FileCopyFailedMessage : RawMessage {
        public FileCopyFailedMessage(string sourceFileName, string targetFileName, string messageText) : base(Severity.Error) {
            MessageCode = 16;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(sourceFileName);
            AddFileParameter(targetFileName);
            AddParameter(messageText);
            TlMessageText = string.Format("Could not copy file {0} to {1}. {2}", sourceFileName, targetFileName, messageText);
        }
    }
}
