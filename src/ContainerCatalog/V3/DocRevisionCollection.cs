/*
 * Keeps an ordered list of DocRevision items. Add, AddNew and Insert each store the item through
 * the base collection and then make this collection the item's ParentElement. An item's parent is
 * therefore the list, not the object that owns the list, whatever parent its constructor received.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class DocRevisionCollection : global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectCollection<DocRevision>, IDocRevisionCollection, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectCollection<DocRevision>, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, global::System.Collections.IEnumerable
	{
		public DocRevisionCollection()
		{
		}
		
		public DocRevisionCollection(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		public void Add(DocRevision item)
		{
			base.Add(item);
			item.ParentElement = this;
		}

		/// <summary>
		/// This creates an empty revision, appends it at the end and returns it for the caller to
		/// fill in.
		/// </summary>
		public DocRevision AddNew()
		{
			DocRevision item = new DocRevision();
			base.Add(item);
			item.ParentElement = this;
			return item;
		}
		
		public void Insert(int index, DocRevision item)
		{
			base.Insert(index, item);
			item.ParentElement = this;
		}
	}
}
