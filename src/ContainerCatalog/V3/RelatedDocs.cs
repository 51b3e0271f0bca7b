using System;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region RelatedDocs

  /// <summary>
  /// A class representing the RelatedDocs element.
  /// </summary>
  public class RelatedDocs : CatalogObject, ICatalogObject, IComparable, IXmlFormat
  {
    #region Public interface

    #region Properties
    //-----------------------------------------------------------------------------------
    public IRelatedDocCollection RelatedDocCollection
    {
      get
      {
        // The collection is created on first access, with this element as its parent.
        if(_relatedDocCollection == null)
        {
          _relatedDocCollection = new RelatedDocCollection(this);
        }
        return _relatedDocCollection;
      }
    }

    //-----------------------------------------------------------------------------------

    #endregion

    #region Constructors/Destructor
    //-----------------------------------------------------------------------------------
    public RelatedDocs()
    {
    }

    //-----------------------------------------------------------------------------------
    public RelatedDocs(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    #region Public methods

    #region Visitor

    //-----------------------------------------------------------------------------------
    public override void AcceptVisitor(IVisitor visitor)
    {
      // The element is visited before its children, which gives a pre-order walk.
      visitor.Visit<RelatedDocs>(this);

      // The level is raised for the children and restored afterwards; children are skipped once
      // the level reaches MaxLevel.
      visitor.CurrentLevel += 1;
      if(visitor.CurrentLevel < visitor.MaxLevel && this.RelatedDocCollection.Count > 0) this.RelatedDocCollection.AcceptVisitor(visitor);
      visitor.CurrentLevel -= 1;
    }

    #endregion
 
    #region Xml
    //-----------------------------------------------------------------------------------

    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      base.WriteAsXml(xmlWriter);

      // members
      if (this.RelatedDocCollection.Count > 0)
      {
        System.Collections.IEnumerator containedObjectsEnumerator = this.RelatedDocCollection.GetEnumerator();
        while (containedObjectsEnumerator.MoveNext())
        {
          RelatedDoc containedObject = (RelatedDoc)containedObjectsEnumerator.Current;

          // Each child is wrapped here in a RELATED-DOC element; the child writes only its own
          // attributes and content.
          xmlWriter.WriteStartElement("RELATED-DOC", XmlFormatHelpers.NamespaceUrl);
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

      // Only consecutive RELATED-DOC elements are collected; any other element ends the loop and
      // triggers the end element error below.
      while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "RELATED-DOC") 
      {
        RelatedDoc member = new RelatedDoc(this);
        // Adding through the collection sets the parent to the collection, overriding the parent
        // passed to the constructor.
        this.RelatedDocCollection.Add(member);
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

    /// <summary>
    /// Backing field for <see cref="P:torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RelatedDocs.RelatedDocCollection"/>.
    /// </summary>
    private IRelatedDocCollection _relatedDocCollection;

    #endregion
  }
  #endregion
}
