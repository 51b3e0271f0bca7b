namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// RevisionLabelP2 (P2) class
    /// </summary>
    public class RevisionLabelP2 : CatalogObject
    {
        #region Life cycle

        /// <summary>
        /// Initializes a new instance of the RevisionLabelP2 class.
        /// </summary>
        public RevisionLabelP2() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RevisionLabelP2 class.
        /// </summary>
        /// Sets the parent.
        /// <param name="parent">The parent.</param>
        public RevisionLabelP2(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #endregion

        /// <summary>
        /// Backing field for Value.
        /// </summary>
        private string _value;

        /// <summary>
        /// Gets or sets the simple content of the element.
        /// </summary>
        public string Value
        {
            // Returns null when no text was read or set.
            get
            {
                return _value;
            }
            set
            {
                // The value is stored as given, and null is allowed.
                _value = (string)value;
            }
        }

        /// <summary>Writes the XML code of the element, including its subelements and attributes.</summary>
        /// <param name="xmlWriter">XmlWriter object used for writing the element's XML code.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // Write base
            base.WriteAsXml(xmlWriter);

            // Write simple content element
            xmlWriter.WriteString(Value);
        }

        /// <summary>
        /// Reads the element contents from XML code.
        /// </summary>
        /// <param name="xmlReader">XmlReader instance used for reading the element's content from XML.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Read attributes
            while (xmlReader.MoveToNextAttribute())
            {
                // Matches on local names only; unknown attributes are ignored and a repeated one
                // keeps the last value.
                if (xmlReader.LocalName == "S")
                {
                    // Read attribute "S" (S, Cardinality.Optional) of type 'String'.
                    S = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SI")
                {
                    // Read attribute "SI" (Si, Cardinality.Optional) of type 'String'.
                    Si = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SYSCOND")
                {
                    // Read attribute "SYSCOND" (Syscond, Cardinality.Optional) of type 'String'.
                    Syscond = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "T")
                {
                    // Read attribute "T" (T, Cardinality.Optional) of type 'String'.
                    T = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "TI")
                {
                    // Read attribute "TI" (Ti, Cardinality.Optional) of type 'String'.
                    Ti = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VIEW")
                {
                    // Read attribute "VIEW" (View, Cardinality.Optional) of type 'String'.
                    View = xmlReader.ReadContentAsString();
                }
            }
            // Returns to the element node so that IsEmptyElement reports on the element itself.
            xmlReader.MoveToElement();

            // Read subelements (if any)
            if (!xmlReader.IsEmptyElement)
            {
                // Read simple content
                xmlReader.Read();
                // Only a text node becomes Value; an empty element or an element with no text
                // leaves it null.
                if ((xmlReader.NodeType == XmlNodeType.Text) && !xmlReader.IsEmptyElement)
                {
                    // The reader moves past the text onto the next node, which should be the end
                    // tag.
                    Value = xmlReader.ReadContentAsString();
                }
                // Any other node after the text, such as a child element, fails this check.
                if (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // Reports the position where the end tag was expected.
                    XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
                }
            }
        }
    }
}
