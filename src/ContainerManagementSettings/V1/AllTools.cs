namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1
{
    using System.Xml;
    using Foundation;

    /// <summary xml:lang="en">
    /// This procedural element specifies setting options for using the classic experiment workflow.
    /// </summary>
    public class AllTools : ContainerManagementSettingsObject
    {
        private string _ctwPath;
        /// <summary xml:lang="en">
        /// ctwpath
        /// </summary>
        public string CtwPath
        {
            get { return _ctwPath; }
            set { _ctwPath = value; }
        }

        /// <summary xml:lang="en">
        /// Creates a new AllTools object.
        /// </summary>
        public AllTools()
        {
        }

        /// <summary xml:lang="en">
        /// Creates a new AllTools object.
        /// </summary>
        public AllTools(IContainerManagementSettingsObjectBase parent) :
            base(parent)
        {
        }

        #region IXmlFormat Members

        /// <summary xml:lang="en">
        /// Writes an XML format of an AllTools object.
        /// </summary>
        /// <param name="xmlWriter">XmlWriter to write XML format to.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // A null path writes no element, while an empty string writes an empty CtwPath
            // element.
            if (_ctwPath != null)
            {
                xmlWriter.WriteStartElement("CtwPath", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(CtwPath);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary xml:lang="en">
        /// Reads an XML format of an AllTools object.
        /// </summary>
        /// <param name="xmlReader">XmlReader to read XML format from.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // A self-closing AllTools element leaves CtwPath unset.
            if (xmlReader.IsEmptyElement) { return; }

            xmlReader.Read();
            // CtwPath is optional; when absent the reader must already be on the AllTools end tag.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "CtwPath")
            {
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    // An empty CtwPath element written as open and close tags is accepted and
                    // reads as an empty string.
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }
                    CtwPath = xmlReader.ReadContentAsString();
                }
                // Steps past the CtwPath end tag, or past the self-closing element, onto the next
                // node.
                xmlReader.Read();
            }

            // The reader must end on the AllTools end tag, since the caller reads on from there.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
