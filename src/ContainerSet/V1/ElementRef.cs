namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

    /// <summary>
    /// The Element Reference just can be the Uuid attribute.
    /// </summary>
    public class ElementRef : ContainerSetObject
    {
        private string _uuid;

        private string _path;


        private string _tool;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementRef" /> class.
        /// </summary>
        public ElementRef() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementRef" /> class.
        /// </summary>
        /// <param name="parent">Parent of the <see cref="ElementRef" />.</param>
        public ElementRef(IContainerSetObjectBase parent) : base(parent)
        {         
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Uuid.
        /// </summary>
        public string Uuid
        {
            get { return this._uuid; }
            set { this._uuid = value; }
        }

        /// <summary>
        /// Gets or sets the Path.
        /// </summary>
        public string Path
        {
            get { return this._path; }
            set { this._path = value; }
        }

        /// <summary>
        /// Gets or sets the Tool.
        /// </summary>
        public string Tool
        {
            get { return this._tool; }
            set { this._tool = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs the details of writing this element's attributes to an XML file.
        /// </summary>
        /// <param name="xmlWriter">The XML writer in use.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // A null Uuid produces no attribute at all, not an empty one. Attributes must be
            // written before the child elements below.
            if (Uuid != null)
            {
                xmlWriter.WriteStartAttribute("Uuid");
                xmlWriter.WriteString(Uuid);
                xmlWriter.WriteEndAttribute();
            }

            // Path must be written before Tool, because ReadFromXml accepts them only in that
            // order.
            if (this._path != null)
            {
                xmlWriter.WriteStartElement("Path", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(this.Path);
                xmlWriter.WriteEndElement();
            }

            if (this._tool != null)
            {
                xmlWriter.WriteStartElement("Tool", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(this.Tool);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Performs the details of reading this element's attributes from an XML file.
        /// </summary>
        /// <param name="xmlReader">The XML reader in use.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Unknown attributes are skipped, and only Uuid is taken.
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "Uuid")
                {
                    this.Uuid = xmlReader.ReadContentAsString();
                }
            }

            // Moves back from the attributes to the element so that IsEmptyElement and Read act on
            // the element itself.
            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Moves to the first child, or to the end tag when the element has no children.
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Path")
            {
                // we found the optional element "Path"
                // we expect a text node
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    // An EndElement here means an empty "<Path></Path>". ReadContentAsString then
                    // returns an empty string and does not advance.
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }

                    this.Path = xmlReader.ReadContentAsString();
                }

                // Steps past the Path end tag, or past the self-closing Path, so the reader is
                // positioned on the next sibling.
                xmlReader.Read();
            }

            // Tool is checked only after Path. A Tool placed before Path leaves Path unread, and
            // the end-tag check below then reports a format error.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Tool")
            {
                // we found the optional element "Tool"
                // we expect a text node
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }

                    this.Tool = xmlReader.ReadContentAsString();
                }

                xmlReader.Read();
            }

            // Leaves the reader on this element's end tag; the caller's Read moves past it.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
