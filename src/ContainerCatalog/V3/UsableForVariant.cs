namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class UsableForVariant : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject
    {
        /// <summary>
        /// Initializes a new instance of the UsableForVariant class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public UsableForVariant()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the UsableForVariant class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public UsableForVariant(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #region Properties

        private string _name;

        /// <summary>
        /// Created on first read by the Vs getter, with this object as its parent.
        /// </summary>
        private IVCollection _vs;

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public IVCollection Vs
        {
            get
            {
                if (_vs == null)
                {
                    _vs = new VCollection(this);
                }
                return _vs;
            }
        }

        #endregion

        #region Visitor support

        /// <summary>
        /// Accepts a implementation of the IVisitor interface.
        /// </summary>
        /// <param name="visitor">Visitor implementation.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
        {
            visitor.Visit(this);

            // The level goes up for the child V items and back down afterwards, so siblings share
            // a depth.
            visitor.CurrentLevel++;
            // Children are visited only while below MaxLevel and when there is at least one V.
            if (visitor.CurrentLevel < visitor.MaxLevel && this.Vs.Count > 0)
            {
                this.Vs.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel--;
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
            // NAME must be written before the V child elements, since attributes cannot follow
            // child content.
            if (this.Name != null)
            {
                xmlWriter.WriteStartAttribute("NAME");
                xmlWriter.WriteString(this.Name);
                xmlWriter.WriteEndAttribute();
            }
            // With no V items, only the attributes are written.
            if (this.Vs.Count > 0)
            {
                System.Collections.IEnumerator enumerator = this.Vs.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    V v = (V) enumerator.Current;
                    // Each V is written as its own element in the catalog namespace.
                    xmlWriter.WriteStartElement("V", XmlFormatHelpers.NamespaceUrl);
                    v.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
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
                else if (xmlReader.LocalName == "NAME")
                {
                    this.Name = xmlReader.ReadContentAsString();
                }
            }

            xmlReader.MoveToElement();

            // A self-closing element has no V children and no end tag to check.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            xmlReader.Read();

            // V elements are read in order until another node turns up.
            while (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "V")
            {
                V v = new V(this);
                // The V is added before it is read, so it already has its parent while its own
                // reading runs.
                this.Vs.Add(v);
                v.ReadFromXml(xmlReader);
                // This moves past the V's end tag to the next sibling or to this element's end
                // tag.
                xmlReader.Read();
            }

            // Any child element other than V is reported as a format error here.
            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
