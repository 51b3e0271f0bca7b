namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Sd (SD) class
    /// </summary>
    public class Sd : CatalogObject, ISdg_ChoiceItem
    {
        #region Life cycle

        /// <summary>
        /// Initializes a new instance of the Sd class.
        /// </summary>
        public Sd() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Sd class.
        /// </summary>
        /// Sets the parent.
        /// <param name="parent">The parent.</param>
        public Sd(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #endregion

        /// <summary>
        /// Backing field for Gid.
        /// </summary>
        private string _gid;

        /// <summary>
        /// Gets or sets the GID attribute.
        /// </summary>
        public string Gid
        {
            // Null means no GID attribute was read or set.
            get
            {
                return _gid;
            }
            set
            {
                // The value is stored as given, and null is allowed.
                _gid = (string)value;
            }
        }/// <summary>
        /// Backing field for IdClass.
        /// </summary>
        private string _idClass;

        /// <summary>
        /// Gets or sets the ID-CLASS attribute.
        /// </summary>
        public string IdClass
        {
            // Null means ID-CLASS is absent and is left out when writing.
            get
            {
                return _idClass;
            }
            set
            {
                // The value is stored as given, and null is allowed.
                _idClass = (string)value;
            }
        }/// <summary>
        /// Backing field for IdRef.
        /// </summary>
        private string _idRef;

        /// <summary>
        /// Gets or sets the ID-REF attribute.
        /// </summary>
        public string IdRef
        {
            // Null means ID-REF is absent and is left out when writing.
            get
            {
                return _idRef;
            }
            set
            {
                // The value is stored as given, and null is allowed.
                _idRef = (string)value;
            }
        }/// <summary>
        /// Backing field for Value.
        /// </summary>
        private string _value;

        /// <summary>
        /// Gets or sets the simple content of the element.
        /// </summary>
        public string Value
        {
            // Holds the element's text content, or null when there is no text.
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



            // Write attributes
            xmlWriter.WriteStartAttribute("GID");
            // GID is written with no null check, unlike ID-CLASS and ID-REF, so the attribute is
            // always present and is empty when Gid is null.
            xmlWriter.WriteString(Gid);
            xmlWriter.WriteEndAttribute(); // Gid

            // ID-CLASS is written only when set; the order GID, ID-CLASS, ID-REF is fixed here.
            if (IdClass != null)
            {
                xmlWriter.WriteStartAttribute("ID-CLASS");
                xmlWriter.WriteString(IdClass);
                xmlWriter.WriteEndAttribute(); // IdClass
            }

            // ID-REF is written only when set.
            if (IdRef != null)
            {
                xmlWriter.WriteStartAttribute("ID-REF");
                xmlWriter.WriteString(IdRef);
                xmlWriter.WriteEndAttribute(); // IdRef
            }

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
                // The shared attributes come first, then GID, ID-CLASS and ID-REF; unknown
                // attributes are skipped and a repeated one keeps the last value.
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
                else if (xmlReader.LocalName == "GID")
                {
                    // Read attribute "GID" (Gid, Cardinality.Optional) of type 'String'.
                    Gid = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID-CLASS")
                {
                    // Read attribute "ID-CLASS" (IdClass, Cardinality.Optional) of type 'String'.
                    IdClass = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID-REF")
                {
                    // Read attribute "ID-REF" (IdRef, Cardinality.Optional) of type 'String'.
                    IdRef = xmlReader.ReadContentAsString();
                }
            }
            // Returns to the element node before the empty check.
            xmlReader.MoveToElement();

            // Read subelements (if any)
            if (!xmlReader.IsEmptyElement)
            {
                // Read simple content
                xmlReader.Read();
                // Only a text node becomes Value; an empty SD element leaves Value null.
                if ((xmlReader.NodeType == XmlNodeType.Text) && !xmlReader.IsEmptyElement)
                {
                    // The reader moves past the text onto the next node, which should be the end
                    // tag.
                    Value = xmlReader.ReadContentAsString();
                }
                // Any child element or other node after the text fails here.
                if (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // Reports the node where the end tag was expected.
                    XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
                }
            }
        }
    }
}
