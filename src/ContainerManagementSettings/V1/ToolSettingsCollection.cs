using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1
{
  /////////////////////////////////////////////////////////////////////////////
  //	
  /// <summary>
  /// Represents a collection of tool settings.
  /// </summary>
  /////////////////////////////////////////////////////////////////////////////	
	public class ToolSettingsCollection : ContainerManagementSettingsObjectCollection<ToolSettings>, IToolSettingsCollection
  {

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ToolSettingsCollection"/> class.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
		public ToolSettingsCollection()
		{
		}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ToolSettingsCollection"/> class.
    /// </summary>
    /// <param name="parent">The parent object of this collection</param>
    /////////////////////////////////////////////////////////////////////////////
		public ToolSettingsCollection(IContainerManagementSettingsObjectBase parent) : base(parent)
		{
		}
		
    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Adds the specified item to this collection.
    /// </summary>
    /// <param name="item">The item to add.</param>
    /////////////////////////////////////////////////////////////////////////////
		new public void Add(ToolSettings item)
		{
			// The base add runs first, so the parent link is set only when the item was actually
			// accepted; on a null item the next line throws after the base call.
			base.Add(item);
			item.ParentElement = this;
		}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Add a new item to this collection.
    /// </summary>
    /// <returns>The created item.</returns>
    /////////////////////////////////////////////////////////////////////////////
	public ToolSettings AddNew()
	{
		// Creates a fresh item and links it to this collection, so callers never hold an
		// unparented item.
		ToolSettings newItem = new ToolSettings();
		base.Add(newItem);
		newItem.ParentElement = this;
		return newItem;
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Inserts an element into the collection at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index at which item should be inserted.</param>
    /// <param name="item">The item to insert.</param>
    /////////////////////////////////////////////////////////////////////////////
		new public void Insert(int index, ToolSettings item)
		{
			// Inserting first means a failing index leaves the item's parent unchanged.
			base.Insert(index, item);
			item.ParentElement = this;
		}
	}
}
