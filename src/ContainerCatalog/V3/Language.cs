namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Using Directives

  using System;
  using System.Xml;

  using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

  #endregion


    
  /// <remarks>
  ///   This class is used to implement elements of type 'LANGUAGE'
  ///   from the XML Schema representation.
  /// </remarks>
  public class Language : CatalogObject, ICatalogObject
  {


    #region Class constructors
    /// <summary>
    ///   The constructor.
    /// </summary>
    public Language() : base()
    {
    }

    /// <summary>
    ///   The constructor.
    /// </summary>
    /// <param name="parent">The parent object.</param>
    public Language(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion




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
      // The base writes the shared attributes, which must all precede the text content written
      // below.
      base.WriteAsXml(xmlWriter);


      // A null Value writes no text, so the element is read back with Value left null.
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
      // Moves the reader from the last attribute back to the element so that IsEmptyElement below
      // refers to the element itself.
      xmlReader.MoveToElement();

      // A self-closing element leaves Value unset, and the reader stays on the element.
      if (xmlReader.IsEmptyElement) return;
      xmlReader.Read();


      // ReadContentAsString moves the reader past the text, so the end-tag check below sees the
      // node after it.
      if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
      {
        Value = xmlReader.ReadContentAsString();
      }

      // A child element or any other node before the end tag is passed to the format-error
      // handler.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
    #endregion


  }
}
