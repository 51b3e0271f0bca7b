namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using System;
  using System.Xml;
  using Foundation;
  
  
  /// <summary>
  /// Query name element whose content is plain text with the common attributes.
  /// </summary>
  public class MsrQueryName : CatalogObject
  {
    private string _value;
    
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public MsrQueryName()
    {
    }
    
    public MsrQueryName(ICatalogObjectBase parent) : 
            base(parent)
    {
    }

    public string Value
    {
      get
      {
        return this._value;
      }
      set
      {
        // Any string, including null, is accepted unchanged.
        this._value = value;
      }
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
      
      // Writes out the text value of the current element.
      xmlWriter.WriteString(this.Value);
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
          // Attribute handling matches the other catalog elements; unknown attributes are ignored.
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
      // A self-closing element leaves Value unchanged.
      if (xmlReader.IsEmptyElement)
      {
        // Element is empty, nothing else to be done here.
        return;
      }
      
      // Steps onto the content node, which should be text or the end tag.
      xmlReader.Read();
      
      // Checks whether simple content is available.
      if ((xmlReader.NodeType == XmlNodeType.Text) && !xmlReader.IsEmptyElement)
      {
        // Consumes the text and leaves the reader on the end tag.
        this.Value = (xmlReader.ReadContentAsString());
      }
    
      // Checks whether current node is an EndElement node matching the current element.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        // Any child element or other node type inside fails here.
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
  }
}
