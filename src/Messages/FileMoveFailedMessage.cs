/*
 * Builds the error message for a failed file move. Old and new names go in as file parameters and
 * the failure text as a plain third parameter.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class FileMoveFailedMessage : RawMessage {
        public FileMoveFailedMessage(string oldFileName, string newFileName, string messageText) : base(Severity.Error) {
            MessageCode = 21;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(oldFileName);
            AddFileParameter(newFileName);
            AddParameter(messageText);
            TlMessageText = string.Format("Could not move file {0} to {1}. {2}", oldFileName, newFileName, messageText);
        }
    }
}
