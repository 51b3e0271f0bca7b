using System;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation
{
  /////////////////////////////////////////////////////////////////////////////
  //	
  /// <summary>
  /// Base class for all ContainerSet objects.
  /// </summary>
  /////////////////////////////////////////////////////////////////////////////	
	public abstract class ContainerSetObject : ContainerSetObjectBase, IContainerSetObject
	{

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerSetObject"/> class.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////	
		public ContainerSetObject()
		{
		}
		
    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerSetObject"/> class.
    /// </summary>
    /// <param name="parent">The parent object of this object.</param>
    /////////////////////////////////////////////////////////////////////////////	
		public ContainerSetObject(IContainerSetObjectBase parent) : base(parent)
		{
		}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Compares the current object with another object of the same type.
    /// </summary>
    /// <param name="obj">An object to compare to this object.</param>
    /////////////////////////////////////////////////////////////////////////////	
		public virtual int CompareTo(object obj)
		{
			// Orders only by type name, so two objects of the same type compare as 0; a null obj
			// throws.
			return this.GetType().Name.CompareTo(obj.GetType().Name);
		}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Writes the XML for the current object.
    /// </summary>
    /// <param name="xmlWriter">An XML writer.</param>
    /////////////////////////////////////////////////////////////////////////////	
		public virtual void WriteAsXml(XmlWriter xmlWriter) 
		{
		}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Reads XML data into the current object.
    /// </summary>
    /// <param name="xmlReader">An XML reader</param>
    /////////////////////////////////////////////////////////////////////////////	
		public virtual void ReadFromXml(XmlReader xmlReader)
		{
		}
	}
}
