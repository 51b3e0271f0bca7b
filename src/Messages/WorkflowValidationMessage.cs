/*
 * Builds the error message for a workflow definition that failed validation, carrying the
 * validation text and the definition file name as plain parameters.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class WorkflowValidationMessage : RawMessage {
        public WorkflowValidationMessage(string message, string workflowDefinitionFile) : base(Severity.Error) {
            // An absent or empty file name becomes Untitled.ctw, so both the parameter and the
            // text still name a file.
            if (string.IsNullOrEmpty(workflowDefinitionFile)) {
                workflowDefinitionFile = "Untitled.ctw";
            }
            MessageCode = 47;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(message);
            AddParameter(workflowDefinitionFile);
            TlMessageText = string.Format("Validation of workflow definition failed: {0} Check the workflow definition file '{1}'.", message, workflowDefinitionFile);
        }
    }
}
