namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Element <c>ABLOCKS</c> defines a container for 1..n elements <c>ABLOCK</c>.
    /// </summary>
    public class Ablocks : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public Ablocks()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent of the ablocks.</param>
        public Ablocks(ICatalogObjectBase parent)
            : base(parent)
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Created on first access by AblockCollection, never directly.
        /// </summary>
        private IAblockCollection _ablockCollection;
        #endregion

        #region Properties

        /// <summary>
        /// A collection of contained Ablock's.
        /// </summary>
        public IAblockCollection AblockCollection
        {
            get
            {
                // The collection is created lazily with this element as its parent. The getter
                // therefore never returns null.
                if (this._ablockCollection == null)
                {
                    this._ablockCollection = new AblockCollection(this);
                }

                return this._ablockCollection;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Traverses this Ablocks element. The visitor's Visit method is called for each element.
        /// </summary>
        /// <param name="visitor">The visitor providing the Visit method.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            visitor.CurrentLevel += 1;

            // The Count check avoids touching the collection when it is empty.
            if ((visitor.CurrentLevel < visitor.MaxLevel))
            {
                if (this.AblockCollection.Count > 0)
                {
                    this.AblockCollection.AcceptVisitor(visitor);
                }
            }

            visitor.CurrentLevel -= 1;
        }

        /// <summary>
        /// Writes this Ablocks element as XML.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter instance.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            // An empty collection writes an ABLOCKS element with attributes but no ABLOCK
            // children.
            if (this.AblockCollection.Count > 0)
            {
                System.Collections.IEnumerator enumerator = this.AblockCollection.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    Ablock tempAblock = (Ablock)enumerator.Current;
                    xmlWriter.WriteStartElement("ABLOCK", XmlFormatHelpers.NamespaceUrl);
                    tempAblock.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Reads this Ablocks element from the XmlReader.
        /// </summary>
        /// <param name="xmlReader">The XmlReader instance.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Get the attributes of the element.
            while (xmlReader.MoveToNextAttribute())
            {
                // Get the attributes from the CatalogObject base class.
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
            }

            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Skip to the next element.
            xmlReader.Read();

            // Get the Elements of the element.
            while ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "ABLOCK"))
            {
                // Each block is added to the collection before it is read. A block whose read
                // fails part way through stays in the collection.
                Ablock tempAblock = new Ablock(this);
                this.AblockCollection.Add(tempAblock);
                tempAblock.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
