/*
 * Holds the text of a SUBTITLE element, which Std creates during ReadFromXml and in AddNewSubtitle
 * and writes inside its own SUBTITLE start tag. WriteAsXml emits Value as character data.
 * ReadFromXml collects the inherited attributes, takes the single text run as Value and requires
 * the end tag next.
 */
#region Using Directives

using System.Xml;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    ///Corresponds to XML schema complex type "SUBTITLE".
    ///</summary>
    public class Subtitle : CatalogObject, IXmlFormat
    {
        /// <summary>
        /// Text of the element; null until set or parsed, and still null after reading an element
        /// that has no text.
        /// </summary>
        private string _value;

        public Subtitle()
        {
        }

        public Subtitle(ICatalogObjectBase parent): base(parent)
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
            // Written as escaped text directly after the base output, inside the start tag that
            // Std opened.
            xmlWriter.WriteString(Value);
        }

        /// <summary>
        ///Read the object content from xml.
        ///</summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Walks every attribute of the start tag and keeps only the inherited ones; unknown
            // attributes are passed over without error.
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
            // A self-closing SUBTITLE returns with the reader still on the element, which matches
            // what Std's following Read expects.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                // Reads all adjacent text and moves to the next markup node. Example: SUBTITLE
                // containing Intro sets Value to "Intro" and leaves the reader on the end tag.
                Value = xmlReader.ReadContentAsString();
            }
            // Anything other than the end tag at this point, such as a child element, goes to
            // HandleXmlFormatError with a message.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
