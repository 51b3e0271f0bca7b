namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Using directives


  using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

  #endregion

  /// <summary>
  /// Represents a strongly typed collection of <see cref="L5"/> objects.
  /// </summary>
  public class L5Collection : CatalogObjectCollection<L5>, IL5Collection
  {
    /// <summary>
    /// <para>
    /// The constructor.
    /// </para>
    /// </summary>
    public L5Collection()
    {
    }

    /// <summary>
    /// <para>
    /// The constructor.
    /// </para>
    /// </summary>
    /// <param name="parent">
    /// <para>The parent element.</para>
    /// </param>
    public L5Collection(ICatalogObjectBase parent)
      : base(parent)
    {
    }

    /// <summary>
    /// <para>
    /// Appends an element to the end of the <see cref="CatalogObjectCollection{T}"/>.
    /// </para>
    /// </summary>
    /// <param name="item">
    /// <para>The object to add.</para>
    /// </param>
    public new void Add(L5 item)
    {
      // The item is added before its parent is set, so the new parent is this collection and not
      // the object that owns the collection.
      base.Add(item);

      // Whatever parent the item had before is replaced, including a parent given through its
      // constructor.
      item.ParentElement = this;
    }

    /// <summary>
    /// <para>
    /// Creates a new <see cref="L5" /> object and appends it to the <see cref="CatalogObjectCollection{T}"/>.
    /// </para>
    /// </summary>
    /// <returns>
    /// <para>A reference to the new <see cref="L5"/> object.</para>
    /// </returns>
    public L5 AddNew()
    {
      // Created with no parent, because the line after it sets the parent to this collection.
      L5 newObject = new L5();
      base.Add(newObject);
      newObject.ParentElement = this;

      // The caller gets the same instance that is stored, so changes to it show up in the
      // collection.
      return newObject;
    }

    /// <summary>
    /// <para>
    /// Inserts an element into the <see cref="CatalogObjectCollection{T}"/> at the specified index.
    /// </para>
    /// </summary>
    /// <param name="index">
    /// <para>The zero-based index at which item should be inserted.</para>
    /// </param>
    /// <param name="item">
    /// <para>The object to insert.</para>
    /// </param>
    public new void Insert(int index, L5 item)
    {
      // The index must be valid for the base insert; the parent is set only after the insert
      // succeeds.
      base.Insert(index, item);

      // Same parent rule as Add, so items put in by either route have this collection as parent.
      item.ParentElement = this;
    }

  }
}
