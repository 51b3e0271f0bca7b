namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

    /// <summary>
    /// Scalar data. Can occur nested only.
    /// </summary>
    public class Sd : ContainerSetObject
    {
        private string _gid;

        private string _value;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Sd" /> class.
        /// </summary>
        public Sd() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Sd" /> class.
        /// </summary>
        /// <param name="parent">Parent of the <see cref="Sd" />.</param>
        public Sd(IContainerSetObjectBase parent) : base(parent)
        {         
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the GID.
        /// </summary>
        public string Gid
        {
            get { return this._gid; }
            set { this._gid = value; }
        }

        /// <summary>
        /// Gets or sets the scalar data. 
        /// </summary>
        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs the details of writing this element's attributes and content to an XML file.
        /// </summary>
        /// <param name="xmlWriter">The XML writer in use.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            if (Gid != null)
            {
                xmlWriter.WriteStartAttribute("GID");
                xmlWriter.WriteString(Gid);
                xmlWriter.WriteEndAttribute();
            }

            // Always writes the text content, even when no GID attribute is written.
            xmlWriter.WriteString(Value);
        }

        /// <summary>
        /// Performs the details of reading this element's attributes and content from an XML file.
        /// </summary>
        /// <param name="xmlReader">The XML reader in use.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                // The attribute name is the uppercase "GID", matching WriteAsXml.
                if (xmlReader.LocalName == "GID")
                {
                    this.Gid = xmlReader.ReadContentAsString();
                }
            }

            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            xmlReader.Read();
            // After ReadContentAsString the reader rests on the end tag, which the check below
            // expects. A comment or other node before the text leaves Value unset and fails that
            // check.
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                this.Value = xmlReader.ReadContentAsString();
            }

            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
