namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class TeamMembers : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject
    {
        /// <summary>
        /// Initializes a new instance of the TeamMembers class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMembers()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the TeamMembers class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public TeamMembers(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #region Properties

        /// <summary>
        /// Created on first read, the same way as the collection in the reference wrapper.
        /// </summary>
        private ITeamMemberCollection _teamMemberCollection;

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public ITeamMemberCollection TeamMemberCollection
        {
            get
            {
                if (_teamMemberCollection == null)
                {
                    _teamMemberCollection = new TeamMemberCollection(this);
                }
                return _teamMemberCollection;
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

            // The level goes up around the children and back down afterwards, so depth is counted
            // per nesting level.
            visitor.CurrentLevel++;
            // Children are visited only while the new level is below MaxLevel and there is at
            // least one member.
            if (visitor.CurrentLevel < visitor.MaxLevel && this.TeamMemberCollection.Count > 0)
            {
                this.TeamMemberCollection.AcceptVisitor(visitor);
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
            // With no members the element is written without children.
            if (this.TeamMemberCollection.Count > 0)
            {
                System.Collections.IEnumerator enumerator = this.TeamMemberCollection.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    TeamMember teammember = (TeamMember) enumerator.Current;
                    // Every member is written as a TEAM-MEMBER element in the catalog namespace,
                    // in collection order.
                    xmlWriter.WriteStartElement("TEAM-MEMBER", XmlFormatHelpers.NamespaceUrl);
                    teammember.WriteAsXml(xmlWriter);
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
            }

            xmlReader.MoveToElement();

            // A self-closing element has no members and no end tag to check.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            xmlReader.Read();

            // Members are read in document order while TEAM-MEMBER elements follow one another.
            while (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "TEAM-MEMBER")
            {
                TeamMember teammember = new TeamMember(this);
                // Adding before reading gives the member its parent before its own ReadFromXml
                // runs.
                this.TeamMemberCollection.Add(teammember);
                teammember.ReadFromXml(xmlReader);
                // This moves from the member's end tag to the next sibling or to this element's
                // end tag.
                xmlReader.Read();
            }

            // Any node other than the end tag here, such as an element of another name, is
            // reported as a format error.
            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
