/*
 * Builds the error message for a failure while writing a log file. Trailing newline characters are
 * trimmed from the parameter but kept in the displayed text, and messageText must not be null.
 */
using System;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class WritingLogFileFailedMessage : RawMessage {
        public WritingLogFileFailedMessage(string logFileName, string messageText) : base(Severity.Error) {
            MessageCode = 43;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(logFileName);
            AddParameter(messageText.TrimEnd(Environment.NewLine.ToCharArray()));
            TlMessageText = string.Format("An error occurred while writing log file {0}. {1}", logFileName, messageText);
        }
    }
}
