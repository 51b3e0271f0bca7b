/*
 * Collection of Ablock entries that adds lookup and replacement by short name; its Add, Insert and
 * AddNew set the collection as the parent of each added Ablock.
 */
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    public class AblockCollection : CatalogObjectCollection<Ablock>, IAblockCollection
    {
        #region Properties
        /// <summary>
        /// Returns the first Ablock whose ShortName.Value equals name exactly, or null; every item
        /// must have a ShortName, since it is read without a null check.
        /// </summary>
        public Ablock this[string name]
        {
            get
            {
                foreach (Ablock item in this)
                {
                    if (item.ShortName.Value == name)
                        return item;
                }
                return null;
            }
            set
            {
                for (var cnt = 0; cnt < Count; cnt++)
                {
                    if (this[cnt].ShortName.Value == name)
                    {
                        // Goes through the typed indexer, so a null value removes the matching
                        // entry and a non-null one is re-parented to this collection.
                        this[cnt] = value;
                        return;
                    }
                }
                // When no name matches, the value is appended; null is not added.
                if (value != null)
                    Add(value);
            }
        }
        #endregion

        #region Construction
        public AblockCollection()
            : base()
        {
        }

        public AblockCollection(ICatalogObjectBase parent)
            : base(parent)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// item must be non-null, since its ParentElement is set after it is added.
        /// </summary>
        public void Add(Ablock item)
        {
            base.Add(item);
            item.ParentElement = this;
        }

        public Ablock AddNew()
        {
            var ablock = new Ablock();
            Add(ablock);
            ablock.ParentElement = this;
            return ablock;
        }

        public void Insert(int index, Ablock item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
        #endregion
    }
}
