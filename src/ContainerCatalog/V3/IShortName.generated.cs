using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This class is is used to hold objects of the type ShortName.
    /// 
    /// </summary>
    public class ShortName : CatalogObject
    {
        #region FieldVariables
        /// <summary>
        /// Field variable for the value of the Value property.
        /// </summary>
        /// <seealso cref="Value"/>
        private string _value;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="ShortName"/> class.
        /// </summary>
        public ShortName()
                : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortName"/> class.
        /// </summary>
        /// <param name="parent">The parent of the object.</param>
        public ShortName(ICatalogObjectBase parent)
                : base(parent) { }

        /// <summary>
        /// Gets or sets the value of the Value property.
        /// </summary>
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
        /// Write the data of this object as Xml to the specified writer.
        /// </summary>
        /// <param name="xmlWriter">Xml writer to be used.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            // A null Value writes no text, so the element comes out empty and is read back with
            // Value left null.
            xmlWriter.WriteString(this.Value);
        }

        /// <summary>
        /// Configures the object based on an Xml input.
        /// </summary>
        /// <param name="xmlReader">The Xml reader to be used.</param>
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
            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();

            // Only a text node is taken as the value; a comment or CDATA node at this point ends
            // in the end-tag check below.
            if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                // ReadContentAsString advances past the text, so the reader stands on the end tag
                // for the check below.
                Value = xmlReader.ReadContentAsString();
            }
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
