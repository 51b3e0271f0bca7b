namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using Foundation;
  
  
  /// <summary>
  /// Typed collection of MsrQueryArg items that makes itself the parent of each item it receives.
  /// </summary>
  public class MsrQueryArgCollection : CatalogObjectCollection<MsrQueryArg>, IMsrQueryArgCollection
  {
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public MsrQueryArgCollection()
    {
    }
    
    /// <summary>
    /// Implements constructor for collections with a parent reference to its containing element.
    /// </summary>
    /// <param name="parent">A parent catalog object which describes the parent element in which
    ///                      <see cref="ICatalogObjectBase"/> is contained.</param>
    public MsrQueryArgCollection(ICatalogObjectBase parent) : 
            base(parent)
    {
    }

    public void Add(MsrQueryArg item)
    {
      base.Add(item);
      // Parent is set to the collection after the base add.
      item.ParentElement = this;
    }

    public MsrQueryArg AddNew()
    {
      MsrQueryArg item = new MsrQueryArg();
      base.Add(item);
      item.ParentElement = this;
      return item;
    }

    public void Insert(int index, MsrQueryArg item)
    {
      base.Insert(index, item);
      // Insert sets the parent the same way as Add.
      item.ParentElement = this;
    }
  }
}
