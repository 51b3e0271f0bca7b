namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Role (ROLE) class
    /// </summary>
    public class Role : CatalogObject
    {
        #region Member variables

        /// <summary>
        /// Array subelement L10s (kind 0 child element).
        /// </summary>
        private IL10Collection _l10s;

        #endregion

        #region Life cycle

        /// <summary>
        /// Initializes a new instance of the Role class.
        /// </summary>
        public Role() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Role class.
        /// </summary>
        /// Sets the parent.
        /// <param name="parent">The parent.</param>
        public Role(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access with this Role as parent, so Count can be read safely when no
        /// items exist.
        /// </summary>
        public IL10Collection L10s
        {
            get
            {
                if (_l10s == null)
                {
                    // The collection is kept and reused for the lifetime of this object.
                    _l10s = new L10Collection(this);
                }

                return _l10s;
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
            // The depth is raised before this test, so L-10 children are visited only while the
            // next level is under MaxLevel.
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                // Traverse collections
                if (L10s.Count > 0)
                {
                    // Visits the L-10 items in stored order.
                    L10s.AcceptVisitor(visitor);
                }
            }
            // Restores the depth on every path, so siblings are visited at the same level.
            visitor.CurrentLevel--;
        }

        /// <summary>Writes the XML code of the element, including its subelements and attributes.</summary>
        /// <param name="xmlWriter">XmlWriter object used for writing the element's XML code.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // Write base
            base.WriteAsXml(xmlWriter);

            // Write subordinate elements
            if (L10s.Count > 0)
            {
                // Writes items in list order, so reading and writing again keeps the order of the
                // L-10 elements.
                foreach (L10 item in L10s)
                {
                    // This element writes the L-10 tag, and the item writes only what goes inside
                    // it.
                    xmlWriter.WriteStartElement("L-10", XmlFormatHelpers.NamespaceUrl);
                    item.WriteAsXml(xmlWriter);
                    // Each item is closed before the next one starts.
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
                // Matches on local names only; unknown attributes are skipped and a repeated one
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
            // Moves back to the element node before the empty check and the step into its
            // children.
            xmlReader.MoveToElement();

            // Read subelements (if any)
            if (!xmlReader.IsEmptyElement)
            {
                // Moves onto the first child node, or onto the end tag.
                xmlReader.Read();
                // Read array element "L-10"
                while ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "L-10"))
                {
                    // Parent set to this Role, then added to the collection, which makes the
                    // collection its parent.
                    L10 obj = new L10(this);
                    L10s.Add(obj);
                    // The child reads up to its own end tag.
                    obj.ReadFromXml(xmlReader);
                    // Moves to the next sibling, which the loop then tests.
                    xmlReader.Read();
                }
                // Only L-10 children are accepted before the end tag.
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
