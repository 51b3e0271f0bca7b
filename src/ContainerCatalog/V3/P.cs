/*
 * Models a P element: two optional string attributes, HELP-ENTRY and KEEP-WITH-PREVIOUS, plus an
 * ordered list of L1 children. ReadFromXml copies known attributes into properties and reads each
 * L-1 child into a new L1 that joins the lazily created collection. WriteAsXml writes the
 * attributes first and then wraps each child in an L-1 element. AcceptVisitor walks the same tree
 * down to the visitor's level limit. KeepWithPrevious goes through a checked setter, so a bad
 * value in the input stops reading with an exception unless facet checking is turned off globally.
 */
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region P

  /// <summary>
  /// A class representing the P element.
  /// </summary>
  public class P : CatalogObject, IRemark_ChoiceItem, ICatalogObject, IComparable, IXmlFormat
  {
    #region Public interface

    #region Properties
    //-----------------------------------------------------------------------------------
    public string HelpEntry
    {
      get { return _helpEntry; }
      set { _helpEntry = value; }
    }
    
    //-----------------------------------------------------------------------------------
    public string KeepWithPrevious
    {
      get { return _keepWithPrevious; }
      set 
      {
        // When the global switch disables checking, any string, null included, is stored
        // unchecked.
        if (!DomainClassHelpers.DisableFacetChecking)
        {
          // The check is exact and case-sensitive: "keep" is rejected, and so is null, because the
          // list holds neither.
          if (!_keepWithPreviousEnumValues.Contains(value))
          {
            throw new CatalogArgumentOutOfRangeException("The value for property P.KeepWithPrevious is invalid or out of range. Valid values are: {\"KEEP\", \"NO-KEEP\"}.");
          }
        }
        _keepWithPrevious = value; 
      }
    }
    
    //-----------------------------------------------------------------------------------
    public IL1Collection L1s
    {
      get
      {
        // Created on first access with this P as parent, so even reading Count allocates the
        // collection.
        if(_l1s == null)
        {
          _l1s = new L1Collection(this);
        }
        return _l1s;
      }
    }

    //-----------------------------------------------------------------------------------

    #endregion

    #region Constructors/Destructor
    //-----------------------------------------------------------------------------------
    public P()
    {
    }

    //-----------------------------------------------------------------------------------
    public P(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    #region Public methods

    #region Visitor

    //-----------------------------------------------------------------------------------
    public override void AcceptVisitor(IVisitor visitor)
    {
      // This node is visited before its children, which gives a pre-order walk.
      visitor.Visit<P>(this);

      // The level is raised before the limit test: with MaxLevel 1 and CurrentLevel 0 the level
      // becomes 1, 1 < 1 fails, and the L1s are skipped. Lowering it again afterwards gives
      // sibling nodes the same level.
      visitor.CurrentLevel += 1;
      if(visitor.CurrentLevel < visitor.MaxLevel && L1s.Count > 0) L1s.AcceptVisitor(visitor);
      visitor.CurrentLevel -= 1;
    }

    #endregion
 
    #region Xml
    //-----------------------------------------------------------------------------------

    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      // Attributes must follow the base output and come before any L-1 child, because an XmlWriter
      // accepts attributes only before element content.
      base.WriteAsXml(xmlWriter);

      // attributes
      if (HelpEntry != null)
      {
        xmlWriter.WriteStartAttribute("HELP-ENTRY");
        xmlWriter.WriteString(HelpEntry);
        xmlWriter.WriteEndAttribute();
      }
      // A null property means the attribute is absent, so nothing is written for it.
      if (KeepWithPrevious != null)
      {
        xmlWriter.WriteStartAttribute("KEEP-WITH-PREVIOUS");
        xmlWriter.WriteString(KeepWithPrevious);
        xmlWriter.WriteEndAttribute();
      }
      
      // members
      if (L1s.Count > 0)
      {
        System.Collections.IEnumerator containedObjectsEnumerator = L1s.GetEnumerator();
        while (containedObjectsEnumerator.MoveNext())
        {
          L1 containedObject = (L1)containedObjectsEnumerator.Current;

          // The parent writes each child's start and end tags; L1.WriteAsXml writes only what goes
          // inside them.
          xmlWriter.WriteStartElement("L-1", XmlFormatHelpers.NamespaceUrl);
          containedObject.WriteAsXml(xmlWriter);
          xmlWriter.WriteEndElement();
        }
      }
    }

    //-----------------------------------------------------------------------------------
    public override void ReadFromXml(XmlReader xmlReader)
    {
      // Read possible attributes.
      while(xmlReader.MoveToNextAttribute()) 
      {
        // ReadInnerXml doesn't work when the current node is a attribute. Because of this
        // we have to read the attribute value by ourselves when the attribute name is known.
    
        switch(xmlReader.LocalName)
        {           
          // Only these names are stored; any other attribute is skipped without error.
          case "S": S = xmlReader.ReadContentAsString(); break;
          case "SI": Si = xmlReader.ReadContentAsString(); break;
          case "SYSCOND": Syscond = xmlReader.ReadContentAsString(); break;
          case "T": T = xmlReader.ReadContentAsString(); break;
          case "TI": Ti = xmlReader.ReadContentAsString(); break;
          case "VIEW": View = xmlReader.ReadContentAsString(); break;
          case "HELP-ENTRY": HelpEntry = xmlReader.ReadContentAsString(); break;
          // The value goes through the checked setter, so an invalid value throws here while
          // reading.
          case "KEEP-WITH-PREVIOUS": KeepWithPrevious = xmlReader.ReadContentAsString(); break;
        }
      }

      // Move back to the current element node. This is necessary because otherwise the reader would not
      // return the correct NodeType property in the following lines (it would have the NodeType == Attribute).
      xmlReader.MoveToElement(); 

      // A self-closing <P/> has no children and no end tag to check, so reading stops here.
      if (xmlReader.IsEmptyElement)
      {
        // Nothing more to do.
        return;
      }

      // advance to next node within the current element
      xmlReader.Read();

      // The loop runs only while the current node is an L-1 element. After member.ReadFromXml, the
      // reader sits on that child's end tag or empty element, and Read moves on to the next
      // sibling.
      while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "L-1") 
      {
        // The child is built with this P as its parent and added before it is read, so list order
        // follows document order.
        L1 member = new L1(this);
        L1s.Add(member);
        member.ReadFromXml(xmlReader);
        xmlReader.Read();
      }
      
      // Anything left over, such as an element of another name, is passed to the shared error
      // helper.
      if (xmlReader.NodeType != XmlNodeType.EndElement)
      {
        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
      }      
    }

    #endregion

    #endregion

    #endregion
    
    #region Private members

    /// <summary>
    /// Backing field for <see cref="P:torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.P.HelpEntry"/>.
    /// </summary>
    private string _helpEntry;
    //-----------------------------------------------------------------------------------
    /// <summary>
    /// Backing field for <see cref="P:torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.P.KeepWithPrevious"/>.
    /// </summary>
    private string _keepWithPrevious;
    //-----------------------------------------------------------------------------------
    private IL1Collection _l1s;
    //-----------------------------------------------------------------------------------

    private static readonly IList<string> _keepWithPreviousEnumValues = new string[]
    {
      "KEEP",
      "NO-KEEP"
    };

    #endregion
  }
  #endregion
}
