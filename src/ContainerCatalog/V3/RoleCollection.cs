/*
 * Keeps a Roles element's ROLE children in order, and each add path makes this collection the
 * ParentElement of the Role it stores.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Collection of 'ROLE' subelements.
    /// </summary>
    public class RoleCollection : CatalogObjectCollection<Role>, IRoleCollection
    {
        public RoleCollection() : base()
        {
        }

        public RoleCollection(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        public void Add(Role item)
        {
            base.Add(item);
            item.ParentElement = this;
        }

        public Role AddNew()
        {
            // Role() takes no parent, so the assignment below supplies it; the new Role goes at
            // the end and is returned.
            Role newObj = new Role();
            base.Add(newObj);
            newObj.ParentElement = this;
            return newObj;
        }
        
        public void Insert(int index, Role item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }
}
