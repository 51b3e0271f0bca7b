namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml;
  using Foundation;
  
  
  /// <summary>
  /// One modification record of the catalog: a TYPE attribute, a required CHANGE child and an
  /// optional REASON child, in that order on read and write.
  /// </summary>
  public class Modification : CatalogObject
  {
    private string _type;
    
    private Change _change;
    
    private Reason _reason;
    
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public Modification()
    {
    }
    
    public Modification(ICatalogObjectBase parent) : 
            base(parent)
    {
    }

    public string Type
    {
      get
      {
        return this._type;
      }
      set
      {
        // DomainClassHelpers.DisableFacetChecking lets any string through; otherwise only the two
        // listed values pass, and null fails too because the list does not contain null.
        if (!DomainClassHelpers.DisableFacetChecking && !_typeEnumValues.Contains(value))
        {
          throw new CatalogArgumentOutOfRangeException("The value for property Modification.Type is invalid or out of range. Valid values are: {\"CONTENT-RELATED\", \"DOC-RELATED\"}.");
        }
        this._type = value;
      }
    }
    
    public Change Change
    {
      get
      {
        return this._change;
      }
      set
      {
        // The field is replaced before the parent link is set, so a null value clears the child
        // without touching any parent reference.
        this._change = value;
        
        // sets the parent reference if the provided object is not null.
        if (value != null)
        {
          // Keeps the child's parent pointing at this record, so navigation up the tree works for
          // objects assigned from outside.
          value.ParentElement = this;
        }
      }
    }
    
    public Reason Reason
    {
      get
      {
        return this._reason;
      }
      set
      {
        this._reason = value;
        
        // sets the parent reference if the provided object is not null.
        if (value != null)
        {
          value.ParentElement = this;
        }
      }
    }
    
    public Reason AddNewReason()
    {
      // Replaces any existing Reason rather than adding a second one; the element holds at most
      // one REASON.
      this.Reason = new Reason();
      return this.Reason;
    }

    /// <summary>
    /// When overridden in a derived class, provides the implementation
    /// for the Visitor-Pattern interface.
    /// </summary>
    /// <param name="visitor">Instance of <code>IVisitor</code> that
    ///                       represents the currently visiting visitor.</param>
    public override void AcceptVisitor(IVisitor visitor)
    {
      // This node is visited before its children, so visitors see a parent ahead of its CHANGE and
      // REASON.
      visitor.Visit(this);
      
      // Traverses child references (string references are silently skipped).
      visitor.CurrentLevel += 1;
      
      // The level is raised before the depth test, so with MaxLevel 1 only this node is visited
      // and no child is entered.
      if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Change != null))
      {
        this.Change.AcceptVisitor(visitor);
      }
      
      if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Reason != null))
      {
        this.Reason.AcceptVisitor(visitor);
      }
      
      // Restores the level so sibling nodes visited after this one are tested against the same
      // depth.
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
      
      // Serializes attribute TYPE.
      if (this.Type != null)
      {
        // TYPE is written only when set; a null Type leaves the attribute out instead of writing
        // an empty one.
        xmlWriter.WriteStartAttribute("TYPE");
        xmlWriter.WriteString(this.Type);
        xmlWriter.WriteEndAttribute();
      }
      
      // Writes out required element CHANGE.
      xmlWriter.WriteStartElement("CHANGE", XmlFormatHelpers.NamespaceUrl);
      // CHANGE is required, so a null Change throws here after the start tag is already written,
      // leaving the writer with an open element.
      this.Change.WriteAsXml(xmlWriter);
      xmlWriter.WriteEndElement();
      
      // Writes out optional element REASON if available/non-null.
      if (this.Reason != null)
      {
        xmlWriter.WriteStartElement("REASON", XmlFormatHelpers.NamespaceUrl);
        this.Reason.WriteAsXml(xmlWriter);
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
        else if (xmlReader.LocalName == "TYPE")
        {
          // Attribute TYPE of simple type ModificationType.
          this.Type = (xmlReader.ReadContentAsString());
        }
      }
      
      // Returns the reader from the last attribute to the element node, which IsEmptyElement and
      // Read need.
      xmlReader.MoveToElement();
      if (xmlReader.IsEmptyElement)
      {
        // Element is empty, nothing else to be done here.
        return;
      }
      
      // Steps onto the first child; children must follow the fixed order CHANGE then REASON.
      xmlReader.Read();
      
      // Checks whether required child element CHANGE is available.
      if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "CHANGE"))
      {
        // The child is created without a parent argument; the Change setter links it to this
        // record.
        this.Change = (new Change());
        this.Change.ReadFromXml(xmlReader);
        // Moves past the child's end tag (or its self-closing tag) to the next sibling.
        xmlReader.Read();
      }
      
      // Checks whether optional child element REASON is available.
      if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "REASON"))
      {
        this.Reason = (new Reason());
        this.Reason.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      
      // Checks whether current node is an EndElement node matching the current element.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        // Any unexpected child, or CHANGE and REASON in the wrong order, ends up here because the
        // reader is not on this element's end tag.
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
    
    #region Enumeration Value Access
    
    /// <summary>
    /// Allowed TYPE values checked by the Type setter; the comparison is exact and case-sensitive.
    /// </summary>
    private static readonly IList<string> _typeEnumValues = new string[] {
            "CONTENT-RELATED",
            "DOC-RELATED"};
    #endregion
  }
}
