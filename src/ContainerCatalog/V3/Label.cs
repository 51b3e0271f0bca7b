namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Using Directives

  using System.Collections.Generic;
  using System.Xml;

  using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

  #endregion


    
  /// <remarks>
  ///   This class is used to implement elements of type 'LABEL'
  ///   from the XML Schema representation.
  /// </remarks>
  public class Label : CatalogObject, ICatalogObject
  {


    #region Class constructors
    /// <summary>
    ///   The constructor.
    /// </summary>
    public Label() : base()
    {
    }

    /// <summary>
    ///   The constructor.
    /// </summary>
    /// <param name="parent">The parent object.</param>
    public Label(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    




    // element


    #region L-4
    private IL4Collection _l4s;

    /// <summary>
    /// Created on first read, so this property is never null, and reading Count on it creates an
    /// empty collection.
    /// </summary>
    public IL4Collection L4s
    {
      get
      {
        if (_l4s == null) 
        {
          _l4s = new L4Collection(this);
        }
        return _l4s;
      }
    }

    #endregion L_4






    #region XML Serialization

    

    /// <summary>
    /// Executes the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void AcceptVisitor(ContainerCatalog.Foundation.IVisitor visitor)
    {
      visitor.Visit(this);

      // The level is raised before the children are visited and lowered afterwards, so a visitor
      // with a MaxLevel of 1 sees only this label.
      visitor.CurrentLevel = visitor.CurrentLevel + 1;

      // The L-4 children are visited only while the raised level is still below MaxLevel.
      if (visitor.CurrentLevel < visitor.MaxLevel && L4s.Count > 0)
      {
        L4s.AcceptVisitor(visitor);
      }

      // Restores the level this object was given, so the siblings visited after it see the same
      // depth.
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

      // With no L-4 items nothing is written here, and the caller's end tag closes an element that
      // has only attributes.
      if (L4s.Count > 0)
      {
        System.Collections.IEnumerator L4sEnumerator = L4s.GetEnumerator();
        while (L4sEnumerator.MoveNext())
        {
          L4 l4 = (L4) L4sEnumerator.Current;
          // Each child gets its own L-4 element here, because L4.WriteAsXml writes only the
          // attributes and text inside it.
          xmlWriter.WriteStartElement("L-4", XmlFormatHelpers.NamespaceUrl);
          l4.WriteAsXml(xmlWriter);
          xmlWriter.WriteEndElement();
        }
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
      // Unlike L4, this element has no attribute of its own, so only the shared attributes are
      // read.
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

      if (xmlReader.IsEmptyElement) return;
      // Steps onto the first child; whitespace is not skipped, so indented input stops the loop
      // below unless the reader is set to ignore whitespace.
      xmlReader.Read();


      // Reads consecutive L-4 elements only; the first node of any other kind or name ends the
      // loop.
      while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "L-4")
      {
        L4 l4 = new L4(this);
        // Add sets the parent to the collection, which replaces the label given in the
        // constructor.
        L4s.Add(l4);
        l4.ReadFromXml(xmlReader);
        // Moves the reader past the child's end tag, where the child reader left it.
        xmlReader.Read();
      }


      // A node other than this element's end tag after the L-4 run is passed to the format-error
      // handler.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }
    }
    #endregion
  }
}
