/*
 * Holds RelatedDoc items and sets each added or inserted item's ParentElement to this collection,
 * not to the element that owns the collection. Add and Insert hide the base methods with new
 * rather than override them. A call made through a base-class reference therefore runs the base
 * method and skips the parent assignment.
 */
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region RelatedDocCollection

  /// <summary>
  /// A class representing the 'RELATED-DOC' element collection.
  /// </summary>
  public class RelatedDocCollection : CatalogObjectCollection<RelatedDoc>, IRelatedDocCollection
  {
    #region Constructors
      
    //-----------------------------------------------------------------------------------
    public RelatedDocCollection()
    {
    }

    //-----------------------------------------------------------------------------------
    public RelatedDocCollection(ICatalogObjectBase parent) : base(parent)
    {
    }
    #endregion

    #region Public methods
    //-----------------------------------------------------------------------------------
    public new void Add(RelatedDoc item)
    {
      // The parent is assigned only after the base Add returns, so if the base call throws, the
      // item keeps its old parent.
      base.Add(item);
      item.ParentElement = this;
    }

    //-----------------------------------------------------------------------------------
    public RelatedDoc AddNew()
    {
      // Built with the parameterless constructor and given this collection as its parent once it
      // has been added.
      RelatedDoc newRelatedDoc = new RelatedDoc();
      base.Add(newRelatedDoc);
      newRelatedDoc.ParentElement = this;

      return newRelatedDoc;
    }

    //-----------------------------------------------------------------------------------
    public new void Insert(int index, RelatedDoc item)
    {
      // Index checks are those of the base Insert; the parent is set only if the insert succeeds.
      base.Insert(index, item);
      item.ParentElement = this;
    }

    #endregion
  }
  #endregion
}
