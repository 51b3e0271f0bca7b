/*
 * Stores ToolDefinition items in order and, on each Add, AddNew or Insert, points the item's
 * ParentElement at this collection once the base list holds it.
 */
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110 {
	public class ToolDefinitionCollection : Foundation.ContainerWorkflowObjectCollection<ToolDefinition>, IToolDefinitionCollection {
		
		public ToolDefinitionCollection(): base() {			
		}
		
		public ToolDefinitionCollection(Foundation.IContainerWorkflowObjectBase parent): base(parent) {			
		}
			
		/// <summary>
		/// Hides the base Add rather than overriding it, so a call made through a base-class
		/// reference skips this method's ParentElement assignment.
		/// </summary>
		public new void Add(ToolDefinition item) {
			base.Add(item);
			item.ParentElement = this;
		}
		
		public ToolDefinition AddNew() {
			ToolDefinition newItem = new ToolDefinition();
			base.Add(newItem);
			newItem.ParentElement = this;
			return newItem;
		}

		public new void Insert(int index, ToolDefinition item) {
			base.Insert(index, item);
			item.ParentElement = this;
		}	
	}
}
