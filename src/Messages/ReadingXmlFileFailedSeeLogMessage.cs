/*
 * Builds the error message for a failure while reading an XML file when a log file holds further
 * details. ReadingXmlFileFailedMessage.Create picks it when that log file exists.
 */
using System;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class ReadingXmlFileFailedSeeLogMessage : RawMessage {
        public ReadingXmlFileFailedSeeLogMessage(string xmlFileName, string messageText, string logFileName) : base(Severity.Error) {
            // As in the plain variant, a period is added only to text that is non-empty and lacks
            // one.
            if (!string.IsNullOrEmpty(messageText) && !messageText.EndsWith(".")) {
                messageText += ".";
            }
            MessageCode = 41;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(xmlFileName);
            AddParameter(messageText.TrimEnd(Environment.NewLine.ToCharArray()));
            // The log file is the third parameter, after the XML file name and the trimmed message
            // text.
            AddFileParameter(logFileName);
            TlMessageText = string.Format("An error occurred while reading XML file {0}. {1} See log file {2} for more information.", xmlFileName, messageText, logFileName);
        }
    }
}
