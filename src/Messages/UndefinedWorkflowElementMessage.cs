/*
 * Builds the warning for a workflow element that the workflow definition does not contain. The
 * definition file name is read from WorkflowManager.WorkflowDefinitionFile when the message is
 * built, not passed in.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class UndefinedWorkflowElementMessage : RawMessage {
        public UndefinedWorkflowElementMessage(string workflowElement, string name) : base(Severity.Warning) {
            MessageCode = 48;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(workflowElement);
            AddParameter(name);
            AddFileParameter(WorkflowManager.WorkflowDefinitionFile);
            TlMessageText = string.Format("The workflow definition does not contain a {0} named '{1}'. Check the workflow definition file {2}.", workflowElement, name, WorkflowManager.WorkflowDefinitionFile);
        }
    }
}
