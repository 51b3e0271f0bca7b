/*
 * Builds the error message for an expression with a syntax error, carrying the expression and the
 * parser's text as plain parameters.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class ParseFailedMessage : RawMessage {
        public ParseFailedMessage(string expressionString, string messageText) : base(Severity.Error) {
            MessageCode = 31;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(expressionString);
            AddParameter(messageText);
            TlMessageText = string.Format("Syntax error in expression '{0}': {1}", expressionString, messageText);
        }
    }
}
