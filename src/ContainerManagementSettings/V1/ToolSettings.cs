namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1
{
    using System.Xml;
    using Foundation;

    /// <summary xml:lang="en">
    /// Represents allowed settings for taskbarextensions
    /// </summary>
    public class ToolSettings : ContainerManagementSettingsObject
    {
        private string _toolName;
        /// <summary xml:lang="en">
        /// The name of the tool as defined in a taskbarextension.xml that is contained in the container source.
        /// </summary>
        public string ToolName
        {
            get { return _toolName; }
            set { _toolName = value; }
        }

        private string _installPath;
        /// <summary xml:lang="en">
        /// Installpath of the container source container.
        /// </summary>
        public string InstallPath
        {
            get { return _installPath; }
            set { _installPath = value; }
        }

        private string _ctwPath;
        /// <summary xml:lang="en">
        /// Path to the container catalog file
        /// </summary>
        public string CtwPath
        {
            get { return _ctwPath; }
            set { _ctwPath = value; }
        }

        /// <summary xml:lang="en">
        /// Creates a new ToolSettings object.
        /// </summary>
        public ToolSettings()
        {
        }

        /// <summary xml:lang="en">
        /// Creates a new ToolSettings object.
        /// </summary>
        public ToolSettings(IContainerManagementSettingsObjectBase parent) :
            base(parent)
        {
        }

        #region IXmlFormat Members

        /// <summary xml:lang="en">
        /// Writes an XML format of a ToolSettings object.
        /// </summary>
        /// <param name="xmlWriter">XmlWriter to write XML format to.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            if (_toolName != null)
            {
                xmlWriter.WriteStartElement("ToolName", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(ToolName);
                xmlWriter.WriteEndElement();
            }
            if (_installPath != null)
            {
                xmlWriter.WriteStartElement("InstallPath", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(InstallPath);
                xmlWriter.WriteEndElement();
            }
            if (_ctwPath != null)
            {
                xmlWriter.WriteStartElement("CtwPath", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(CtwPath);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary xml:lang="en">
        /// Reads an XML format of a ToolSettings object.
        /// </summary>
        /// <param name="xmlReader">XmlReader to read XML format from.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // The three children are optional but must appear in the order ToolName, InstallPath,
            // CtwPath; an element out of order reaches the end-element check and is reported as an
            // error.
            if (xmlReader.IsEmptyElement) { return; }

            xmlReader.Read();
            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "ToolName"))
            {
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    // An empty text between open and close tags reads as an empty string, not
                    // null.
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }
                    ToolName = xmlReader.ReadContentAsString();
                }
                // Steps past the child's end tag, or past a self-closing child, onto the next
                // sibling.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "InstallPath"))
            {
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }
                    InstallPath = xmlReader.ReadContentAsString();
                }
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "CtwPath"))
            {
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }
                    CtwPath = xmlReader.ReadContentAsString();
                }
                xmlReader.Read();
            }

            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
