using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This class represents a collection of objects of the type ISdg_ChoiceItem.
    /// 
    /// For detailed information about this catalog entry, refer to '19_part1.pdf' in the package catalog description.
    /// </summary>
    public class Sdg_ChoiceItemsCollection : CatalogObjectCollection<ISdg_ChoiceItem>, ISdg_ChoiceItemsCollection
    {
        #region FieldVariables
		/// <summary>
        /// Field variable for the value of the Sds property.
        /// </summary>
        /// <seealso cref="ISdg_ChoiceItemsCollection"/>
        /// <seealso cref="Sds"/>
        private ICatalogObjectCollection<Sd> _sds;
		/// <summary>
        /// Field variable for the value of the Sdgs property.
        /// </summary>
        /// <seealso cref="ISdg_ChoiceItemsCollection"/>
        /// <seealso cref="Sdgs"/>
        private ICatalogObjectCollection<Sdg> _sdgs;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Sdg_ChoiceItemsCollection"/> class.
        /// </summary>
        public Sdg_ChoiceItemsCollection()
                : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Sdg_ChoiceItemsCollection"/> class.
        /// </summary>
        /// <param name="parent">The parent of the object.</param>
        public Sdg_ChoiceItemsCollection(ICatalogObjectBase parent)
                : base(parent)
        { }

		/// <summary>
        /// Gets the value of the Sds property.
        /// </summary>
        public ICatalogObjectCollection<Sd> Sds
        {
            get
            {
                if (_sds == null)
                {
                    // The subcollection is created once and kept; it is built over this
                    // collection, so it holds only the Sd entries of the mixed list.
                    _sds = new CatalogObjectChoiceSubcollection<Sd, ISdg_ChoiceItem>(this);
                }
                return _sds;
            }
        }

		/// <summary>
        /// Gets the value of the Sdgs property.
        /// </summary>
        public ICatalogObjectCollection<Sdg> Sdgs
        {
            get
            {
                if (_sdgs == null)
                {
                    // Like Sds, this view is built once over this collection and holds only its
                    // Sdg entries.
                    _sdgs = new CatalogObjectChoiceSubcollection<Sdg, ISdg_ChoiceItem>(this);
                }
                return _sdgs;
            }
        }
        /// <summary>
        /// Adds an object to the end of the Sdg_ChoiceItemsCollection. 
        /// </summary>
        /// <param name="item">The object to add.</param>
        public void Add(ISdg_ChoiceItem item)
        {
            base.Add(item);
            // The parent is set after the base add, so an item refused by the base collection
            // keeps its old parent.
            item.ParentElement = this;
        }


        /// <summary>
        /// Adds a new element to the Sdg_ChoiceItemsCollection and returns it.
        /// </summary>
        /// <typeparam name="TT">The requested element type (derived from Sdg_ChoiceItem).</typeparam>
        /// <returns>New element of the requested type.</returns>
        public TT AddNew<TT>() where TT : ISdg_ChoiceItem, new()
        {
          TT item = new TT();
          base.Add(item);
          // A new item gets this collection as its parent, which differs from reading XML, where
          // items are built with the owning group as parent and then re-parented by Add.
          item.ParentElement = this;
          return item;
        } 


       /// <summary>
       /// Inserts an object into the Sdg_ChoiceItemsCollection at the specified index.
       /// </summary>
       /// <seealso cref="ISdg_ChoiceItem"/>
       public void Insert(int index, ISdg_ChoiceItem item)
       {
           // Index rules are those of the base collection; the parent is set only once the insert
           // succeeds.
           base.Insert(index, item);
           item.ParentElement = this;
       }

     }
}
