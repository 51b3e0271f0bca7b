/*
 * Presents a live, type-filtered view of a shared collection of TChoice items, showing only those
 * whose runtime type is TSub. No items are copied: every member reads from or writes to
 * ChoiceCollection. Count, Clear, GetEnumerator and AcceptVisitor filter by type. The indexer,
 * Contains, IndexOf, Remove and RemoveAt pass items and positions straight through, so indices are
 * positions in the whole choice collection. ParentElement and RootElement also come from the
 * wrapped collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation
{
    public class CatalogObjectChoiceSubcollection<TSub, TChoice> :  ICatalogObjectCollection<TSub>
        where TSub : class, TChoice, ICatalogObjectBase
        where TChoice : class, ICatalogObjectBase
    {
        #region private members
        /// <summary>
        /// Every member dereferences this field without a check. It must be set, through the
        /// constructor or the property, before any other member is used, or a
        /// NullReferenceException follows.
        /// </summary>
        private ICatalogObjectCollection<TChoice> _choiceCollection;
        #endregion

        #region public properties
        public ICatalogObjectCollection<TChoice> ChoiceCollection
        {
            get
            {
                return _choiceCollection;
            }
            set
            {
                _choiceCollection = value;
            }
        }
        #endregion

        #region ICatalogObjectCollection Members
        public ICatalogObjectBase ParentElement
        {
            get
            {
                return ChoiceCollection.ParentElement;
            }
            set
            {
                // Writes through to the wrapped collection, so the parent of every choice item's
                // collection changes, not just that of the TSub items.
                ChoiceCollection.ParentElement = value;
            }
        }
        public ICatalogRootElement RootElement
        {
            get
            {
                return ChoiceCollection.RootElement;
            }
        }
        public int Count
        {
            get
            {
                int counter = 0;
                // Walks the whole choice collection on each call, so Count costs time linear in
                // the total number of items, not only the TSub ones.
                IEnumerator enumerator = ChoiceCollection.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    TChoice item = (TChoice)enumerator.Current;
                    if (item is TSub)
                    {
                        counter++;
                    }
                }
                return counter;
            }
        }
        public virtual TSub this[int index]
        {
            get
            {
                // The index is a position in the choice collection. For [A:TSub, B:other, C:TSub],
                // this[1] returns null via "as" rather than throwing, this[2] returns C, and Count
                // is 2.
                return ChoiceCollection[index] as TSub;
            }
            set
            {
                ChoiceCollection[index] = value;
            }
        }
        public void Clear()
        {
            // Matching items are collected first and removed in a second pass, because removing
            // from a collection while enumerating it can invalidate the enumerator.
            IList<ICatalogObjectBase> list = new List<ICatalogObjectBase>();
            IEnumerator enumerator = ChoiceCollection.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TChoice item = (TChoice)enumerator.Current;
                if (item is TSub)
                {
                    list.Add(item);
                }
            }
            IEnumerator listEnumerator = list.GetEnumerator();
            while (listEnumerator.MoveNext())
            {
                TChoice item = (TChoice)listEnumerator.Current;
                ChoiceCollection.Remove(item);
            }
        }
        /// <summary>
        /// No type filter is applied here, so the result is also true for a non-TSub item held in
        /// the choice collection.
        /// </summary>
        public bool Contains(ICatalogObjectBase item)
        {
            return ChoiceCollection.Contains(item);
        }
        public int IndexOf(ICatalogObjectBase item)
        {
            return ChoiceCollection.IndexOf(item);
        }
        public bool Remove(ICatalogObjectBase item)
        {
            return ChoiceCollection.Remove(item);
        }
        public void RemoveAt(int index)
        {
            ChoiceCollection.RemoveAt(index);
        }

        public IEnumerator GetEnumerator()
        {
            IEnumerator enumerator = ChoiceCollection.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TChoice item = (TChoice)enumerator.Current;
                if (item is TSub)
                {
                    // Items are yielded lazily from the live collection, so changes made to
                    // ChoiceCollection during iteration affect the enumeration.
                    yield return item;
                }
            }
        }
        #endregion

        #region ICatalogObject Members
        public virtual void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            // Depth rises before the children and falls after them. Children are visited only
            // while CurrentLevel <= MaxLevel. For example, with MaxLevel 1, entering at level 0
            // visits the children at level 1, while entering at level 1 visits only this
            // collection.
            visitor.CurrentLevel++;
            IEnumerator enumerator = GetEnumerator();
            while (visitor.CurrentLevel <= visitor.MaxLevel && enumerator.MoveNext())
            {
                // The cast holds because GetEnumerator yields only TSub items.
                TSub child = (TSub)enumerator.Current;
                child.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel--;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the CatalogObjectChoiceSubcollection class
        /// </summary>
        public CatalogObjectChoiceSubcollection()
        {
        }
        /// <summary>
        /// Initializes a new instance of the CatalogObjectChoiceSubcollection class
        /// </summary>
        /// <param name="choiceCollection">Encapsulated collection</param>
        public CatalogObjectChoiceSubcollection(ICatalogObjectCollection<TChoice> choiceCollection)
        {
            ChoiceCollection = choiceCollection;
        }
        #endregion
    }
}
