namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation
{
  /////////////////////////////////////////////////////////////////////////////
  //	
  /// <summary>
  /// Base class for all container set objects.
  /// </summary>
  /////////////////////////////////////////////////////////////////////////////	
	public class ContainerSetObjectBase : IContainerSetObjectBase
	{
	
    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The parent object in the container management settings object model.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////	
    private IContainerSetObjectBase _parentElement;

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerSetObjectBase"/> class.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////		
		public ContainerSetObjectBase()
		{
		}
		
    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerSetObjectBase"/> class.
    /// </summary>
    /// <param name="parent">The parent object in the container management settings object model.</param>
    /////////////////////////////////////////////////////////////////////////////		
		public ContainerSetObjectBase(IContainerSetObjectBase parent)
		{
			// Passes through the property so subclasses see the same path as later assignments.
			ParentElement = parent;
		}
		
    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Gets or sets the parent element of this object.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////	
		public IContainerSetObjectBase ParentElement
		{
			get { return _parentElement; }
			set { _parentElement = value; }
		}
			
    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Gets the topmost parent element which is a root element.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////		
		public IContainerSetRootElement RootElement
		{
			get
			{
				IContainerSetObjectBase parent = this;
				// Walks parent links to the top; a cycle in the links would never end.
				while (parent.ParentElement != null)
				{
					parent = parent.ParentElement;
				}
				// Null when the topmost object is not a root element, including an object with no
				// parent.
				return parent as IContainerSetRootElement;
			}
		}
		
    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Accepts a visitor object.
    /// </summary>
    /// <remarks>
    /// This method allows a external program to traverse the container management set 
    /// object model. Every implementation of this method must call the visitor method
    /// like this: visitor.Visit(this);
    /// </remarks>
    /////////////////////////////////////////////////////////////////////////////				
		public virtual void AcceptVisitor(IVisitor visitor)
		{
			// Overrides must call visitor.Visit(this) so the visitor sees the concrete type.
			visitor.Visit(this);
		}
	}
}
