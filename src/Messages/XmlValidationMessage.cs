/*
 * Builds the error message for a failed XML validation. It condenses the error into one detail
 * string of the form "type in line L, col C: message", which serves both as the only parameter and
 * inside the text.
 */
using System;
using System.Xml.Schema;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class XmlValidationMessage : RawMessage {
        /// <summary>
        /// Type, line and position come from the event's exception, and the text comes from the
        /// event itself, so the event's Exception must not be null.
        /// </summary>
        public XmlValidationMessage(ValidationEventArgs validationEventArgs) : base(Severity.Error) {
            string details = string.Format("{0} in line {1}, col {2}: {3}",
                validationEventArgs.Exception.GetType().ToString(),
                validationEventArgs.Exception.LineNumber,
                validationEventArgs.Exception.LinePosition,
                validationEventArgs.Message);
            MessageCode = 44;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(details);
            TlMessageText = string.Format("XML validation failed: {0}", details);
        }

        public XmlValidationMessage(Exception exception, int lineNumber, int linePosition) : base(Severity.Error) {
            string details = string.Format("{0} in line {1}, col {2}: {3}",
                exception.GetType().ToString(),
                lineNumber,
                linePosition,
                exception.Message);
            MessageCode = 44;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(details);
            TlMessageText = string.Format("XML validation failed: {0}", details);
        }
    }
}
