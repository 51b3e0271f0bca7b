using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
  #region Position

  /// <summary>
  /// A class representing the Position element.
  /// </summary>
  public class Position : CatalogObject, ICatalogObject, IComparable, IXmlFormat
  {
    #region Public interface

    #region Properties
    //-----------------------------------------------------------------------------------
    public string Value
    {
      get { return _value; }
      set { _value = value; }
    }
    
    //-----------------------------------------------------------------------------------

    #endregion

    #region Constructors/Destructor
    //-----------------------------------------------------------------------------------
    public Position()
    {
    }

    //-----------------------------------------------------------------------------------
    public Position(ICatalogObjectBase parent) : base(parent)
    {
    }

    #endregion

    #region Public methods

    #region Xml
    //-----------------------------------------------------------------------------------

    public override void WriteAsXml(XmlWriter xmlWriter)
    {
      // The base call runs first so anything it writes for the inherited properties comes before
      // the text content of the element.
      base.WriteAsXml(xmlWriter);

      // members
      xmlWriter.WriteString(Value);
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
          // Attribute values are read while the reader sits on the attribute, since ReadInnerXml
          // cannot be used there; unknown attribute names are skipped silently.
          case "S": S = xmlReader.ReadContentAsString(); break;
          case "SI": Si = xmlReader.ReadContentAsString(); break;
          case "SYSCOND": Syscond = xmlReader.ReadContentAsString(); break;
          case "T": T = xmlReader.ReadContentAsString(); break;
          case "TI": Ti = xmlReader.ReadContentAsString(); break;
          case "VIEW": View = xmlReader.ReadContentAsString(); break;
        }
      }

      // Move back to the current element node. This is necessary because otherwise the reader would not
      // return the correct NodeType property in the following lines (it would have the NodeType == Attribute).
      xmlReader.MoveToElement(); 

      // A self-closing element has no text and no end tag, so reading further here would consume
      // the next sibling instead.
      if (xmlReader.IsEmptyElement)
      {
        // Nothing more to do.
        return;
      }

      // advance to next node within the current element
      xmlReader.Read();

      // Without a text node, for example an element written as an open and a close tag with
      // nothing between, Value keeps its previous value.
      if(xmlReader.NodeType == XmlNodeType.Text)
      {
        if (!xmlReader.IsEmptyElement)
        {
          // ReadContentAsString concatenates adjacent text and moves the reader past it, normally
          // onto the closing tag checked below.
          Value = xmlReader.ReadContentAsString();
        }
      }
      
      // Anything other than the closing tag here, such as a child element or comment, is reported
      // as a format error.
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
    /// Backing field for <see cref="P:torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.Position.Value"/>.
    /// </summary>
    private string _value;
    //-----------------------------------------------------------------------------------

    #endregion
  }
  #endregion
}
