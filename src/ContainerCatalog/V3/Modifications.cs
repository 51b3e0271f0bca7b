namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml;
  using Foundation;
  
  
  /// <summary>
  /// Wrapper element holding any number of MODIFICATION children, including none.
  /// </summary>
  public class Modifications : CatalogObject
  {
    private IModificationCollection _modificationCollection;
    
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public Modifications()
    {
    }
    
    public Modifications(ICatalogObjectBase parent) : 
            base(parent)
    {
    }
    
    public IModificationCollection ModificationCollection
    {
      get
      {
        // The collection is built on first access, so reading Count or enumerating creates an
        // empty collection instead of returning null.
        if ((this._modificationCollection == null))
        {
          this._modificationCollection = new ModificationCollection(this);
        }
        return this._modificationCollection;
      }
    }

    /// <summary>
    /// When overridden in a derived class, provides the implementation
    /// for the Visitor-Pattern interface.
    /// </summary>
    /// <param name="visitor">Instance of <code>IVisitor</code> that
    ///                       represents the currently visiting visitor.</param>
    public override void AcceptVisitor(IVisitor visitor)
    {
      visitor.Visit(this);
      
      // Traverses child references (string references are silently skipped).
      visitor.CurrentLevel += 1;
      
      // Visiting an empty collection is skipped, so visitors never see an empty
      // ModificationCollection node.
      if (((visitor.CurrentLevel < visitor.MaxLevel) 
                  && (this.ModificationCollection.Count > 0)))
      {
        this.ModificationCollection.AcceptVisitor(visitor);
      }
      
      visitor.CurrentLevel -= 1;
    }

    /// <summary>
    /// Takes the current element and all its containing elements
    /// and writes corresponding information to an XML stream, using the
    /// specified XML writer.
    /// </summary>
    /// <param name="xmlWriter"><code>System.Xml.XmlWriter</code> that
    ///                          provides the output stream whereto
    ///                          XML data will be written.</param>
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      // Serializes common properties.
      base.WriteAsXml(xmlWriter);
      
      // With no items nothing is written, giving an element that carries only its common
      // attributes.
      if ((this.ModificationCollection.Count > 0))
      {
        IEnumerator collEnumerator = ModificationCollection.GetEnumerator();
        while (collEnumerator.MoveNext())
        {
          // The cast assumes every entry is a Modification; the collection's typed Add and Insert
          // keep it so.
          Modification curItem = ((Modification)(collEnumerator.Current));
          xmlWriter.WriteStartElement("MODIFICATION", XmlFormatHelpers.NamespaceUrl);
          curItem.WriteAsXml(xmlWriter);
          xmlWriter.WriteEndElement();
        }
      }
    }

    /// <summary>
    /// Populates the current element and all its containing elements
    /// according to information contained in the specified
    /// XML reader stream.
    /// </summary>
    /// <param name="xmlReader"><code>System.Xml.XmlReader</code> that
    ///                          provides the input stream from which
    ///                          XML data will be read.</param>
    public override void ReadFromXml(XmlReader xmlReader)
    {
      // Parses all the available attributes of the current element.
      // Known attributes will be mapped accordingly, while unknown attributes will be skipped. 
      while (xmlReader.MoveToNextAttribute())
      {
        // Attribute S of simple type ReferableObjectNameType.
        if (xmlReader.LocalName == "S")
        {
          this.S = (xmlReader.ReadContentAsString());
        }
        else if (xmlReader.LocalName == "SI")
        {
          // Attribute SI of simple type ReferableObjectNameIndexType.
          this.Si = (xmlReader.ReadContentAsString());
        }
        else if (xmlReader.LocalName == "SYSCOND")
        {
          // Attribute SYSCOND of simple type SyscondType.
          this.Syscond = (xmlReader.ReadContentAsString());
        }
        else if (xmlReader.LocalName == "T")
        {
          // Attribute T of simple type TerminologyNameType.
          this.T = (xmlReader.ReadContentAsString());
        }
        else if (xmlReader.LocalName == "TI")
        {
          // Attribute TI of simple type TerminologyIndexType.
          this.Ti = (xmlReader.ReadContentAsString());
        }
        else if (xmlReader.LocalName == "VIEW")
        {
          // Attribute VIEW of simple type ViewNameType.
          this.View = (xmlReader.ReadContentAsString());
        }
      }
      
      xmlReader.MoveToElement();
      if (xmlReader.IsEmptyElement)
      {
        // Element is empty, nothing else to be done here.
        return;
      }
      
      // Steps onto the first child; only consecutive MODIFICATION elements are read.
      xmlReader.Read();
      
      // Checks whether a repetitive child element MODIFICATION is available.
      while ((xmlReader.NodeType == XmlNodeType.Element) 
                  && (xmlReader.LocalName == "MODIFICATION"))
      {
        Modification item;
        // The item is created with this element as parent, but the collection's Add then sets its
        // parent to the collection itself.
        item = new Modification(this);
        this.ModificationCollection.Add(item);
        // The item is added before it is read, so a read failure still leaves a partially filled
        // item in the collection.
        item.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      
      // Checks whether current node is an EndElement node matching the current element.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        // Any child other than MODIFICATION stops the loop and is reported here as a format error.
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
  }
}
