/*
 * Builds the warning shown when a synchronizer's selected operation is not allowed. It lists the
 * operations that are possible and, when there is one, the workflow rule.
 */
using System;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages {
    public class SyncOperationNotPossibleMessage : RawMessage {
        public SyncOperationNotPossibleMessage(ISynchronizer synchronizer) : base(Severity.Warning) {
            string possibleOperations = string.Empty;
            // Each operation is prefixed with ", ", so two operations X and Y give ", X, Y".
            foreach (SyncOperationEnum operation in synchronizer.PossibleSyncOperations) {
                possibleOperations = possibleOperations + ", " + operation.ToString();
            }
            // Dropping the first two characters and adding braces turns ", X, Y" into "{X, Y}".
            // With no operations the result is "{}".
            possibleOperations = "{" + (possibleOperations.Length > 0 ? possibleOperations.Substring(2) : possibleOperations) + "}";

            // Without a workflow rule, the third parameter and that part of the text stay empty.
            string ruleText = string.Empty;
            if (synchronizer.WorkflowRule != null) {
                ruleText = "Workflow rule: " + Environment.NewLine + synchronizer.WorkflowRule.ToString();
            }
            MessageCode = 23;
            this.DialogFormat = Messages.DialogFormat.OK;
            AddParameter(synchronizer.SyncOperation.ToString());
            AddParameter(possibleOperations);
            AddParameter(ruleText);
            TlMessageText = string.Format("The selected synchronization operation '{0}' is not possible in the given context.\nPossible synchronization operations are {1}.\n\n{2}\n\n--> Operation 'None' will be used instead.", synchronizer.SyncOperation.ToString(), possibleOperations, ruleText);
        }
    }
}
