/*
 * Holds the text of a SUB element together with the attributes shared by catalog objects.
 * WriteAsXml writes Value as text inside a start tag that the caller has already opened.
 * ReadFromXml does the reverse: it takes the text run as Value and then requires the element's end
 * tag.
 */
#region Using Directives

using System.Xml;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    ///Corresponds to XML schema complex type "SUB".
    ///</summary>
    public class Sub : CatalogObject, IXmlFormat
    {
        /// <summary>
        /// Plain text content. It stays null until set or read, and it is left null for both the
        /// self-closing and the empty-pair form of the element.
        /// </summary>
        private string _value;

        public Sub()
        {
        }

        public Sub(ICatalogObjectBase parent): base(parent)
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
            // WriteString escapes markup characters such as < and &, so Value holds the unescaped
            // text.
            xmlWriter.WriteString(Value);
        }

        /// <summary>
        ///Read the object content from xml.
        ///</summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Only the inherited attributes are recognised here; any other attribute is skipped.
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
            // Moves to the first child node; for an element written as an empty pair this is
            // already the end tag.
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                // ReadContentAsString joins the text and stops at the next markup node, normally
                // the end tag. Example: SUB containing 2 gives Value "2" with the reader on SUB's
                // end tag.
                Value = xmlReader.ReadContentAsString();
            }
            // A nested element inside SUB stops the text read and is reported here. On success the
            // reader is left on SUB's end tag, where the caller's Read continues.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
