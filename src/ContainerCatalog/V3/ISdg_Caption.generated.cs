using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This class is is used to hold objects of the type SdgCaption.
    /// 
    /// For detailed information about this catalog entry, refer to '19_part1.pdf' in the package catalog description.
    /// </summary>
    public class SdgCaption : CatalogObject
    {
        #region FieldVariables
        /// <summary>
        /// Field variable for the value of the FIdClass property.
        /// </summary>
        /// <seealso cref="FIdClass"/>
        private string _fIdClass;
        /// <summary>
        /// Field variable for the value of the Id property.
        /// </summary>
        /// <seealso cref="Id"/>
        private string _id;
        /// <summary>
        /// Field variable for the value of the ShortName property.
        /// </summary>
        /// <seealso cref="ShortName"/>
        private ShortName _shortName;
        /// <summary>
        /// Field variable for the value of the LongName property.
        /// </summary>
        /// <seealso cref="LongName"/>
        private LongName _longName;
        /// <summary>
        /// Field variable for the value of the Desc property.
        /// </summary>
        /// <seealso cref="Desc"/>
        private Desc _desc;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="SdgCaption"/> class.
        /// </summary>
        public SdgCaption()
                : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdgCaption"/> class.
        /// </summary>
        /// <param name="parent">The parent of the object.</param>
        public SdgCaption(ICatalogObjectBase parent)
                : base(parent) { }

        /// <summary>
        /// Gets or sets the value of the FIdClass property.
        /// </summary>
        public string FIdClass
        {
            get
            {
                return _fIdClass;
            }
            set
            {
                _fIdClass = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the Id property.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the ShortName property.
        /// </summary>
        public ShortName ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                _shortName = value;
                // Assigning a value re-parents it to this caption; null leaves the slot empty.
                if (value != null) value.ParentElement = this;
            }
        }

        /// <summary>
        /// Gets or sets the value of the LongName property.
        /// </summary>
        public LongName LongName
        {
            get
            {
                return _longName;
            }
            set
            {
                _longName = value;
                if (value != null) value.ParentElement = this;
            }
        }

        /// <summary>
        /// Gets or sets the value of the Desc property.
        /// </summary>
        public Desc Desc
        {
            get
            {
                return _desc;
            }
            set
            {
                _desc = value;
                if (value != null) value.ParentElement = this;
            }
        }

        /// <summary>
        /// Instantiates a new LongName and sets it as value of the LongName property.
        /// </summary>
        /// <returns>Instantiated LongName</returns>
        public LongName AddNewLongName()
        {
            LongName = new LongName();
            return LongName;
        }

        /// <summary>
        /// Instantiates a new Desc and sets it as value of the Desc property.
        /// </summary>
        /// <returns>Instantiated Desc</returns>
        public Desc AddNewDesc()
        {
            Desc = new Desc();
            return Desc;
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            visitor.CurrentLevel++;
            // Each of the three children is checked against MaxLevel on its own, after the level
            // has been raised once for all of them.
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                if (ShortName != null)
                {
                    ShortName.AcceptVisitor(visitor);
                }
            }
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                if (LongName != null)
                {
                    LongName.AcceptVisitor(visitor);
                }
            }
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                if (Desc != null)
                {
                    Desc.AcceptVisitor(visitor);
                }
            }
            visitor.CurrentLevel--;
        }

        /// <summary>
        /// Write the data of this object as Xml to the specified writer.
        /// </summary>
        /// <param name="xmlWriter">Xml writer to be used.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            // ID attributes are written only when set, unlike GID in Sdg, which is always written.
            if (FIdClass != null)
            {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(FIdClass);
                xmlWriter.WriteEndAttribute();
            }
            if (Id != null)
            {
                xmlWriter.WriteStartAttribute("ID");
                xmlWriter.WriteString(Id);
                xmlWriter.WriteEndAttribute();
            }
            // SHORT-NAME is written only when set, as it is optional on read; AddNewSdgCaption
            // does not create one.
            if (ShortName != null)
            {
                xmlWriter.WriteStartElement("SHORT-NAME", XmlFormatHelpers.NamespaceUrl);
                ShortName.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (LongName != null)
            {
                xmlWriter.WriteStartElement("LONG-NAME", XmlFormatHelpers.NamespaceUrl);
                LongName.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (Desc != null)
            {
                xmlWriter.WriteStartElement("DESC", XmlFormatHelpers.NamespaceUrl);
                Desc.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Configures the object based on an Xml input.
        /// </summary>
        /// <param name="xmlReader">The Xml reader to be used.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "S")
                {
                    S = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SI")
                {
                    Si = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SYSCOND")
                {
                    Syscond = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "T")
                {
                    T = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "TI")
                {
                    Ti = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VIEW")
                {
                    View = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "F-ID-CLASS")
                {
                    FIdClass = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID")
                {
                    Id = xmlReader.ReadContentAsString();
                }
            }
            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();

            // Children are accepted only in the order SHORT-NAME, LONG-NAME, DESC, each at most
            // once and each optional on read; any other order ends at the end-tag check below.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SHORT-NAME")
            {
                ShortName = new ShortName();
                ShortName.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "LONG-NAME")
            {
                LongName = new LongName();
                LongName.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "DESC")
            {
                Desc = new Desc();
                Desc.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // An unexpected child or a repeated element lands here as a format error.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
