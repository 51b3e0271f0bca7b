namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Using Directives

  using System;
  using System.Xml;

  using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

  #endregion


    
  /// <remarks>
  ///   This class is used to implement elements of type 'L-4'
  ///   from the XML Schema representation.
  /// </remarks>
  public class L4 : CatalogObject, ICatalogObject
  {


    #region Class constructors
    /// <summary>
    ///   The constructor.
    /// </summary>
    public L4() : base()
    {
    }

    /// <summary>
    ///   The constructor.
    /// </summary>
    /// <param name="parent">The parent object.</param>
    public L4(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion




    // attribute

    #region L

    private string _l;

    public string L
    {
      get
      {
        return _l;
      }
      set
      {
        _l = value;
      }
    }

    #endregion L

    #region Value

    private String _value;

    public String Value
    {
      get
      {
        return _value;
      }
      set
      {
        _value = value;
      }
    }

    #endregion Value




    #region XML Serialization

    /// <summary>
    /// Creates a representation of this object as XML data and writes it
    /// to the given XML writer.
    /// </summary>
    /// <param name="xmlWriter">The XML writer where the representation 
    /// will be written to.</param>
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      // The base writes the shared attributes first, because XML attributes must all precede any
      // text content of the element.
      base.WriteAsXml(xmlWriter);

      xmlWriter.WriteStartAttribute("L");
      // A null L still writes an empty L attribute, so a null and an empty L read back the same
      // way.
      xmlWriter.WriteString(L);
      xmlWriter.WriteEndAttribute();


      // Text goes last; writing it before L would put the writer past the start tag and the
      // attribute could no longer be added.
      xmlWriter.WriteString(Value);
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
      // Attributes not in this list are skipped without error, so unknown attributes are lost on a
      // round trip.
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
        else if (xmlReader.LocalName == "L")
        {
          L = xmlReader.ReadContentAsString();
        }
      }
      // Returns the reader from the last attribute to the element node so that IsEmptyElement
      // below refers to the element itself.
      xmlReader.MoveToElement();

      // A self-closing element has no end tag to consume, so Value stays unset and the reader is
      // left on the element.
      if (xmlReader.IsEmptyElement) return;
      xmlReader.Read();


      // ReadContentAsString moves the reader past the text, so the end-tag check below sees the
      // node after it.
      if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
      {
        Value = xmlReader.ReadContentAsString();
      }

      // Anything other than text before the end tag, such as a child element, is passed to the
      // format-error handler.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
    #endregion


  }
}
