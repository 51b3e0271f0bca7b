namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Remark (REMARK) class
    /// </summary>
    public class Remark : CatalogObject
    {
        #region Member variables

        /// <summary>
        /// Choice subelement ChoiceItems (kind 2 child element).
        /// </summary>
        private IRemark_ChoiceItemsCollection _choiceItems;

        #endregion

        #region Life cycle

        /// <summary>
        /// Initializes a new instance of the Remark class.
        /// </summary>
        public Remark() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Remark class.
        /// </summary>
        /// Sets the parent.
        /// <param name="parent">The parent.</param>
        public Remark(ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access with this Remark as parent, so reading Count never returns null
        /// and both the writer and the visitor can use it without a null check.
        /// </summary>
        public IRemark_ChoiceItemsCollection ChoiceItems
        {
            get
            {
                if (_choiceItems == null)
                {
                    _choiceItems = new Remark_ChoiceItemsCollection(this);
                }

                return _choiceItems;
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
            // CurrentLevel is raised before this test, so children are walked only while the depth
            // below this element stays under MaxLevel; with MaxLevel 1 only this Remark itself is
            // visited.
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                // Traverse collections
                if (ChoiceItems.Count > 0)
                {
                    // The collection walks P and Verbatim items in stored order, which matches the
                    // order they were read or added.
                    ChoiceItems.AcceptVisitor(visitor);
                }
            }
            // Restores the depth on every path, so a sibling visited next starts at the same level
            // as this element.
            visitor.CurrentLevel--;
        }

        /// <summary>Writes the XML code of the element, including its subelements and attributes.</summary>
        /// <param name="xmlWriter">XmlWriter object used for writing the element's XML code.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // Write base
            base.WriteAsXml(xmlWriter);

            // Write subordinate elements
            if (ChoiceItems.Count > 0)
            {
                // Document order is kept by walking the single mixed list instead of the Ps and
                // Verbatims views, so P and VERBATIM elements are written back interleaved as they
                // came.
                foreach (IRemark_ChoiceItem item in ChoiceItems)
                {
                    // Only P and Verbatim items are written; any other IRemark_ChoiceItem in the
                    // list produces no element.
                    if (item is P)
                    {
                        // The start tag is written here, not by the child, because the child's
                        // WriteAsXml writes only attributes and content.
                        P subElement = (P)item;
                        // Opened before the child writes, so the child's attributes attach to this
                        // element; the end tag follows the child's content.
                        xmlWriter.WriteStartElement("P", XmlFormatHelpers.NamespaceUrl);
                        subElement.WriteAsXml(xmlWriter);
                        xmlWriter.WriteEndElement();
                    }
                    else if (item is Verbatim)
                    {
                        // Same pattern as P: this writer owns the VERBATIM tag and the child fills
                        // it.
                        Verbatim subElement = (Verbatim)item;
                        // VERBATIM is the XML name of a Verbatim item; ReadFromXml matches the
                        // same name.
                        xmlWriter.WriteStartElement("VERBATIM", XmlFormatHelpers.NamespaceUrl);
                        subElement.WriteAsXml(xmlWriter);
                        xmlWriter.WriteEndElement();
                    }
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
                // Attributes are matched on local name only, so a prefix is ignored; unknown
                // attributes are skipped, and a repeated one keeps the last value read.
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
            // Returns from the attribute nodes to the element, because IsEmptyElement and Read
            // below must work from the element node.
            xmlReader.MoveToElement();

            // Read subelements (if any)
            if (!xmlReader.IsEmptyElement)
            {
                // Steps past the start tag onto the first child node, or onto the end tag when the
                // element holds no children.
                xmlReader.Read();
                // Loops until a node is neither a P nor a VERBATIM element; the two may appear in
                // any order and any number of times.
                while (true)
                {
                    // Read choice element "P"( (kind 2 child element).
                    if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "P"))
                    {
                        // Created with this Remark as parent and added before reading, so its
                        // parent link is set while its content is read.
                        P obj = new P(this);
                        // Add sets ParentElement to the collection, so after this the item's
                        // parent is the collection, not the Remark.
                        ChoiceItems.Add(obj);
                        // The child reads until its own end tag, or stays on its start tag when it
                        // is empty.
                        obj.ReadFromXml(xmlReader);
                        // Moves past the child's last node onto the next sibling, so the loop
                        // tests the following node.
                        xmlReader.Read();
                        continue;
                    }
                    // Read choice element "VERBATIM"( (kind 2 child element).
                    else if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "VERBATIM"))
                    {
                        // Same order as for P: create, add, read content, then step past it.
                        Verbatim obj = new Verbatim(this);
                        ChoiceItems.Add(obj);
                        obj.ReadFromXml(xmlReader);
                        // Moves onto the node after the VERBATIM element.
                        xmlReader.Read();
                        continue;
                    }
                    // Jump out of the loop, if there's no matching child node
                    else
                    {
                        // Any other node, including text, a comment or an unknown element, ends
                        // the loop and is then checked as the end tag.
                        break;
                    }
                } // while
                // After the children the reader has to sit on this element's end tag; text or an
                // unknown child lands here instead.
                if (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // Reports the position where the end tag was expected; whether this throws
                    // depends on HandleXmlFormatError.
                    XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
                }
            }
        }

        #endregion
    }
}
