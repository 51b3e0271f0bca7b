namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// An ABLOCK is a container that executes the included references or files.
    /// </summary>
    ///
    /// <remarks>
    /// The block contains either a list of references (<c>AREFS</c>) or a list of files (<c>FILES</c>).
    /// The attribute ID contains the unique ID in the catalog.
    /// </remarks>
    ///
    /// <seealso cref="Arefs"/>
    /// <seealso cref="Files"/>
    public class Ablock : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public Ablock()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent of the ablock.</param>
        public Ablock(ICatalogObjectBase parent)
            : base(parent)
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Attribute fields stay null until set or read; WriteAsXml omits every null attribute.
        /// </summary>
        private string _date;
        private string _fIdClass;
        private string _id;
        private string _label;
        private string _rev;
        private string _upd;
        private string _var;
        private ShortName _shortName;
        private LongName _longName;
        private Desc _desc;
        private Category _category;
        private AdminData _adminData;
        private Domain _domain;
        private UsableForVariants _usableForVariants;
        private Owner _owner;
        private Sdgs _sdgs;
        private IAblock_ChoiceItem _choiceItem;
        #endregion

        #region Properties

        /// <summary>
        /// The Date (attribute <c>DATE</c>).
        /// </summary>
        public string Date
        {
            get { return this._date; }
            set { this._date = value; }
        }

        /// <summary>
        /// The FIdClass (attribute <c>F-ID-CLASS</c>).
        /// </summary>
        public string FIdClass
        {
            get { return this._fIdClass; }
            set { this._fIdClass = value; }
        }

        /// <summary>
        /// The Id (attribute <c>ID</c>).
        /// </summary>
        public string Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// The Label (attribute <c>LABEL</c>).
        /// </summary>
        public string Label
        {
            get { return this._label; }
            set { this._label = value; }
        }

        /// <summary>
        /// The Rev (attribute <c>REV</c>).
        /// </summary>
        public string Rev
        {
            get { return this._rev; }
            set { this._rev = value; }
        }

        /// <summary>
        /// The Upd (attribute <c>UPD</c>).
        /// </summary>
        public string Upd
        {
            get { return this._upd; }
            set { this._upd = value; }
        }

        /// <summary>
        /// The Var (attribute <c>VAR</c>).
        /// </summary>
        public string Var
        {
            get { return this._var; }
            set { this._var = value; }
        }

        /// <summary>
        /// The ShortName (element <c>SHORT-NAME</c>).
        /// </summary>
        public ShortName ShortName
        {
            // Every child setter below also sets ParentElement to this block. Assigning an
            // instance that already belongs to another element therefore moves it here.
            get { return this._shortName; }
            set
            {
                this._shortName = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The LongName (element <c>LONG-NAME</c> is optional).
        /// </summary>
        public LongName LongName
        {
            get { return this._longName; }
            set
            {
                this._longName = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The Desc (element <c>DESC</c> is optional).
        /// </summary>
        public Desc Desc
        {
            get { return this._desc; }
            set
            {
                this._desc = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The Category (element <c>CATEGORY</c> is optional).
        /// </summary>
        public Category Category
        {
            get { return this._category; }
            set
            {
                this._category = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The AdminData (element <c>ADMIN-DATA</c> is optional).
        /// </summary>
        public AdminData AdminData
        {
            get { return this._adminData; }
            set
            {
                this._adminData = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The Domain (element <c>DOMAIN</c> is optional).
        /// </summary>
        public Domain Domain
        {
            get { return this._domain; }
            set
            {
                this._domain = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The UsableForVariants (element <c>USABLE-FOR-VARIANTS</c> is optional).
        /// </summary>
        public UsableForVariants UsableForVariants
        {
            get { return this._usableForVariants; }
            set
            {
                this._usableForVariants = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The Owner (element <c>OWNER</c> is optional).
        /// </summary>
        public Owner Owner
        {
            get { return this._owner; }
            set
            {
                this._owner = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The Sdgs (element <c>SDGS</c> is optional).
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

        /// <summary>
        /// The choice item, either <c>AREFS</c> or <c>FILES</c>.
        /// </summary>
        public IAblock_ChoiceItem ChoiceItem
        {
            // AREFS and FILES share this one slot. Setting either replaces the other.
            get { return this._choiceItem; }
            set
            {
                this._choiceItem = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// The Arefs (element <c>AREFS</c>), if the choice item is one.
        /// </summary>
        public Arefs Arefs
        {
            // Returns null when the slot is empty or holds a Files element.
            get { return this.ChoiceItem as Arefs; }
            set { this.ChoiceItem = value; }
        }

        /// <summary>
        /// The Files (element <c>FILES</c>), if the choice item is one.
        /// </summary>
        public Files Files
        {
            // Returns null when the slot is empty or holds an Arefs element.
            get { return this.ChoiceItem as Files; }
            set { this.ChoiceItem = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a new LongName element to this Ablock element.
        /// </summary>
        /// <returns>The newly added LongName element</returns>
        public LongName AddNewLongName()
        {
            // Replaces any existing LongName. The setter makes this block its parent.
            this.LongName = new LongName();
            return this.LongName;
        }

        /// <summary>
        /// Adds a new Desc element to this Ablock element.
        /// </summary>
        /// <returns>The newly added Desc element</returns>
        public Desc AddNewDesc()
        {
            this.Desc = new Desc();
            return this.Desc;
        }

        /// <summary>
        /// Adds a new Category element to this Ablock element.
        /// </summary>
        /// <returns>The newly added Category element</returns>
        public Category AddNewCategory()
        {
            this.Category = new Category();
            return this.Category;
        }

        /// <summary>
        /// Adds a new AdminData element to this Ablock element.
        /// </summary>
        /// <returns>The newly added AdminData element</returns>
        public AdminData AddNewAdminData()
        {
            this.AdminData = new AdminData();
            return this.AdminData;
        }

        /// <summary>
        /// Adds a new Domain element to this Ablock element.
        /// </summary>
        /// <returns>The newly added Domain element</returns>
        public Domain AddNewDomain()
        {
            this.Domain = new Domain();
            return this.Domain;
        }

        /// <summary>
        /// Adds a new UsableForVariants element to this Ablock element.
        /// </summary>
        /// <returns>The newly added UsableForVariants element</returns>
        public UsableForVariants AddNewUsableForVariants()
        {
            this.UsableForVariants = new UsableForVariants();
            return this.UsableForVariants;
        }

        /// <summary>
        /// Adds a new Owner element to this Ablock element.
        /// </summary>
        /// <returns>The newly added Owner element</returns>
        public Owner AddNewOwner()
        {
            this.Owner = new Owner();
            return this.Owner;
        }

        /// <summary>
        /// Adds a new Sdgs element to this Ablock element.
        /// </summary>
        /// <returns>The newly added Sdgs element</returns>
        public Sdgs AddNewSdgs()
        {
            this.Sdgs = new Sdgs();
            return this.Sdgs;
        }

        /// <summary>
        /// Adds a new Arefs element to this Ablock element.
        /// </summary>
        /// <returns>The newly added Arefs element</returns>
        public Arefs AddNewArefs()
        {
            // Goes through the shared choice slot, so any existing Files element is dropped.
            this.Arefs = new Arefs();
            return this.Arefs;
        }

        /// <summary>
        /// Adds a new Files element to this Ablock element.
        /// </summary>
        /// <returns>The newly added Files element</returns>
        public Files AddNewFiles()
        {
            // Goes through the shared choice slot, so any existing Arefs element is dropped.
            this.Files = new Files();
            return this.Files;
        }

        /// <summary>
        /// Traverses this Ablock element. The visitor's Visit method is called for each element.
        /// </summary>
        /// <param name="visitor">The visitor providing the Visit method.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // The block itself is visited before the level is raised. The children are then
            // checked one level deeper against MaxLevel.
            visitor.Visit(this);
            visitor.CurrentLevel += 1;

            // The level is tested again before each child, so a visitor that changes CurrentLevel
            // or MaxLevel inside Visit affects the children that follow.
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.ShortName != null))
            {
                this.ShortName.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.LongName != null))
            {
                this.LongName.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Desc != null))
            {
                this.Desc.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Category != null))
            {
                this.Category.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.AdminData != null))
            {
                this.AdminData.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Domain != null))
            {
                this.Domain.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.UsableForVariants != null))
            {
                this.UsableForVariants.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Owner != null))
            {
                this.Owner.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Sdgs != null))
            {
                this.Sdgs.AcceptVisitor(visitor);
            }

            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.ChoiceItem != null))
            {
                this.ChoiceItem.AcceptVisitor(visitor);
            }

            // Restores the level so sibling elements visited after this block start from the same
            // depth.
            visitor.CurrentLevel -= 1;
        }

        /// <summary>
        /// Writes this Ablock element as XML.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter instance.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // The base attributes and the attributes below must all be written before the first
            // child element, because XmlWriter accepts no attributes once element content has
            // started.
            base.WriteAsXml(xmlWriter);

            if (this.Date != null)
            {
                xmlWriter.WriteStartAttribute("DATE");
                xmlWriter.WriteString(this.Date);
                xmlWriter.WriteEndAttribute();
            }

            if (this.FIdClass != null)
            {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(this.FIdClass);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Id != null)
            {
                xmlWriter.WriteStartAttribute("ID");
                xmlWriter.WriteString(this.Id);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Label != null)
            {
                xmlWriter.WriteStartAttribute("LABEL");
                xmlWriter.WriteString(this.Label);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Rev != null)
            {
                xmlWriter.WriteStartAttribute("REV");
                xmlWriter.WriteString(this.Rev);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Upd != null)
            {
                xmlWriter.WriteStartAttribute("UPD");
                xmlWriter.WriteString(this.Upd);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Var != null)
            {
                xmlWriter.WriteStartAttribute("VAR");
                xmlWriter.WriteString(this.Var);
                xmlWriter.WriteEndAttribute();
            }

            // SHORT-NAME is written unconditionally. A block without a ShortName fails here with a
            // NullReferenceException.
            xmlWriter.WriteStartElement("SHORT-NAME", XmlFormatHelpers.NamespaceUrl);
            this.ShortName.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();

            // The child order must match the sequence that ReadFromXml expects, or the written
            // file cannot be read back.
            if (this.LongName != null)
            {
                xmlWriter.WriteStartElement("LONG-NAME", XmlFormatHelpers.NamespaceUrl);
                this.LongName.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.Desc != null)
            {
                xmlWriter.WriteStartElement("DESC", XmlFormatHelpers.NamespaceUrl);
                this.Desc.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.Category != null)
            {
                xmlWriter.WriteStartElement("CATEGORY", XmlFormatHelpers.NamespaceUrl);
                this.Category.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.AdminData != null)
            {
                xmlWriter.WriteStartElement("ADMIN-DATA", XmlFormatHelpers.NamespaceUrl);
                this.AdminData.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.Domain != null)
            {
                xmlWriter.WriteStartElement("DOMAIN", XmlFormatHelpers.NamespaceUrl);
                this.Domain.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.UsableForVariants != null)
            {
                xmlWriter.WriteStartElement("USABLE-FOR-VARIANTS", XmlFormatHelpers.NamespaceUrl);
                this.UsableForVariants.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.Owner != null)
            {
                xmlWriter.WriteStartElement("OWNER", XmlFormatHelpers.NamespaceUrl);
                this.Owner.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.Sdgs != null)
            {
                xmlWriter.WriteStartElement("SDGS", XmlFormatHelpers.NamespaceUrl);
                this.Sdgs.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            // Only Arefs and Files produce output. Any other IAblock_ChoiceItem implementation is
            // written as nothing.
            if (this.ChoiceItem != null)
            {
                if (this.ChoiceItem is Arefs)
                {
                    xmlWriter.WriteStartElement("AREFS", XmlFormatHelpers.NamespaceUrl);
                    this.ChoiceItem.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }

                if (this.ChoiceItem is Files)
                {
                    xmlWriter.WriteStartElement("FILES", XmlFormatHelpers.NamespaceUrl);
                    this.ChoiceItem.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Reads this Ablock element from the XmlReader.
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
                // Get the attributes of this element.
                else if (xmlReader.LocalName == "DATE")
                {
                    this.Date = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "F-ID-CLASS")
                {
                    this.FIdClass = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID")
                {
                    this.Id = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "LABEL")
                {
                    this.Label = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "REV")
                {
                    this.Rev = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "UPD")
                {
                    this.Upd = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VAR")
                {
                    this.Var = xmlReader.ReadContentAsString();
                }
            }

            // Moves back from the last attribute to the element so that IsEmptyElement and Read
            // act on the element itself.
            xmlReader.MoveToElement();

            // For a self-closing ABLOCK the reader stays on the start element, and all children
            // stay null.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Skip to the next element.
            xmlReader.Read();

            // Get the Elements of the element.
            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "SHORT-NAME"))
            {
                // Each child's ReadFromXml leaves the reader on that child's end node, and the
                // following Read moves past it.
                this.ShortName = new ShortName();
                this.ShortName.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "LONG-NAME"))
            {
                this.LongName = new LongName();
                this.LongName.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "DESC"))
            {
                this.Desc = new Desc();
                this.Desc.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "CATEGORY"))
            {
                this.Category = new Category();
                this.Category.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "ADMIN-DATA"))
            {
                this.AdminData = new AdminData();
                this.AdminData.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "DOMAIN"))
            {
                this.Domain = new Domain();
                this.Domain.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "USABLE-FOR-VARIANTS"))
            {
                this.UsableForVariants = new UsableForVariants();
                this.UsableForVariants.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "OWNER"))
            {
                this.Owner = new Owner();
                this.Owner.ReadFromXml(xmlReader);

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

            // If both AREFS and FILES occur, FILES is read last and replaces AREFS in the choice
            // slot.
            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "AREFS"))
            {
                this.ChoiceItem = new Arefs();
                this.ChoiceItem.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.LocalName == "FILES"))
            {
                this.ChoiceItem = new Files();
                this.ChoiceItem.ReadFromXml(xmlReader);

                // Skip to the next element.
                xmlReader.Read();
            }

            // On success the reader rests on this block's own end node, and the caller reads past
            // it.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }

        /// <summary>
        /// Copies this Ablock into the target catalog. An ablock with the same short name is reused.
        /// </summary>
        /// <param name="targetCatalog">The catalog to copy to.</param>
        /// <returns>The ablock in the target catalog.</returns>
        public Ablock CopyTo(Catalog targetCatalog)
        {
            // Creates the target's ABLOCKS container when it has none, so the lookup below always
            // has a collection.
            IAblockCollection targetCollection;
            if (targetCatalog.Ablocks == null)
            {
                targetCollection = targetCatalog.AddNewAblocks().AblockCollection;
            }
            else
            {
                targetCollection = targetCatalog.Ablocks.AblockCollection;
            }

            // Blocks are matched by short name value. This block must have a ShortName, or this
            // line throws.
            Ablock targetAblock = targetCollection[this.ShortName.Value];
            if (targetAblock == null)
            {
                // A new block starts without a ShortName, so MergeTo fills it in from this block.
                targetAblock = targetCollection.AddNew();
            }

            this.MergeTo(targetAblock);
            return targetAblock;
        }

        /// <summary>
        /// Merges the data of this Ablock into the target ablock.
        /// </summary>
        /// <param name="targetAblock">The ablock to merge into.</param>
        public void MergeTo(Ablock targetAblock)
        {
            // Only non-empty S and T overwrite the target. Null or empty source values leave the
            // target's values as they are.
            if (!string.IsNullOrEmpty(this.S))
            {
                targetAblock.S = this.S;
            }

            if (!string.IsNullOrEmpty(this.T))
            {
                targetAblock.T = this.T;
            }

            // The category value is copied into a new Category instead of sharing the instance.
            // The setter would otherwise move this block's Category to the target. An existing
            // target Category is kept unchanged.
            if ((this.Category != null) && (targetAblock.Category == null))
            {
                targetAblock.AddNewCategory();
                targetAblock.Category.Value = this.Category.Value;
            }

            // Only a target without a ShortName receives one. An existing target name is never
            // changed.
            if ((this.ShortName != null) && (targetAblock.ShortName == null))
            {
                targetAblock.ShortName = new ShortName();
                targetAblock.ShortName.Value = this.ShortName.Value;
            }
        }
        #endregion
    }
}
