/*
 * Builds the error message reporting that the named element is not writable. The name goes in as a
 * plain parameter, not a file parameter.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class ElementNotWritableMessage : RawMessage {
        public ElementNotWritableMessage(string elementName) : base(Severity.Error) {
            MessageCode = 22;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(elementName);
            TlMessageText = string.Format("{0} is not writable.", elementName);
        }
    }
}
