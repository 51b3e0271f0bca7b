/*
 * Base node of the catalog object tree: each object stores a link to its parent, RootElement
 * climbs those links, and AcceptVisitor visits only this node, leaving descent to types that
 * override it.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation
{
    public class CatalogObjectBase : ICatalogObjectBase
    {
        #region Variables
        private ICatalogObjectBase _parentElement = null;
        #endregion

        #region Construction
        public CatalogObjectBase()
            : base()
        {
        }

        public CatalogObjectBase(ICatalogObjectBase parent)
            : base()
        {
            this.ParentElement = parent;
        }
        #endregion

        #region ICatalogObject Members

        public ICatalogObjectBase ParentElement
        {
            get { return _parentElement; }
            set { _parentElement = value; }
        }

        #endregion

        #region ICatalogRootElement Members

        /// <summary>
        /// Climbs until a node whose ParentElement is null; the result is that node if it
        /// implements ICatalogRootElement, such as Catalog, otherwise null, so a detached object
        /// yields null unless it is itself a root.
        /// </summary>
        public ICatalogRootElement RootElement
        {
            get
            {
                var element = this as ICatalogObjectBase;
                while (element.ParentElement != null)
                {
                    element = element.ParentElement;
                }
                return element as ICatalogRootElement;
            }
        }

        #endregion

        #region Methods

        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
