using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region RelatedDoc

  /// <summary>
  /// A class representing the RelatedDoc element.
  /// </summary>
  public class RelatedDoc : CatalogObject, ICatalogObject, IComparable, IXmlFormat
  {
    #region Public interface

    #region Properties
    //-----------------------------------------------------------------------------------
    public Xdoc Xdoc
    {
      get { return _xdoc; }
      set
      {
        // Assigning the child also makes this element its parent, so the tree stays linked when
        // the child is replaced.
        _xdoc = value;
        if (value != null)
        {
          value.ParentElement = this;
        }
      }
    }
    //-----------------------------------------------------------------------------------
    public Desc Desc
    {
      get { return _desc; }
      set
      {
        _desc = value;
        if (value != null)
        {
          value.ParentElement = this;
        }
      }
    }

    #endregion

    #region Constructors/Destructor
    //-----------------------------------------------------------------------------------
    public RelatedDoc()
    {
    }

    //-----------------------------------------------------------------------------------
    public RelatedDoc(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    #region Public methods

    #region Add
    //-----------------------------------------------------------------------------------

    /// <summary>
    /// Adds the Desc element.
    /// </summary>
    /// <returns>The newly added element.</returns>
    public Desc AddNewDesc()
    {
      // This replaces any existing Desc, and the setter links the new one to this element.
      Desc = new Desc();

      return Desc;
    }

    #endregion
 
    #region Visitor

    //-----------------------------------------------------------------------------------
    public override void AcceptVisitor(IVisitor visitor)
    {
      visitor.Visit<RelatedDoc>(this);

      visitor.CurrentLevel += 1;
      // Both children are checked against the same raised level, so each is visited only while it
      // is below MaxLevel.
      if (visitor.CurrentLevel < visitor.MaxLevel && this.Xdoc != null) this.Xdoc.AcceptVisitor(visitor);  
      if (visitor.CurrentLevel < visitor.MaxLevel && this.Desc != null) this.Desc.AcceptVisitor(visitor);  
      visitor.CurrentLevel -= 1;
    }

    #endregion
 
    #region Xml
    //-----------------------------------------------------------------------------------

    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      base.WriteAsXml(xmlWriter);

      // members
      xmlWriter.WriteStartElement("XDOC", XmlFormatHelpers.NamespaceUrl);
      // XDOC is always written, so Xdoc must be set before writing.
      this.Xdoc.WriteAsXml(xmlWriter);
      xmlWriter.WriteEndElement();
      // DESC is optional and is left out when it is null.
      if (this.Desc != null) 
      {
        xmlWriter.WriteStartElement("DESC", XmlFormatHelpers.NamespaceUrl);
        this.Desc.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();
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

      // Children are accepted only in the order XDOC then DESC; a DESC before an XDOC leaves XDOC
      // unread and triggers the end element error.
      if(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "XDOC") 
      {
        // Created without a parent argument; the property setter then assigns this element as the
        // parent.
        this.Xdoc = new Xdoc();
        
        this.Xdoc.ReadFromXml(xmlReader);
        // After the child has read up to its own end tag, this moves on to the next sibling.
        xmlReader.Read();
      }
      if(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "DESC") 
      {
        this.Desc = new Desc();
        
        this.Desc.ReadFromXml(xmlReader);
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

    /// <summary>
    /// Backing field for <see cref="P:torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RelatedDoc.Xdoc"/>.
    /// </summary>
    private Xdoc _xdoc;
    //-----------------------------------------------------------------------------------
    /// <summary>
    /// Backing field for <see cref="P:torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RelatedDoc.Desc"/>.
    /// </summary>
    private Desc _desc;

    #endregion
  }
  #endregion
}
