/*
 * Holds the text of a SUP element plus the inherited catalog attributes. Writing emits Value as
 * text inside an element opened by the caller. Reading parses the attributes, stores the element's
 * text in Value, and insists that the end tag follows immediately.
 */
#region Using Directives

using System.Xml;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    ///Corresponds to XML schema complex type "SUP".
    ///</summary>
    public class Sup : CatalogObject, IXmlFormat
    {
        /// <summary>
        /// Unescaped text of the element; remains null when the element is empty or has not been
        /// read or set.
        /// </summary>
        private string _value;

        public Sup()
        {
        }

        public Sup(ICatalogObjectBase parent): base(parent)
        {
        }

        public string Value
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

        /// <summary>
        ///Write the object content as xml.
        ///</summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            // Character data is escaped by WriteString, so a Value of "a<b" is written as a&lt;b.
            xmlWriter.WriteString(Value);
        }

        /// <summary>
        ///Read the object content from xml.
        ///</summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Attributes are read in document order; a repeated recognised name simply overwrites
            // the earlier value.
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
                    Ti  = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VIEW")
                {
                    View = xmlReader.ReadContentAsString();
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // Steps from the start tag to its first child, which is either the text or, for an
            // empty pair, the end tag.
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                // After this call the reader sits on the first node that is not text, which for
                // well-formed content is SUP's end tag.
                Value = xmlReader.ReadContentAsString();
            }
            // Leaves the reader on SUP's end tag when the content was plain text; otherwise the
            // mismatch is handed to HandleXmlFormatError.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
