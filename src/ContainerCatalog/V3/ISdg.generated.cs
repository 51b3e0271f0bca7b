using System.Xml;
using System.Collections;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This class is is used to hold objects of the type Sdg.
    /// 
    /// For detailed information about this catalog entry, refer to '19_part1.pdf' in the package catalog description.
    /// </summary>
    public class Sdg : CatalogObject, ISdg_ChoiceItem
    {
        #region FieldVariables
        /// <summary>
        /// Field variable for the value of the Gid property.
        /// </summary>
        /// <seealso cref="Gid"/>
        private string _gid;
        /// <summary>
        /// Field variable for the value of the SdgCaption property.
        /// </summary>
        /// <seealso cref="SdgCaption"/>
        private SdgCaption _sdgCaption;
        /// <summary>
        /// Field variable for the value of the ChoiceItems property.
        /// </summary>
        /// <seealso cref="ChoiceItems"/>
        private ISdg_ChoiceItemsCollection _choiceItems;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="Sdg"/> class.
        /// </summary>
        public Sdg()
                : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Sdg"/> class.
        /// </summary>
        /// <param name="parent">The parent of the object.</param>
        public Sdg(ICatalogObjectBase parent)
                : base(parent) { }

        /// <summary>
        /// Gets or sets the value of the Gid property.
        /// </summary>
        public string Gid
        {
            get
            {
                return _gid;
            }
            set
            {
                _gid = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the SdgCaption property.
        /// </summary>
        public SdgCaption SdgCaption
        {
            get
            {
                return _sdgCaption;
            }
            set
            {
                _sdgCaption = value;
                // Assigning a caption also makes this group its parent, so a caption moved from
                // another group is re-parented here; null clears the slot without touching any
                // parent.
                if (value != null) value.ParentElement = this;
            }
        }

        /// <summary>
        /// Gets the value of the ChoiceItems property.
        /// </summary>
        public ISdg_ChoiceItemsCollection ChoiceItems
        {
            get
            {
                // Created on first access, so reading ChoiceItems never returns null and an empty
                // group costs no collection until it is asked for.
                if (_choiceItems == null)
                {
                    _choiceItems = new Sdg_ChoiceItemsCollection(this);
                }
                return _choiceItems;
            }
        }

        /// <summary>
        /// Instantiates a new SdgCaption and sets it as value of the SdgCaption property.
        /// </summary>
        /// <returns>Instantiated SdgCaption</returns>
        public SdgCaption AddNewSdgCaption()
        {
            SdgCaption = new SdgCaption();
            return SdgCaption;
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            // The level is raised before the children are visited and lowered at the end, so every
            // child sees one level deeper than this group; each child is checked separately
            // against MaxLevel.
            visitor.CurrentLevel++;
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                if (SdgCaption != null)
                {
                    SdgCaption.AcceptVisitor(visitor);
                }
            }
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                // Count is checked first so an empty collection is not handed to the visitor at
                // all.
                if (ChoiceItems.Count > 0)
                {
                    ChoiceItems.AcceptVisitor(visitor);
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
            // GID is always written, even when Gid is null, whereas the caption and the items are
            // written only when present.
            xmlWriter.WriteStartAttribute("GID");
            xmlWriter.WriteString(this.Gid);
            xmlWriter.WriteEndAttribute();
            if (SdgCaption != null)
            {
                // The caption is written before any item, matching the order in which ReadFromXml
                // expects SDG-CAPTION as the first child.
                xmlWriter.WriteStartElement("SDG-CAPTION", XmlFormatHelpers.NamespaceUrl);
                SdgCaption.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (ChoiceItems.Count > 0)
            {
                IEnumerator enumerator = ChoiceItems.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Items are written in collection order with their element name picked from
                    // the runtime type; an item that is neither Sd nor Sdg is skipped without
                    // output.
                    if (enumerator.Current is Sd)
                    {
                        Sd sd = (Sd)enumerator.Current;
                        xmlWriter.WriteStartElement("SD", XmlFormatHelpers.NamespaceUrl);
                        sd.WriteAsXml(xmlWriter);
                        xmlWriter.WriteEndElement();
                    }
                    else
                    {
                        if (enumerator.Current is Sdg)
                        {
                            Sdg sdg = (Sdg)enumerator.Current;
                            xmlWriter.WriteStartElement("SDG", XmlFormatHelpers.NamespaceUrl);
                            sdg.WriteAsXml(xmlWriter);
                            xmlWriter.WriteEndElement();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Configures the object based on an Xml input.
        /// </summary>
        /// <param name="xmlReader">The Xml reader to be used.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Attributes with other names are passed over without error, so unknown attributes are
            // dropped on read.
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
                else if (xmlReader.LocalName == "GID")
                {
                    Gid = xmlReader.ReadContentAsString();
                }
            }
            // Returns the reader from the last attribute to the element node so that
            // IsEmptyElement and Read act on the element itself.
            xmlReader.MoveToElement();

            // A self-closing element has no children and no end tag, so reading stops here with
            // only the attributes set.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();

            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SDG-CAPTION")
            {
                SdgCaption = new SdgCaption();
                SdgCaption.ReadFromXml(xmlReader);
                // Each child read leaves the reader on that child's end node; Read moves to the
                // next sibling.
                xmlReader.Read();
            }
            // SD and SDG children may be mixed in any order; the loop stops at the first node that
            // is neither, which must then be this element's end tag.
            while (true)
            {
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SD")
                {
                    Sd sd = new Sd(this);
                    // The item is added before its content is read, so it already sits in the tree
                    // when its own ReadFromXml runs.
                    ChoiceItems.Add(sd);
                    sd.ReadFromXml(xmlReader);
                    xmlReader.Read();
                }
                else
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SDG")
                    {
                        Sdg sdg = new Sdg(this);
                        ChoiceItems.Add(sdg);
                        sdg.ReadFromXml(xmlReader);
                        xmlReader.Read();
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Anything left other than the end tag, such as a second caption or an unknown child,
            // is reported as a format error.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
