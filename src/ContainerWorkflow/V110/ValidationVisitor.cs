/*
 * Checks a workflow definition during a visit. When Visit receives a ToolDefinitionCollection with
 * no items, it submits a WorkflowValidationMessage carrying the definition file path; it ignores
 * every other item type. CurrentLevel and MaxLevel are plain counters that accepting objects such
 * as WorkflowRuleSet raise, compare and lower. MaxLevel starts at int.MaxValue, so depth is
 * unlimited unless it is set.
 */
using System.CodeDom;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110
{
    #region Validation 

    public class ValidationVisitor : IVisitor
    {
        private int _currentLevel;
        private readonly string _workflowDefinitionFile;
        private int _maxLevel = int.MaxValue;

        /// <summary>
        /// With this constructor the file path stays null, and any message submitted carries a null
        /// path.
        /// </summary>
        public ValidationVisitor()
        {
        }

        public ValidationVisitor(string workflowDefinitionFile)
        {
            _workflowDefinitionFile = workflowDefinitionFile;
        }

        public void Visit<T>(T item)
        {
            if (item is ToolDefinitionCollection)
            {
                this.Validate(item as ToolDefinitionCollection);
            }
        }

        public int CurrentLevel
        {
            get { return _currentLevel; }
            set { _currentLevel = value; }
        }

        public int MaxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        public string WorkflowDefinitionFile
        {
            get { return _workflowDefinitionFile; }
        }

        private void Validate(ToolDefinitionCollection toolDefinitionCollection)
        {
            if (toolDefinitionCollection.Count == 0)
            {
                new WorkflowValidationMessage("Number of tool definitions is empty. At least one tool definition must exist.", WorkflowDefinitionFile).Submit();
            }
        }
    }

    #endregion
}
