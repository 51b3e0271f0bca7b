/*
 * Typed list of catalog nodes that is itself a tree node: it keeps its own parent link, resolves
 * RootElement the same way CatalogObjectBase does, re-parents items assigned through its typed
 * indexer, and visits its items one level below itself.
 */
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation
{
    public class CatalogObjectCollection<TT> : List<ICatalogObjectBase>, ICatalogObjectCollection<TT> where TT : class, ICatalogObjectBase
    {
        #region Variables
        private ICatalogObjectBase _parentElement = null;
        #endregion

        #region Construction
        public CatalogObjectCollection()
            : base()
        {
        }

        public CatalogObjectCollection(ICatalogObjectBase parent)
            : base()
        {
            this.ParentElement = parent;
        }
        #endregion

        #region Properties

        #region ICatalogObject Members

        public ICatalogObjectBase ParentElement
        {
            get { return _parentElement; }
            set { _parentElement = value; }
        }

        #endregion

        #region ICatalogRootElement Members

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

        #region IList<T> Members

        /// <summary>
        /// Hides List's untyped indexer: reading casts the stored entry to TT, and assigning null
        /// removes the entry at index instead of storing it, so later items shift down by one and
        /// Count drops.
        /// </summary>
        new public virtual TT this[int index]
        {
            get { return (TT)base[index]; }
            set 
            {
                if (value != null)
                {
                    base[index] = value;
                    // The item's parent becomes this collection, so RootElement from the item
                    // climbs through the collection.
                    value.ParentElement = this;
                }
                else
                {
                    this.RemoveAt(index);
                }
            }
        }

        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// The collection is visited at the caller's level and its items one level deeper; the
        /// limit is checked before each item, so with the collection at level 1 and MaxLevel 1 the
        /// level becomes 2 and no item is visited, while MaxLevel 2 visits every item at level 2.
        /// </summary>
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            visitor.CurrentLevel += 1;
            using (var ablockEnum = GetEnumerator())
            {
                while (visitor.CurrentLevel <= visitor.MaxLevel && ablockEnum.MoveNext())
                {
                    var obj = (TT)ablockEnum.Current;
                    obj.AcceptVisitor(visitor);
                }
            }
            // Restores the level so the caller continues at its own depth.
            visitor.CurrentLevel -= 1;
        }
        #endregion
    }
}
