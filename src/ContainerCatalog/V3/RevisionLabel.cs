namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// RevisionLabel (REVISION-LABEL) class
    /// </summary>
    public class RevisionLabel : CatalogObject
    {
        #region Member variables

        /// <summary>
        /// Array subelement L10s (kind 0 child element).
        /// </summary>
        private IL10Collection _l10s;

        #endregion

        #region Life cycle

        /// <summary>
        /// Initializes a new instance of the RevisionLabel class.
        /// </summary>
        public RevisionLabel() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RevisionLabel class.
        /// </summary>
        /// Sets the parent.
        /// <param name="parent">The parent.</param>
        public RevisionLabel(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access with this RevisionLabel as parent, so Count is safe to read
        /// before any L-10 item exists.
        /// </summary>
        public IL10Collection L10s
        {
            get
            {
                if (_l10s == null)
                {
                    // This instance is kept for the object's lifetime; later reads of L10s return
                    // the same collection.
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
            // CurrentLevel is raised first, so L-10 children are visited only while the next depth
            // is below MaxLevel.
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                // Traverse collections
                if (L10s.Count > 0)
                {
                    // Visits the L-10 items in stored order.
                    L10s.AcceptVisitor(visitor);
                }
            }
            // Lowered on every path, so the level after this call matches the level before it.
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
                // Every item is cast to L10; the collection holds only L10 items, so the cast
                // matches its element type.
                foreach (L10 item in L10s)
                {
                    // The L-10 tag is opened here, and item.WriteAsXml writes only its attributes
                    // and content inside it.
                    xmlWriter.WriteStartElement("L-10", XmlFormatHelpers.NamespaceUrl);
                    item.WriteAsXml(xmlWriter);
                    // Closes each L-10 element before the next one, so the items come out as
                    // siblings.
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
                // Matches local names only, so a prefix is ignored; unknown attributes are skipped
                // and the last of a repeated one wins.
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
            // Back on the element node, so the empty check and the step into the children work
            // from the element.
            xmlReader.MoveToElement();

            // Read subelements (if any)
            if (!xmlReader.IsEmptyElement)
            {
                // Moves onto the first child node, or onto the end tag when there are none.
                xmlReader.Read();
                // Read array element "L-10"
                while ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "L-10"))
                {
                    // The new item gets this RevisionLabel as parent and is added before its
                    // content is read.
                    L10 obj = new L10(this);
                    // Adding changes its ParentElement to the L10 collection.
                    L10s.Add(obj);
                    // The child reads up to its own end tag, or stays on its start tag when it is
                    // empty.
                    obj.ReadFromXml(xmlReader);
                    // Moves to the next sibling so the loop condition sees the following node.
                    xmlReader.Read();
                }
                // Only a run of L-10 elements followed by the end tag is accepted; any other node
                // ends up here.
                if (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // How a format error is handled, by throwing or by logging, is up to
                    // HandleXmlFormatError.
                    XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
                }
            }
        }

        #endregion
    }
}
