namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Using Directives

  using System.Collections.Generic;
  using System.Xml;

  using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

  #endregion


    
  /// <remarks>
  ///   This class is used to implement elements of type 'MATCHING-DCIS'
  ///   from the XML Schema representation.
  /// </remarks>
  public class MatchingDcis : CatalogObject, ICatalogObject
  {


    #region Class constructors
    /// <summary>
    ///   The constructor.
    /// </summary>
    public MatchingDcis() : base()
    {
    }

    /// <summary>
    ///   The constructor.
    /// </summary>
    /// <param name="parent">The parent object.</param>
    public MatchingDcis(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    




    // element


    #region MATCHING-DCI
    private IMatchingDciCollection _matchingDciCollection;

    /// <summary>
    /// Created on first read, so this property is never null, and reading Count on it creates an
    /// empty collection.
    /// </summary>
    public IMatchingDciCollection MatchingDciCollection
    {
      get
      {
        if (_matchingDciCollection == null) 
        {
          _matchingDciCollection = new MatchingDciCollection(this);
        }
        return _matchingDciCollection;
      }
    }

    #endregion MATCHING_DCI






    #region XML Serialization

    

    /// <summary>
    /// Executes the specified visitor.
    /// </summary>
    /// <param name="visitor">The visitor.</param>
    public override void AcceptVisitor(ContainerCatalog.Foundation.IVisitor visitor)
    {
      visitor.Visit(this);

      // The level is raised before the items are visited and lowered afterwards, so a visitor with
      // a MaxLevel of 1 sees only this list.
      visitor.CurrentLevel = visitor.CurrentLevel + 1;

      // The items are visited only if there are any and the raised level is still below MaxLevel.
      if (visitor.CurrentLevel < visitor.MaxLevel && MatchingDciCollection.Count > 0)
      {
        MatchingDciCollection.AcceptVisitor(visitor);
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

      // With no items nothing is written here, and the caller's end tag closes an element that has
      // only attributes.
      if (MatchingDciCollection.Count > 0)
      {
        System.Collections.IEnumerator MatchingDciCollectionEnumerator = MatchingDciCollection.GetEnumerator();
        while (MatchingDciCollectionEnumerator.MoveNext())
        {
          MatchingDci matchingDci = (MatchingDci) MatchingDciCollectionEnumerator.Current;
          // Each item gets its own MATCHING-DCI element here, because MatchingDci.WriteAsXml
          // writes only the attributes and children inside it.
          xmlWriter.WriteStartElement("MATCHING-DCI", XmlFormatHelpers.NamespaceUrl);
          matchingDci.WriteAsXml(xmlWriter);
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


      // Reads consecutive MATCHING-DCI elements only; the first node of any other kind or name
      // ends the loop.
      while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "MATCHING-DCI")
      {
        MatchingDci matchingDci = new MatchingDci(this);
        // Add sets the parent to the collection, which replaces this object given in the
        // constructor.
        MatchingDciCollection.Add(matchingDci);
        matchingDci.ReadFromXml(xmlReader);
        // Moves the reader past the child's end tag, where the child reader left it.
        xmlReader.Read();
      }


      // A node other than this element's end tag after the run of items is passed to the
      // format-error handler.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.")
;
      }
    }
    #endregion
  }
}
