namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

    /// <summary>
    /// Data group. Can occur nested only.
    /// </summary>
    public class Sdg : ContainerSetObject
    {
        private string _gid;

        private ISdCollection _sds;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Sdg" /> class.
        /// </summary>
        public Sdg() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Sdg" /> class.
        /// </summary>
        /// <param name="parent">Parent of the <see cref="Sdg" />.</param>
        public Sdg(IContainerSetObjectBase parent) : base(parent)
        {         
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the GID.
        /// </summary>
        public string Gid
        {
            get { return this._gid; }
            set { this._gid = value; }
        }

        /// <summary>
        /// Gets the scalar data. 
        /// </summary>
        public ISdCollection Sds
        {
            get 
            {
                // Created lazily so that reading Sds never returns null. WriteAsXml and
                // AcceptVisitor call it, so they allocate an empty collection.
                if (this._sds == null)
                    this._sds = new SdCollection(this);
                return this._sds;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Visitor entry method.
        /// Accept visitor to visit this instance and maybe its children (according to the settings of the visitor).
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);

            // Depth counting: children are visited only while the incremented level stays below
            // MaxLevel. The decrement restores the level for the siblings.
            visitor.CurrentLevel++;
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                if (Sds.Count > 0)
                    Sds.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel--;
        }

        /// <summary>
        /// Performs the details of writing this element's attributes and content to an XML file.
        /// </summary>
        /// <param name="xmlWriter">The XML writer in use.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            if (Gid != null)
            {
                xmlWriter.WriteStartAttribute("GID");
                xmlWriter.WriteString(Gid);
                xmlWriter.WriteEndAttribute();
            }

            if (Sds.Count > 0)
            {
                // Each child gets its own SD element in the container namespace. Sd writes only
                // its attribute and text, so the wrapper is produced here.
                IEnumerator child_Sds = Sds.GetEnumerator();
                while (child_Sds.MoveNext())
                {
                    Sd child_Sd = (Sd)child_Sds.Current;
                    xmlWriter.WriteStartElement("SD", XmlFormatHelpers.NamespaceUrl);
                    child_Sd.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Performs the details of reading this element's attributes and content from an XML file.
        /// </summary>
        /// <param name="xmlReader">The XML reader in use.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "GID")
                {
                    this.Gid = xmlReader.ReadContentAsString();
                }
            }

            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            xmlReader.Read();
            // Any number of SD children, including none. A non-SD element stops the loop and fails
            // the end-tag check.
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SD")
            {
                // we expect child element (multiplicity *)
                Sd child_Sd = new Sd(this);
                // The child is added before it is read, so it keeps its place in the collection
                // even if reading throws.
                this.Sds.Add(child_Sd);

                child_Sd.ReadFromXml(xmlReader);

                // Sd.ReadFromXml leaves the reader on the SD end tag, or on the element itself
                // when it is empty. This Read moves on to the next sibling.
                xmlReader.Read();
            }

            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
