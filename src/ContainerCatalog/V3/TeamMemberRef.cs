/*
 * Maps a catalog element with four optional string attributes and a text value to and from XML.
 * WriteAsXml calls the base writer, emits each attribute that is not null, and then writes Value
 * as the element's text. ReadFromXml expects the reader on the element's start tag. It takes the
 * attributes, then reads at most one text node, and stops on the matching end tag so that the
 * calling parent can advance past it.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class TeamMemberRef : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject
    {
        /// <summary>
        /// Initializes a new instance of the TeamMemberRef class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberRef()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the TeamMemberRef class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberRef(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #region Properties

        /// <summary>
        /// The setters below do no checks, so null means the attribute is absent and any string,
        /// empty included, is accepted.
        /// </summary>
        private string _fIdClass;

        private string _hynames;

        private string _hytime;

        private string _idRef;

        private string _value;

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public string FIdClass
        {
            // ReadFromXml assigns F-ID-CLASS here directly, and WriteAsXml omits that attribute
            // while this stays null.
            get
            {
                return _fIdClass;
            }
            set
            {
                _fIdClass = value;
            }
        }

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public string Hynames
        {
            get
            {
                return _hynames;
            }
            set
            {
                _hynames = value;
            }
        }

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public string Hytime
        {
            get
            {
                return _hytime;
            }
            set
            {
                _hytime = value;
            }
        }

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public string IdRef
        {
            get
            {
                return _idRef;
            }
            set
            {
                _idRef = value;
            }
        }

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
            // Each attribute must be written before the Value text further down, because an
            // XmlWriter closes the start tag once content is written; any new attribute belongs
            // above that line.
            if (this.FIdClass != null)
            {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(this.FIdClass);
                xmlWriter.WriteEndAttribute();
            }
            if (this.Hynames != null)
            {
                xmlWriter.WriteStartAttribute("HYNAMES");
                xmlWriter.WriteString(this.Hynames);
                xmlWriter.WriteEndAttribute();
            }
            if (this.Hytime != null)
            {
                xmlWriter.WriteStartAttribute("HYTIME");
                xmlWriter.WriteString(this.Hytime);
                xmlWriter.WriteEndAttribute();
            }
            if (this.IdRef != null)
            {
                xmlWriter.WriteStartAttribute("ID-REF");
                xmlWriter.WriteString(this.IdRef);
                xmlWriter.WriteEndAttribute();
            }

            // Value goes out as the element's text content, and the writer escapes characters such
            // as & and <.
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
            // Attributes are matched by local name, case-sensitively and without regard to prefix.
            // The first six names go to properties inherited from the base catalog object. Any
            // other attribute is skipped without notice.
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
                else if (xmlReader.LocalName == "F-ID-CLASS")
                {
                    this.FIdClass = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "HYNAMES")
                {
                    this.Hynames = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "HYTIME")
                {
                    this.Hytime = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID-REF")
                {
                    this.IdRef = xmlReader.ReadContentAsString();
                }
            }

            // The attribute loop leaves the reader on the last attribute, so it returns to the
            // element before IsEmptyElement and Read are used.
            xmlReader.MoveToElement();

            // For a self-closing tag such as <TEAM-MEMBER-REF ID-REF="a"/>, the method returns
            // with the reader still on that element and Value unchanged. The caller's next Read
            // then moves past it.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Moves from the start tag to its first child node.
            xmlReader.Read();

            // Only a first child of type Text fills Value. ReadContentAsString joins the adjacent
            // text nodes and advances past them, so for <X>abc</X> Value becomes "abc" and the
            // reader stops on </X>. A CDATA section or comment as the first child is not read here
            // and reaches the check below.
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                this.Value = xmlReader.ReadContentAsString();
            }

            // On success the reader is left on this element's end tag, which is the position the
            // parent's loop expects before it calls Read.
            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
