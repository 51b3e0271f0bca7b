using System;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Reason

  /// <summary>
  /// A class representing the Reason element.
  /// </summary>
  public class Reason : CatalogObject, ICatalogObject, IComparable, IXmlFormat
  {
    #region Public interface

    #region Properties
    //-----------------------------------------------------------------------------------
    public IL2Collection L2s
    {
      get
      {
        // The collection is created on first access, so L2s is never null for callers.
        if(_l2s == null)
        {
          _l2s = new L2Collection(this);
        }
        return _l2s;
      }
    }

    //-----------------------------------------------------------------------------------

    #endregion

    #region Constructors/Destructor
    //-----------------------------------------------------------------------------------
    public Reason()
    {
    }

    //-----------------------------------------------------------------------------------
    public Reason(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    #region Public methods

    #region Visitor

    //-----------------------------------------------------------------------------------
    public override void AcceptVisitor(IVisitor visitor)
    {
      // The element is visited before its children, which gives a pre-order walk.
      visitor.Visit<Reason>(this);

      // The level is raised for the children and restored afterwards; with MaxLevel 1 only this
      // element is visited.
      visitor.CurrentLevel += 1;
      if(visitor.CurrentLevel < visitor.MaxLevel && L2s.Count > 0) L2s.AcceptVisitor(visitor);
      visitor.CurrentLevel -= 1;
    }

    #endregion
 
    #region Xml
    //-----------------------------------------------------------------------------------

    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      base.WriteAsXml(xmlWriter);

      // members
      if (L2s.Count > 0)
      {
        System.Collections.IEnumerator containedObjectsEnumerator = L2s.GetEnumerator();
        while (containedObjectsEnumerator.MoveNext())
        {
          L2 containedObject = (L2)containedObjectsEnumerator.Current;

          // Each child is wrapped here in an L-2 element; the child writes only its own attributes
          // and content.
          xmlWriter.WriteStartElement("L-2", XmlFormatHelpers.NamespaceUrl);
          containedObject.WriteAsXml(xmlWriter);
          xmlWriter.WriteEndElement();
        }
      }
    }

    //-----------------------------------------------------------------------------------
    public override void ReadFromXml(XmlReader xmlReader)
    {
      // Read possible attributes.
      while(xmlReader.MoveToNextAttribute()) 
      {
        // ReadInnerXml doesn't work when the current node is a attribute. Because of this
        // we have to read the attribute value by ourselves when the attribute name is known.
    
        switch(xmlReader.LocalName)
        {           
          case "S": S = xmlReader.ReadContentAsString(); break;
          case "SI": Si = xmlReader.ReadContentAsString(); break;
          case "SYSCOND": Syscond = xmlReader.ReadContentAsString(); break;
          case "T": T = xmlReader.ReadContentAsString(); break;
          case "TI": Ti = xmlReader.ReadContentAsString(); break;
          case "VIEW": View = xmlReader.ReadContentAsString(); break;
        }
      }

      // Move back to the current element node. This is necessary because otherwise the reader would not
      // return the correct NodeType property in the following lines (it would have the NodeType == Attribute).
      xmlReader.MoveToElement(); 

      if (xmlReader.IsEmptyElement)
      {
        // Nothing more to do.
        return;
      }

      // advance to next node within the current element
      xmlReader.Read();

      // Only consecutive L-2 elements are collected; any other element ends the loop and triggers
      // the end element error below.
      while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "L-2") 
      {
        L2 member = new L2(this);
        // The member is added before it is read, so a partly read member stays in the collection
        // if reading throws.
        L2s.Add(member);
        member.ReadFromXml(xmlReader);
        // After the child has read up to its own end tag, this moves on to the next sibling.
        xmlReader.Read();
      }
      
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }      
    }

    #endregion

    #endregion


    #endregion
    
    #region Private members
    #region members

    private IL2Collection _l2s;
    //-----------------------------------------------------------------------------------

    #endregion

    #endregion
  }
  #endregion
}
