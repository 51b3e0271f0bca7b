namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml;
  using Foundation;
  
  
  /// <summary>
  /// Query properties: required MSR-QUERY-NAME, any number of MSR-QUERY-ARG, then optional COMMENT,
  /// in that order.
  /// </summary>
  public class MsrQueryProps : CatalogObject
  {
    private MsrQueryName _msrQueryName;
    
    private IMsrQueryArgCollection _msrQueryArgs;
    
    private Comment _comment;
    
    /// <summary>
    /// Implements default constructor.
    /// </summary>
    public MsrQueryProps()
    {
    }
    
    public MsrQueryProps(ICatalogObjectBase parent) : 
            base(parent)
    {
    }
    
    public MsrQueryName MsrQueryName
    {
      get
      {
        return this._msrQueryName;
      }
      set
      {
        this._msrQueryName = value;
        
        // sets the parent reference if the provided object is not null.
        if (value != null)
        {
          // Links the assigned name to this element as its parent.
          value.ParentElement = this;
        }
      }
    }
    
    public IMsrQueryArgCollection MsrQueryArgs
    {
      get
      {
        // The argument collection is created on first access, so MsrQueryArgs is never null for
        // callers.
        if ((this._msrQueryArgs == null))
        {
          this._msrQueryArgs = new MsrQueryArgCollection(this);
        }
        return this._msrQueryArgs;
      }
    }
    
    public Comment Comment
    {
      get
      {
        return this._comment;
      }
      set
      {
        this._comment = value;
        
        // sets the parent reference if the provided object is not null.
        if (value != null)
        {
          value.ParentElement = this;
        }
      }
    }
    
    public Comment AddNewComment()
    {
      // Replaces any existing Comment; at most one COMMENT is kept.
      this.Comment = new Comment();
      return this.Comment;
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
      
      // Children are visited in document order: name, arguments, comment.
      if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.MsrQueryName != null))
      {
        this.MsrQueryName.AcceptVisitor(visitor);
      }
      
      // An empty argument collection is not visited.
      if (((visitor.CurrentLevel < visitor.MaxLevel) 
                  && (this.MsrQueryArgs.Count > 0)))
      {
        this.MsrQueryArgs.AcceptVisitor(visitor);
      }
      
      if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Comment != null))
      {
        this.Comment.AcceptVisitor(visitor);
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
      
      // Writes out required element MSRQUERYNAME.
      xmlWriter.WriteStartElement("MSR-QUERY-NAME", XmlFormatHelpers.NamespaceUrl);
      // MSR-QUERY-NAME is required, so a null MsrQueryName throws after the start tag has been
      // written.
      this.MsrQueryName.WriteAsXml(xmlWriter);
      xmlWriter.WriteEndElement();
      
      // With no arguments, no MSR-QUERY-ARG elements are written.
      if ((this.MsrQueryArgs.Count > 0))
      {
        IEnumerator collEnumerator = MsrQueryArgs.GetEnumerator();
        while (collEnumerator.MoveNext())
        {
          MsrQueryArg curItem = ((MsrQueryArg)(collEnumerator.Current));
          xmlWriter.WriteStartElement("MSR-QUERY-ARG", XmlFormatHelpers.NamespaceUrl);
          curItem.WriteAsXml(xmlWriter);
          xmlWriter.WriteEndElement();
        }
      }
      
      // Writes out optional element COMMENT if available/non-null.
      if (this.Comment != null)
      {
        xmlWriter.WriteStartElement("COMMENT", XmlFormatHelpers.NamespaceUrl);
        this.Comment.WriteAsXml(xmlWriter);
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
      
      // Steps onto the first child; the three child kinds must appear in this fixed order.
      xmlReader.Read();
      
      // Checks whether required child element MSRQUERYNAME is available.
      if ((xmlReader.NodeType == XmlNodeType.Element) 
                  && (xmlReader.LocalName == "MSR-QUERY-NAME"))
      {
        // The setter links the new name to this element as its parent.
        this.MsrQueryName = (new MsrQueryName());
        this.MsrQueryName.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      
      // Checks whether a repetitive child element MSRQUERYARG is available.
      while ((xmlReader.NodeType == XmlNodeType.Element) 
                  && (xmlReader.LocalName == "MSR-QUERY-ARG"))
      {
        MsrQueryArg item;
        // The collection's Add then changes the parent from this element to the collection.
        item = new MsrQueryArg(this);
        this.MsrQueryArgs.Add(item);
        item.ReadFromXml(xmlReader);
        // Moves past each argument's end tag so the loop can test the next sibling.
        xmlReader.Read();
      }
      
      // Checks whether optional child element COMMENT is available.
      if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "COMMENT"))
      {
        // A COMMENT is read only after the arguments; one placed before them fails the end check.
        this.Comment = (new Comment());
        this.Comment.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      
      // Checks whether current node is an EndElement node matching the current element.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        // Out-of-order or unknown children are reported as format errors here.
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
  }
}
