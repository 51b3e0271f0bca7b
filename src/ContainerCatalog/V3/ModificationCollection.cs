namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using Foundation;
  
  
  /// <summary>
  /// Typed collection of Modification items that makes itself the parent of every item it receives.
  /// </summary>
  public class ModificationCollection : CatalogObjectCollection<Modification>, IModificationCollection
  {
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public ModificationCollection()
    {
    }
    
    /// <summary>
    /// Implements constructor for collections with a parent reference to its containing element.
    /// </summary>
    /// <param name="parent">A parent catalog object which describes the parent element in which
    ///                      <see cref="ICatalogObjectBase"/> is contained.</param>
    public ModificationCollection(ICatalogObjectBase parent) : 
            base(parent)
    {
    }

    public void Add(Modification item)
    {
      base.Add(item);
      // The parent is set after the base insert, so it points at the collection, not at the
      // enclosing Modifications element.
      item.ParentElement = this;
    }

    public Modification AddNew()
    {
      Modification item = new Modification();
      base.Add(item);
      item.ParentElement = this;
      return item;
    }

    public void Insert(int index, Modification item)
    {
      base.Insert(index, item);
      // Insert links the item the same way as Add, so position does not affect ownership.
      item.ParentElement = this;
    }
  }
}
