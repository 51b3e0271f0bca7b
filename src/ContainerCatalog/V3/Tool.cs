namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class Tool : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject
    {
        /// <summary>
        /// Initializes a new instance of the Tool class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public Tool()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the Tool class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public Tool(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #region Properties

        /// <summary>
        /// The tool name is held as element text rather than as an attribute.
        /// </summary>
        private string _value;

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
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

        #endregion

        #region XML Serialization/Deserialization

        /// <summary>
        /// Writes the current catalog object to the XML writer.
        /// </summary>
        /// <param name="xmlWriter">The XML writer.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogXmlSerializationException">
        /// The current object is not valid. For example, a mandatory property is not set.
        /// </exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            // The text is written after the base attributes, since nothing may follow once content
            // has started.
            xmlWriter.WriteString(this.Value);
        }


        /// <summary>
        /// Initializes the current empty catalog object from the given XML reader. An exception is thrown, if the 
        /// current object is not empty.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogXmlDeserializationException">
        /// The current object is not valid. For example, required XML attributes are missing.
        /// </exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "S")
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SI")
                {
                    this.Si = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SYSCOND")
                {
                    this.Syscond = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "T")
                {
                    this.T = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "TI")
                {
                    this.Ti = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VIEW")
                {
                    this.View = xmlReader.ReadContentAsString();
                }
            }

            xmlReader.MoveToElement();

            // A self-closing element leaves Value as it was.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // This steps past the start tag to the text or to the end tag.
            xmlReader.Read();

            // With no text inside the element, Value is left unchanged.
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                this.Value = xmlReader.ReadContentAsString();
            }

            // Anything other than the end tag after the text, such as a child element, is a format
            // error.
            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
