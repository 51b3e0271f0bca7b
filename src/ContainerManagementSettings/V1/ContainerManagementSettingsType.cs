namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1
{
    using System.Xml;
    using Foundation;
    using System.Collections.Generic;

    /// <summary xml:lang="en">
    /// Represents all settings that are part of the SystemDesk container source against which SystemDesk is executed.
    /// And which can be read/written to a CMSettings.xml file in the container source directory.
    /// Please refer to the API-UG chapter of SystemDesk for details about how to configure the CMSettings.xml.
    /// </summary>
    public class ContainerManagementSettingsType : ContainerManagementSettingsObject, IContainerManagementSettingsRootElement
    {
        private AllTools _allTools;
        private IToolSettingsCollection _toolSettings;
        /// <summary xml:lang="en">
        /// Gets or sets setting options for the classic experiment workflow. 
        /// </summary>
        public AllTools AllTools
        {
            get { return _allTools; }
            set
            {
                // The setter re-parents the assigned object, so one AllTools should not be shared
                // between two settings roots.
                _allTools = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }
        /// <summary xml:lang="en">
        /// Returns a collection of tool settings.
        /// </summary>
        public IToolSettingsCollection ToolSettings
        {
            get
            {
                // Created on first access, so ToolSettings is never null and its Count can be
                // tested directly.
                if (_toolSettings == null)
                {
                    _toolSettings = new ToolSettingsCollection(this);
                }
                return _toolSettings;
            }
        }

        /// <summary xml:lang="en">
        /// Creates a new ContainerManagementSettingsType object.
        /// </summary>
        public ContainerManagementSettingsType()
        {
        }

        /// <summary xml:lang="en">
        /// Creates a new ContainerManagementSettingsType object.
        /// </summary>
        public ContainerManagementSettingsType(IContainerManagementSettingsObjectBase parent) :
            base(parent)
        {
        }

        /// <summary xml:lang="en">
        /// Creates the allTools property.
        /// </summary>
        public AllTools AddNewAllTools()
        {
            AllTools = new AllTools();
            return this.AllTools;
        }

        #region IContainerManagementSettingsObjectBase Members
        /// <summary xml:lang="en">
        /// Applies the Visitor design pattern to all elements.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            visitor.CurrentLevel++;
            // This uses < rather than the <= of the collections, so children here are skipped one
            // level earlier.
            if (visitor.CurrentLevel < visitor.MaxLevel && AllTools != null) { AllTools.AcceptVisitor(visitor); }
            if (visitor.CurrentLevel < visitor.MaxLevel && ToolSettings.Count > 0) { ToolSettings.AcceptVisitor(visitor); }
            visitor.CurrentLevel--;
        }
        #endregion

        #region IXmlFormat Members
        /// <summary xml:lang="en">
        /// Writes an XML format of a ContainerManagementSettingsType object.
        /// </summary>
        /// <param name="xmlWriter">XmlWriter to write XML format to.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            if (this.AllTools != null)
            {
                xmlWriter.WriteStartElement("AllTools", XmlFormatHelpers.NamespaceUrl);
                this.AllTools.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            // The cast below throws if an item in the collection is not a ToolSettings.
            if (this.ToolSettings.Count > 0)
            {
                System.Collections.IEnumerator enumerator = this.ToolSettings.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ToolSettings item = (ToolSettings)enumerator.Current;
                    xmlWriter.WriteStartElement("ToolSettings", XmlFormatHelpers.NamespaceUrl);
                    item.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        /// <summary xml:lang="en">
        /// Reads an XML format of a ContainerManagementSettingsType object.
        /// </summary>
        /// <param name="xmlReader">XmlReader to read XML format from.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {

            if (xmlReader.IsEmptyElement) { return; }
            // Child order is fixed: at most one AllTools, then any number of ToolSettings;
            // elements in another order fail the end check below.
            xmlReader.Read();

            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "AllTools")
            {
                // A fresh AllTools replaces any previous one and gets this object as its parent.
                this.AllTools = new AllTools();
                this.AllTools.ReadFromXml(xmlReader);
                // Each child's ReadFromXml leaves the reader on that child's end tag, so one Read
                // moves on to the next sibling.
                xmlReader.Read();
            }

            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "ToolSettings")
            {
                var tempToolSettings = new ToolSettings(this);
                // Added before reading so the item already has its parent while its content is
                // read.
                this.ToolSettings.Add(tempToolSettings);
                tempToolSettings.ReadFromXml(xmlReader);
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
