/*
 * Stores WorkflowRuleSet items in order and, on each Add, AddNew or Insert, points the item's
 * ParentElement at this collection once the base list holds it.
 */
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110 {
	public class WorkflowRuleSetCollection : Foundation.ContainerWorkflowObjectCollection<WorkflowRuleSet>, IWorkflowRuleSetCollection {
		
		public WorkflowRuleSetCollection(): base() {			
		}
		
		public WorkflowRuleSetCollection(Foundation.IContainerWorkflowObjectBase parent): base(parent) {			
		}
			
		/// <summary>
		/// Hides the base Add rather than overriding it, so a call made through a base-class
		/// reference skips this method's ParentElement assignment.
		/// </summary>
		public new void Add(WorkflowRuleSet item) {
			base.Add(item);
			item.ParentElement = this;
		}
		
		public WorkflowRuleSet AddNew() {
			WorkflowRuleSet newItem = new WorkflowRuleSet();
			base.Add(newItem);
			newItem.ParentElement = this;
			return newItem;
		}

		public new void Insert(int index, WorkflowRuleSet item) {
			base.Insert(index, item);
			item.ParentElement = this;
		}	
	}
}
