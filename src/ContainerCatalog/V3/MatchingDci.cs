/*
 * Maps one MATCHING-DCI XML element to an object with at most one each of Label, ShortLabel, Url
 * and Remark children. Each property setter links the assigned child back to this object through
 * ParentElement. AcceptVisitor walks those children only while the visitor's depth limit allows.
 * WriteAsXml emits the children in a fixed order, LABEL, SHORT-LABEL, URL, REMARK, and ReadFromXml
 * accepts them only in that same order. ReadFromXml then expects the element's end tag.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Using Directives

  using System.Xml;

  using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

  #endregion


    
  /// <remarks>
  ///   This class is used to implement elements of type 'MATCHING-DCI'
  ///   from the XML Schema representation.
  /// </remarks>
  public class MatchingDci : CatalogObject, ICatalogObject
  {


    #region Class constructors
    /// <summary>
    ///   The constructor.
    /// </summary>
    public MatchingDci() : base()
    {
    }

    /// <summary>
    ///   The constructor.
    /// </summary>
    /// <param name="parent">The parent object.</param>
    public MatchingDci(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    




    // element


    #region LABEL
    private Label _label;

    public Label Label
    {
      get
      {
        return _label;
      }
      // Only a non-null child gets its ParentElement set. Assigning null clears the field and
      // leaves the previous child's ParentElement as it was.
      set
      {
        _label = value;

        if (value != null) 
        {
          value.ParentElement = this;
        }
      }
    }

    #endregion LABEL


    #region SHORT-LABEL
    private ShortLabel _shortLabel;

    public ShortLabel ShortLabel
    {
      get
      {
        return _shortLabel;
      }
      set
      {
        _shortLabel = value;

        if (value != null) 
        {
          value.ParentElement = this;
        }
      }
    }

    #endregion SHORT_LABEL


    #region URL
    private Url _url;

    public Url Url
    {
      get
      {
        return _url;
      }
      set
      {
        _url = value;

        if (value != null) 
        {
          value.ParentElement = this;
        }
      }
    }

    #endregion URL


    #region REMARK
    private Remark _remark;

    public Remark Remark
    {
      get
      {
        return _remark;
      }
      set
      {
        _remark = value;

        if (value != null) 
        {
          value.ParentElement = this;
        }
      }
    }
    #endregion




    #region Add element methods

/// <summary>
/// Each AddNew method replaces any existing child of that kind. It returns the object through the
/// property, whose setter has already set ParentElement.
/// </summary>
public Label AddNewLabel()
    {
      Label = new Label();
      return Label;
    }

public ShortLabel AddNewShortLabel()
    {
      ShortLabel = new ShortLabel();
      return ShortLabel;
    }

public Url AddNewUrl()
    {
      Url = new Url();
      return Url;
    }

public Remark AddNewRemark()
    {
      Remark = new Remark();
      return Remark;
    }

    #endregion




    #region XML Serialization

    

    /// <summary>
    /// Executes the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void AcceptVisitor(ContainerCatalog.Foundation.IVisitor visitor)
    {
      visitor.Visit(this);

      // The level is raised before the child checks, so children count as one level deeper. For
      // example, entering at level 0 with MaxLevel 1 gives level 1, and 1 < 1 is false, so only
      // this object is visited.
      visitor.CurrentLevel = visitor.CurrentLevel + 1;

      if (visitor.CurrentLevel < visitor.MaxLevel && Label != null)
      {
        Label.AcceptVisitor(visitor);
      }
      if (visitor.CurrentLevel < visitor.MaxLevel && ShortLabel != null)
      {
        ShortLabel.AcceptVisitor(visitor);
      }
      if (visitor.CurrentLevel < visitor.MaxLevel && Url != null)
      {
        Url.AcceptVisitor(visitor);
      }
      if (visitor.CurrentLevel < visitor.MaxLevel && Remark != null)
      {
        Remark.AcceptVisitor(visitor);
      }

      // Restoring the level means sibling objects visited after this one see the same depth this
      // object was entered at.
      visitor.CurrentLevel = visitor.CurrentLevel - 1;
    }


    /// <summary>
    /// Creates a representation of this object as XML data and writes it
    /// to the given XML writer.
    /// </summary>
    /// <param name="xmlWriter">The XML writer where the representation 
    /// will be written to.</param>
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      base.WriteAsXml(xmlWriter);

      // A null child is omitted from the output entirely. The write order here must match the
      // order ReadFromXml checks, or the written XML will not read back.
      if (Label != null)
      {
        xmlWriter.WriteStartElement("LABEL", XmlFormatHelpers.NamespaceUrl);
        Label.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();
      }
      if (ShortLabel != null)
      {
        xmlWriter.WriteStartElement("SHORT-LABEL", XmlFormatHelpers.NamespaceUrl);
        ShortLabel.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();
      }
      if (Url != null)
      {
        xmlWriter.WriteStartElement("URL", XmlFormatHelpers.NamespaceUrl);
        Url.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();
      }
      if (Remark != null)
      {
        xmlWriter.WriteStartElement("REMARK", XmlFormatHelpers.NamespaceUrl);
        Remark.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();
      }

    }

    /// <summary>
    /// Reads the XML representation of this object from the given 
    /// XML reader and sets the properties of this object according to 
    /// the information found in the XML.
    /// </summary>
    /// <param name="xmlReader">The XML reader that provides the 
    /// representation.</param>
    public override void ReadFromXml(XmlReader xmlReader)
    {
      // Attribute names other than the six listed are skipped without being stored.
      while (xmlReader.MoveToNextAttribute())
      {
        if (xmlReader.LocalName == "S")
        {
          S = xmlReader.ReadContentAsString();
        }
        else if (xmlReader.LocalName == "SI")
        {
          Si = xmlReader.ReadContentAsString();
        }
        else if (xmlReader.LocalName == "SYSCOND")
        {
          Syscond = xmlReader.ReadContentAsString();
        }
        else if (xmlReader.LocalName == "T")
        {
          T = xmlReader.ReadContentAsString();
        }
        else if (xmlReader.LocalName == "TI")
        {
          Ti = xmlReader.ReadContentAsString();
        }
        else if (xmlReader.LocalName == "VIEW")
        {
          View = xmlReader.ReadContentAsString();
        }
      }
      // This moves the reader from the last attribute back to the element, so that IsEmptyElement
      // describes the element itself.
      xmlReader.MoveToElement();

      // A self-closing element has no end-tag node. Returning here before Read keeps the reader
      // from consuming the following sibling.
      if (xmlReader.IsEmptyElement) return;
      xmlReader.Read();


      // Each child is tested exactly once, in schema order. If URL comes before LABEL, URL is
      // read, the LABEL that follows is never consumed, and the end-element check below fails.
      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "LABEL")
      {
        // The child is built without a parent argument; the Label setter sets ParentElement
        // instead.
        Label = new Label();
        Label.ReadFromXml(xmlReader);
        // The child's ReadFromXml leaves the reader on the child's own end tag or empty element,
        // so this Read moves on to the next sibling.
        xmlReader.Read();
      }
      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SHORT-LABEL")
      {
        ShortLabel = new ShortLabel();
        ShortLabel.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "URL")
      {
        Url = new Url();
        Url.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "REMARK")
      {
        Remark = new Remark();
        Remark.ReadFromXml(xmlReader);
        xmlReader.Read();
      }


      // A repeated child, an unknown element or stray text still sits here instead of the end tag,
      // which routes the input to HandleXmlFormatError.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
    #endregion
  }
}
