namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml;
  using Foundation;
  
  
  /// <summary>
  /// Query result text: any number of L-2 children and nothing else.
  /// </summary>
  public class MsrQueryResultText : CatalogObject
  {
    private IL2Collection _l2s;
    
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public MsrQueryResultText()
    {
    }
    
    public MsrQueryResultText(ICatalogObjectBase parent) : 
            base(parent)
    {
    }
    
    public IL2Collection L2s
    {
      get
      {
        // Created on first access, so L2s is never null and an empty collection is created as soon
        // as it is read.
        if ((this._l2s == null))
        {
          this._l2s = new L2Collection(this);
        }
        return this._l2s;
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
      // An empty L2 collection is not visited.
      if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.L2s.Count > 0))
      {
        this.L2s.AcceptVisitor(visitor);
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
      
      // With no items the element carries only its common attributes.
      if ((this.L2s.Count > 0))
      {
        IEnumerator collEnumerator = this.L2s.GetEnumerator();
        while (collEnumerator.MoveNext())
        {
          // The cast relies on the collection holding only L2 items.
          L2 curItem = ((L2)(collEnumerator.Current));
          xmlWriter.WriteStartElement("L-2", XmlFormatHelpers.NamespaceUrl);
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
      
      // Steps onto the first child; only consecutive L-2 elements are read.
      xmlReader.Read();
      
      // Checks whether a repetitive child element L2 is available.
      while ((xmlReader.NodeType == XmlNodeType.Element) 
                  && (xmlReader.LocalName == "L-2"))
      {
        L2 item;
        // Item is added before it is read, so a failed read leaves it in the collection.
        item = new L2(this);
        this.L2s.Add(item);
        item.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      
      // Checks whether current node is an EndElement node matching the current element.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        // Any child other than L-2 ends the loop and fails here.
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
  }
}
