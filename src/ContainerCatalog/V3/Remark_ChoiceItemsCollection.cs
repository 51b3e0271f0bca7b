/*
 * Holds a Remark's P and Verbatim children in one ordered list, the order in which
 * Remark.WriteAsXml writes them. The typed Ps and Verbatims subcollections are built over it on
 * demand. Each add path stores the item first and then makes this collection its ParentElement.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Collection of 'Remark' subelements.
    /// </summary>
    public class Remark_ChoiceItemsCollection : CatalogObjectCollection<IRemark_ChoiceItem>, IRemark_ChoiceItemsCollection
    {
        /// <summary>
        /// Backing field for subelement Ps (kind 4).
        /// </summary>
        private ICatalogObjectCollection<P> _ps;

        /// <summary>
        /// Backing field for subelement Verbatims (kind 4).
        /// </summary>
        private ICatalogObjectCollection<Verbatim> _verbatims;

        public Remark_ChoiceItemsCollection() : base()
        {
        }

        public Remark_ChoiceItemsCollection(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        /// Gets the Ps (kind 4) child subelement (0...*) of this element.
        public ICatalogObjectCollection<P> Ps
        {
            get
            {
                if (_ps == null)
                {
                    // Created on the first read of Ps, constructed with this collection, and
                    // reused on every later read.
                    _ps = new CatalogObjectChoiceSubcollection<P, IRemark_ChoiceItem>(this);
                }

                return _ps;
            }
        }

        /// Gets the Verbatims (kind 4) child subelement (0...*) of this element.
        public ICatalogObjectCollection<Verbatim> Verbatims
        {
            get
            {
                if (_verbatims == null)
                {
                    _verbatims = new CatalogObjectChoiceSubcollection<Verbatim, IRemark_ChoiceItem>(this);
                }

                return _verbatims;
            }
        }

        public void Add(IRemark_ChoiceItem item)
        {
            base.Add(item);
            // This runs after the base add, so the item's parent ends up as this collection, even
            // when, as in Remark.ReadFromXml, it was built with the Remark.
            item.ParentElement = this;
        }

        public TT AddNew<TT>() where TT: IRemark_ChoiceItem, new()
        {
            // TT comes from its parameterless constructor, then is added and parented as in Add
            // and returned for filling in.
            TT newObj = new TT();
            base.Add(newObj);
            newObj.ParentElement = this;
            return newObj;
        }
        
        public void Insert(int index, IRemark_ChoiceItem item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }
}
