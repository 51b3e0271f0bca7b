namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Roles (ROLES) class
    /// </summary>
    public class Roles : CatalogObject
    {
        #region Member variables

        /// <summary>
        /// Kind 1 subelement (array item) RoleCollection (kind 1 child element).
        /// </summary>
        private IRoleCollection _roleCollection;

        #endregion

        #region Life cycle

        /// <summary>
        /// Initializes a new instance of the Roles class.
        /// </summary>
        public Roles() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Roles class.
        /// </summary>
        /// Sets the parent.
        /// <param name="parent">The parent.</param>
        public Roles(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #endregion

        /// <summary>
        /// Backing field for FChildType.
        /// </summary>
        private string _fChildType;

        /// <summary>
        /// Gets or sets the F-CHILD-TYPE attribute.
        /// </summary>
        public string FChildType
        {
            // Null means the F-CHILD-TYPE attribute is absent.
            get
            {
                return _fChildType;
            }
            set
            {
                // Null here means WriteAsXml leaves the attribute out.
                _fChildType = value;
            }
        }

        #region Properties

        /// <summary>
        /// Created on first access with this Roles element as parent.
        /// </summary>
        public IRoleCollection RoleCollection
        {
            get
            {
                if (_roleCollection == null)
                {
                    _roleCollection = new RoleCollection(this);
                }

                return _roleCollection;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts the visitor for this element.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // Visit visitor
            visitor.Visit(this);

            // Traverse all child objects if requested
            visitor.CurrentLevel++;
            // Children are walked only while the raised depth stays under MaxLevel.
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                if (this.RoleCollection.Count > 0)
                {
                    this.RoleCollection.AcceptVisitor(visitor);
                }
            }
            // Restores the depth on every path.
            visitor.CurrentLevel--;
        }

        /// <summary>Writes the XML code of the element, including its subelements and attributes.</summary>
        /// <param name="xmlWriter">XmlWriter object used for writing the element's XML code.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // Write base
            base.WriteAsXml(xmlWriter);



            // Write attributes
            if (FChildType != null)
            {
                // Written after base.WriteAsXml and before any ROLE element, because attributes
                // have to come before child content.
                xmlWriter.WriteStartAttribute("F-CHILD-TYPE");
                xmlWriter.WriteString(FChildType);
                xmlWriter.WriteEndAttribute(); // FChildType
            }

            // Write subordinate elements
            if (this.RoleCollection.Count > 0)
            {
                // Roles are written in list order, each one wrapped in its own ROLE tag.
                foreach (Role item in this.RoleCollection)
                {
                    xmlWriter.WriteStartElement("ROLE", XmlFormatHelpers.NamespaceUrl);
                    item.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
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
                // The shared attributes are matched first, then F-CHILD-TYPE; unknown attributes
                // are ignored.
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
                else if (xmlReader.LocalName == "F-CHILD-TYPE")
                {
                    // Read attribute "F-CHILD-TYPE" (FChildType, Cardinality.Optional) of type 'String'.
                    FChildType = xmlReader.ReadContentAsString();
                }
            }
            // Returns to the element node before checking whether it has children.
            xmlReader.MoveToElement();

            // Read subelements (if any)
            if (!xmlReader.IsEmptyElement)
            {
                // Moves onto the first child node, or onto the end tag.
                xmlReader.Read();
                // Read array element "ROLE"
                while ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "ROLE"))
                {
                    // Parent set to this Roles element, then changed to the collection when the
                    // Role is added.
                    Role obj = new Role(this);
                    this.RoleCollection.Add(obj);
                    obj.ReadFromXml(xmlReader);
                    // Moves past the ROLE element onto the node that follows it.
                    xmlReader.Read();
                }
                // Only ROLE children are accepted before the end tag.
                if (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // Reports the node where the end tag was expected.
                    XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
                }
            }
        }

        #endregion
    }
}
