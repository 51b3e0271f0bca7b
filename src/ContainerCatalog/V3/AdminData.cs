namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// The element <c>ADMIN-DATA</c> is a container that holds optional administrative data, this are meta-descriptions on the
    /// used languages, for example.
    /// </summary>
    public class AdminData : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public AdminData()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent of the admin data.</param>
        public AdminData(ICatalogObjectBase parent)
            : base(parent)
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Every child is optional and stays null unless it is set, added, or read from XML.
        /// </summary>
        private Language _language;
        private UsedLanguages _usedLanguages;
        private CompanyDocInfos _companyDocInfos;
        private DocRevisions _docRevisions;
        private Sdgs _sdgs;
        #endregion

        #region Properties

        /// <summary>
        ///  The Language (element <c>LANGUAGE</c> is optional).
        /// </summary>
        public Language Language
        {
            get { return this._language; }
            set
            {
                // Like every child setter here, this sets ParentElement to this AdminData, which
                // moves an instance taken from another element.
                this._language = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        ///  The UsedLanguages (element <c>USED-LANGUAGES</c> is optional).
        /// </summary>
        public UsedLanguages UsedLanguages
        {
            get { return this._usedLanguages; }
            set
            {
                this._usedLanguages = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        ///  The CompanyDocInfos (element <c>COMPANY-DOC-INFOS</c> is optional).
        /// </summary>
        public CompanyDocInfos CompanyDocInfos
        {
            get { return this._companyDocInfos; }
            set
            {
                this._companyDocInfos = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        ///  The DocRevisions (element <c>DOC-REVISIONS</c> is optional).
        /// </summary>
        public DocRevisions DocRevisions
        {
            get { return this._docRevisions; }
            set
            {
                this._docRevisions = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        ///  The Sdgs (element <c>SDGS</c> is optional).
        /// </summary>
        public Sdgs Sdgs
        {
            get { return this._sdgs; }
            set
            {
                this._sdgs = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new Language element to this AdminData element.
        /// </summary>
        /// <returns>The newly added Language element</returns>
        public Language AddNewLanguage()
        {
            // Replaces any existing Language. The same applies to the other AddNew methods.
            this.Language = new Language();
            return this.Language;
        }

        /// <summary>
        /// Adds a new UsedLanguages element to this AdminData element.
        /// </summary>
        /// <returns>The newly added UsedLanguages element</returns>
        public UsedLanguages AddNewUsedLanguages()
        {
            this.UsedLanguages = new UsedLanguages();
            return this.UsedLanguages;
        }

        /// <summary>
        /// Adds a new CompanyDocInfos element to this AdminData element.
        /// </summary>
        /// <returns>The newly added CompanyDocInfos element</returns>
        public CompanyDocInfos AddNewCompanyDocInfos()
        {
            this.CompanyDocInfos = new CompanyDocInfos();
            return this.CompanyDocInfos;
        }

        /// <summary>
        /// Adds a new DocRevisions element to this AdminData element.
        /// </summary>
        /// <returns>The newly added DocRevisions element</returns>
        public DocRevisions AddNewDocRevisions()
        {
            this.DocRevisions = new DocRevisions();
            return this.DocRevisions;
        }

        /// <summary>
        /// Adds a new Sdgs element to this AdminData element.
        /// </summary>
        /// <returns>The newly added Sdgs element</returns>
        public Sdgs AddNewSdgs()
        {
            this.Sdgs = new Sdgs();
            return this.Sdgs;
        }

        /// <summary>
        /// Traverses this AdminData element. The visitor's Visit method is called for each element.
        /// </summary>
        /// <param name="visitor">The visitor providing the Visit method.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // Visited before the level is raised. The children are then checked against MaxLevel
            // one level deeper.
            visitor.Visit(this);
            visitor.CurrentLevel += 1;

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Language != null))
            {
                this.Language.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.UsedLanguages != null))
            {
                this.UsedLanguages.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.CompanyDocInfos != null))
            {
                this.CompanyDocInfos.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.DocRevisions != null))
            {
                this.DocRevisions.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Sdgs != null))
            {
                this.Sdgs.AcceptVisitor(visitor);
            }

            // Restores the level for the siblings visited after this element.
            visitor.CurrentLevel -= 1;
        }

        /// <summary>
        /// Writes this AdminData element as XML.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter instance.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // The base attributes must come before the first child element, because XmlWriter
            // rejects attributes after content.
            base.WriteAsXml(xmlWriter);

            // The writing order must match the fixed reading sequence in ReadFromXml.
            if (this.Language != null)
            {
                xmlWriter.WriteStartElement("LANGUAGE", XmlFormatHelpers.NamespaceUrl);
                this.Language.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.UsedLanguages != null)
            {
                xmlWriter.WriteStartElement("USED-LANGUAGES", XmlFormatHelpers.NamespaceUrl);
                this.UsedLanguages.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.CompanyDocInfos != null)
            {
                xmlWriter.WriteStartElement("COMPANY-DOC-INFOS", XmlFormatHelpers.NamespaceUrl);
                this.CompanyDocInfos.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.DocRevisions != null)
            {
                xmlWriter.WriteStartElement("DOC-REVISIONS", XmlFormatHelpers.NamespaceUrl);
                this.DocRevisions.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.Sdgs != null)
            {
                xmlWriter.WriteStartElement("SDGS", XmlFormatHelpers.NamespaceUrl);
                this.Sdgs.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads this AdminData element from the XmlReader.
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

            // A self-closing ADMIN-DATA leaves the reader on the start element with all children
            // null.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Skip to the next element.
            xmlReader.Read();

            // Get the Elements of the element.
            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "LANGUAGE"))
            {
                this.Language = new Language();
                this.Language.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "USED-LANGUAGES"))
            {
                this.UsedLanguages = new UsedLanguages();
                this.UsedLanguages.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "COMPANY-DOC-INFOS"))
            {
                this.CompanyDocInfos = new CompanyDocInfos();
                this.CompanyDocInfos.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "DOC-REVISIONS"))
            {
                this.DocRevisions = new DocRevisions();
                this.DocRevisions.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "SDGS"))
            {
                this.Sdgs = new Sdgs();
                this.Sdgs.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            // On success the reader is left on the ADMIN-DATA end node for the caller to read
            // past.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
