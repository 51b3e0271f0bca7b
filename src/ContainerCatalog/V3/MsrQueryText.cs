namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using System;
  using System.Xml;
  using Foundation;
  
  
  /// <summary>
  /// Query text: required MSR-QUERY-PROPS followed by optional MSR-QUERY-RESULT-TEXT.
  /// </summary>
  public class MsrQueryText : CatalogObject
  {
    private MsrQueryProps _msrQueryProps;
    
    private MsrQueryResultText _msrQueryResultText;
    
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public MsrQueryText()
    {
    }
    
    public MsrQueryText(ICatalogObjectBase parent) : 
            base(parent)
    {
    }
    
    public MsrQueryProps MsrQueryProps
    {
      get
      {
        return this._msrQueryProps;
      }
      set
      {
        this._msrQueryProps = value;
        
        // sets the parent reference if the provided object is not null.
        if (value != null)
        {
          // Links the assigned properties to this element as its parent.
          value.ParentElement = this;
        }
      }
    }
    
    public MsrQueryResultText MsrQueryResultText
    {
      get
      {
        return this._msrQueryResultText;
      }
      set
      {
        this._msrQueryResultText = value;
        
        // sets the parent reference if the provided object is not null.
        if (value != null)
        {
          value.ParentElement = this;
        }
      }
    }
    
    public MsrQueryResultText AddNewMsrQueryResultText()
    {
      // Replaces any existing result text rather than adding a second one.
      this.MsrQueryResultText = new MsrQueryResultText();
      return this.MsrQueryResultText;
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
      
      // Properties are visited before the result text, matching document order.
      if ((visitor.CurrentLevel < visitor.MaxLevel) 
                  && (this.MsrQueryProps != null))
      {
        this.MsrQueryProps.AcceptVisitor(visitor);
      }
      
      if ((visitor.CurrentLevel < visitor.MaxLevel) 
                  && (this.MsrQueryResultText != null))
      {
        this.MsrQueryResultText.AcceptVisitor(visitor);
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
      
      // Writes out required element MSRQUERYPROPS.
      xmlWriter.WriteStartElement("MSR-QUERY-PROPS", XmlFormatHelpers.NamespaceUrl);
      // MSR-QUERY-PROPS is required, so a null MsrQueryProps throws after the start tag has been
      // written.
      this.MsrQueryProps.WriteAsXml(xmlWriter);
      xmlWriter.WriteEndElement();
      
      // Writes out optional element MSRQUERYRESULTTEXT if available/non-null.
      if (this.MsrQueryResultText != null)
      {
        xmlWriter.WriteStartElement("MSR-QUERY-RESULT-TEXT", XmlFormatHelpers.NamespaceUrl);
        this.MsrQueryResultText.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();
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
      
      // Steps onto the first child; properties must come before the result text.
      xmlReader.Read();
      
      // Checks whether required child element MSRQUERYPROPS is available.
      if ((xmlReader.NodeType == XmlNodeType.Element) 
                  && (xmlReader.LocalName == "MSR-QUERY-PROPS"))
      {
        // The setter links the new properties object to this element.
        this.MsrQueryProps = (new MsrQueryProps());
        this.MsrQueryProps.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      
      // Checks whether optional child element MSRQUERYRESULTTEXT is available.
      if ((xmlReader.NodeType == XmlNodeType.Element) 
                  && (xmlReader.LocalName == "MSR-QUERY-RESULT-TEXT"))
      {
        this.MsrQueryResultText = (new MsrQueryResultText());
        this.MsrQueryResultText.ReadFromXml(xmlReader);
        // Moves past the result text's end tag to where this element's end tag is expected.
        xmlReader.Read();
      }
      
      // Checks whether current node is an EndElement node matching the current element.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        // Children in the wrong order or of unknown kind fail here.
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
  }
}
