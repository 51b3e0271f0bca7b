/*
 * Builds the error message for a failure while reading an XML file. Two factory methods choose
 * between this message and the variant that points to a log file. The factories check whether the
 * log file exists on disk at the moment of the call: if it does they return the log variant,
 * otherwise this plain message.
 */
using System;
using System.IO;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class ReadingXmlFileFailedMessage : RawMessage {
        public ReadingXmlFileFailedMessage(string xmlFileName, string messageText) : base(Severity.Error) {
            // A period is added only to text that is non-empty and lacks one. For example, "bad
            // tag" becomes "bad tag.", while empty text stays empty.
            if (!string.IsNullOrEmpty(messageText) && !messageText.EndsWith(".")) {
                messageText += ".";
            }
            MessageCode = 40;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(xmlFileName);
            // messageText must not be null here. Trailing newline characters are trimmed only from
            // the parameter; the displayed text keeps them.
            AddParameter(messageText.TrimEnd(Environment.NewLine.ToCharArray()));
            TlMessageText = string.Format("An error occurred while reading XML file {0}. {1}", xmlFileName, messageText);
        }

        public static IRawMessage Create(string xmlFileName, string messageText, string logFileName) {
            IRawMessage message;
            if (File.Exists(logFileName)) {
                message = new ReadingXmlFileFailedSeeLogMessage(xmlFileName, messageText, logFileName);
            } else {
                message = new ReadingXmlFileFailedMessage(xmlFileName, messageText);
            }
            return message;
        }

        /// <summary>
        /// Makes the same choice as above, but with empty message text, so only the file names
        /// appear.
        /// </summary>
        public static IRawMessage Create(string xmlFileName, string logFileName) {
            IRawMessage message;
            if (File.Exists(logFileName)) {
                message = new ReadingXmlFileFailedSeeLogMessage(xmlFileName, string.Empty, logFileName);
            } else {
                message = new ReadingXmlFileFailedMessage(xmlFileName, string.Empty);
            }
            return message;
        }
    }
}
