namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class TeamMemberRefs : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject
    {
        /// <summary>
        /// Initializes a new instance of the TeamMemberRefs class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberRefs()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the TeamMemberRefs class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMemberRefs(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #region Properties

        /// <summary>
        /// Created on first read so that an empty wrapper holds no collection object; writing and
        /// visiting still go through the getter.
        /// </summary>
        private ITeamMemberRefCollection _teamMemberRefCollection;

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public ITeamMemberRefCollection TeamMemberRefCollection
        {
            get
            {
                if (_teamMemberRefCollection == null)
                {
                    // The collection is given this object as parent, and it in turn becomes the
                    // parent of every reference added to it.
                    _teamMemberRefCollection = new TeamMemberRefCollection(this);
                }
                return _teamMemberRefCollection;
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
            // The visitor sees this object first, then its children one level deeper.
            visitor.Visit(this);

            // The level goes up before the depth check and down afterwards, so siblings are
            // visited at the same depth.
            visitor.CurrentLevel++;
            // With MaxLevel 2 and this object at level 1, the level becomes 2 and the children are
            // skipped; an empty collection is also skipped.
            if (visitor.CurrentLevel < visitor.MaxLevel && this.TeamMemberRefCollection.Count > 0)
            {
                this.TeamMemberRefCollection.AcceptVisitor(visitor);
            }
            // Restoring the level here keeps the depth count right for the caller's next sibling.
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
            // With no references the wrapper is written with no child elements.
            if (this.TeamMemberRefCollection.Count > 0)
            {
                System.Collections.IEnumerator enumerator = this.TeamMemberRefCollection.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    TeamMemberRef teammemberref = (TeamMemberRef) enumerator.Current;
                    // Each reference gets its own element in the catalog namespace, and the
                    // reference then fills in its attributes and text.
                    xmlWriter.WriteStartElement("TEAM-MEMBER-REF", XmlFormatHelpers.NamespaceUrl);
                    teammemberref.WriteAsXml(xmlWriter);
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
            // Only the common base attributes are read; other attribute names are ignored.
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
            }

            xmlReader.MoveToElement();

            // A self-closing wrapper has no children and no end tag to check.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            xmlReader.Read();

            // Children are read while the reader is on a TEAM-MEMBER-REF element; anything else
            // ends the loop and is checked as the end tag below.
            while (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "TEAM-MEMBER-REF")
            {
                TeamMemberRef teammemberref = new TeamMemberRef(this);
                // The child is added before it is read, so it already has its parent while its own
                // reading runs.
                this.TeamMemberRefCollection.Add(teammemberref);
                teammemberref.ReadFromXml(xmlReader);
                // The child leaves the reader on its own end tag, or on the start tag if it was
                // self-closing, so this moves to the next sibling.
                xmlReader.Read();
            }

            // An element of another name or stray text stops the loop and is reported here as a
            // format error.
            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
