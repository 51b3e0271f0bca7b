/*
 * Builds the error message for a failure while writing an XML file. Trailing newline characters
 * are trimmed from the parameter but kept in the displayed text, and messageText must not be null.
 */
using System;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class WritingXmlFileFailedMessage : RawMessage {
        public WritingXmlFileFailedMessage(string xmlFileName, string messageText) : base(Severity.Error) {
            MessageCode = 42;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(xmlFileName);
            AddParameter(messageText.TrimEnd(Environment.NewLine.ToCharArray()));
            TlMessageText = string.Format("An error occurred while writing XML file {0}. {1}", xmlFileName, messageText);
        }
    }
}
