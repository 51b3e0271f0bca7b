/*
 * A typed collection of CompanyRevisionInfo. Its Add, AddNew and Insert point each item's
 * ParentElement at the collection itself, not at the object that owns the collection.
 */
using System.Collections;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	/// <summary>
	/// Makes the debugger step over these methods instead of into them.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class CompanyRevisionInfoCollection: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectCollection<CompanyRevisionInfo>, ICompanyRevisionInfoCollection, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectCollection<CompanyRevisionInfo>, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, IEnumerable
	{
		public CompanyRevisionInfoCollection() : 
				base()
		{
		}
		
		public CompanyRevisionInfoCollection(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		/// <summary>
		/// Declared with new, so the parent is assigned only when the call goes through a
		/// CompanyRevisionInfoCollection reference. A call through a base-class reference runs
		/// base.Add alone.
		/// </summary>
		public new void Add(CompanyRevisionInfo item)
		{
			base.Add(item);
			item.ParentElement = this;
		}
		
		public CompanyRevisionInfo AddNew()
		{
			CompanyRevisionInfo temp = new CompanyRevisionInfo();
			base.Add(temp);
			temp.ParentElement = this;
			return temp;
		}
		
		public new void Insert(int index, CompanyRevisionInfo item)
		{
			base.Insert(index, item);
			item.ParentElement = this;
		}
	}
}
