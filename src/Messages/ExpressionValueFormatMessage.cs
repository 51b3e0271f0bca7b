/*
 * Builds the error message for an expression value with a wrong type or format, naming the value
 * used in its place. Both values are added through AddFileParameter.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class ExpressionValueFormatMessage : RawMessage {
        public ExpressionValueFormatMessage(string value, string replacedValue) : base(Severity.Error) {
            MessageCode = 30;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddFileParameter(value);
            AddFileParameter(replacedValue);
            TlMessageText = string.Format("The value {0} is used in an expression, but it has a wrong type or format. The value {1} is used instead.", value, replacedValue);
        }
    }
}
