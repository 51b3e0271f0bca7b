/*
 * Root element of the catalog tree: it holds header attributes plus seven optional child sections,
 * and every child property setter links the child back to this catalog so RootElement from any
 * descendant ends here. ReadFromXml and WriteAsXml map the sections in one fixed order,
 * SHORT-NAME, CATEGORY, COMPANY-DATAS, ADMIN-DATA, AREF, ABLOCKS, MATCHING-DCIS, and AcceptVisitor
 * walks them in the same order up to the visitor's MaxLevel. Validate runs a ValidationVisitor
 * through that walk, and MergeTo copies a few header values into another catalog.
 */
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    public class Catalog : CatalogObject, ICatalogRootElement
    {
        #region Variables
        private bool _isVirtual = false;
        /// <summary>
        /// Header attributes; a null value is left out when writing, and an attribute missing from
        /// the XML leaves its value unchanged.
        /// </summary>
        private string _creator = null;
        private string _creatorVersion = null;
        private string _fCmToolId = null;
        private string _fDtdBuild = null;
        private string _fDtdVersion = null;
        private string _fPubid = null;
        /// <summary>
        /// Child sections; each stays null until set by its property, an AddNew method or
        /// ReadFromXml, and WriteAsXml skips null ones except ShortName.
        /// </summary>
        private ShortName _shortName = null;
        private Category _category = null;
        private CompanyDatas _companyDatas = null;
        private AdminData _adminData = null;
        private Aref _aref = null;
        private Ablocks _ablocks = null;
        private MatchingDcis _matchingDcis = null;
        #endregion

        #region Properties

        /// <summary>
        /// Get all File objects contained in the Catalog
        /// </summary>
        public IFileCollection AllFiles
        {
            // Builds a new FileCollection on every call by flattening the Files of each Ablock in
            // collection order; it is empty when Ablocks is null or no Ablock has Files.
            get
            {
                IFileCollection allFiles = new FileCollection();
                if (Ablocks != null)
                {
                    foreach (Ablock ablock in Ablocks.AblockCollection)
                    {
                        if (ablock.Files != null)
                        {
                            foreach (File file in ablock.Files.FileCollection)
                            {
                                allFiles.Add(file);
                            }
                        }
                    }
                }
                return allFiles;
            }
        }

        /// <summary>
        /// Get or set the IsVirtual flag, which hints if the catalog object tree is already populated
        /// </summary>
        public virtual bool IsVirtual
        {
            get { return _isVirtual; }
            set { _isVirtual = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Copies S and T only when they are non-empty here, overwriting the target's; Category and
        /// ShortName are copied only when the target has none, so existing target sections are
        /// kept. For example, S "a" onto a target with S "b" gives "a", while a Category here
        /// leaves a target's existing Category untouched. No other attribute or section is copied.
        /// </summary>
        public void MergeTo(Catalog targetCatalog)
        {
            if (!string.IsNullOrEmpty(S))
                targetCatalog.S = S;
            if (!string.IsNullOrEmpty(T))
                targetCatalog.T = T;

            if (Category != null && targetCatalog.Category == null)
            {
                targetCatalog.AddNewCategory();
                // Only the Value is copied, so the target gets its own Category object, parented
                // to the target by AddNewCategory, instead of sharing this one.
                targetCatalog.Category.Value = Category.Value;
            }
            if (ShortName != null && targetCatalog.ShortName == null)
            {
                // The setter links the new ShortName to the target catalog.
                targetCatalog.ShortName = new ShortName();
                targetCatalog.ShortName.Value = ShortName.Value;
            }
        }

        public void Validate()
        {
            // Checking is the ValidationVisitor's work; this only sends it through AcceptVisitor,
            // so how deep it reaches depends on its MaxLevel.
            AcceptVisitor(new ValidationVisitor());
        }

        public void Validate(string catalogFile)
        {
            // Same walk, with the catalog file name handed to the visitor.
            AcceptVisitor(new ValidationVisitor(catalogFile));
        }

        #endregion

        #region Construction
        public Catalog()
            : base()
        {
        }

        public Catalog(ICatalogObjectBase parent)
            : base(parent)
        {
        }
        #endregion

        #region Interface Implementation

        #region ICatalogObject Members


        public string Creator
        {
            get { return _creator; }
            set { _creator = value; }
        }

        public string CreatorVersion
        {
            get { return _creatorVersion; }
            set { _creatorVersion = value; }
        }
        public string FCmToolId
        {
            get { return _fCmToolId; }
            set { _fCmToolId = value; }
        }

        public string FDtdBuild
        {
            get { return _fDtdBuild; }
            set { _fDtdBuild= value; }
        }

        public string FDtdVersion
        {
            get { return _fDtdVersion; }
            set { _fDtdVersion = value; }
        }

        public string FPubid
        {
            get { return _fPubid; }
            set { _fPubid = value; }
        }

        /// <summary>
        /// Like every child setter here, stores the value and makes this catalog its parent; a
        /// replaced child keeps its old parent link, and null just clears the field.
        /// </summary>
        public ShortName ShortName
        {
            get { return _shortName; }
            set
            {
                _shortName = value;
                if (value != null)
                    value.ParentElement = this;
            }
        }

        public Category Category
        {
            get { return _category; }
            set
            {
                _category = value;
                if (value != null)
                    value.ParentElement = this;
            }
        }

        public CompanyDatas CompanyDatas
        {
            get { return _companyDatas; }
            set 
            { 
                _companyDatas = value;
                if (value != null)
                    value.ParentElement = this;
            }
        }

        public AdminData AdminData
        {
            get { return _adminData; }
            set 
            { 
                _adminData = value;
                if (value != null)
                    value.ParentElement = this;
            }
        }

        public Aref Aref
        {
            get { return _aref; }
            set 
            { 
                _aref = value;
                if (value != null)
                    value.ParentElement = this;
            }
        }

        public Ablocks Ablocks
        {
            get { return _ablocks; }
            set 
            { 
                _ablocks = value;
                if (value != null)
                    value.ParentElement = this;
            }
        }

        public MatchingDcis MatchingDcis
        {
            get { return _matchingDcis; }
            set 
            { 
                _matchingDcis = value;
                if (value != null)
                    value.ParentElement = this;
            }
        }

        /// <summary>
        /// Each AddNew method replaces any existing section with a new empty one through its
        /// property setter, so the new section is already parented to this catalog.
        /// </summary>
        public Category AddNewCategory()
        {
            Category = new Category();
            return Category;
        }

        public CompanyDatas AddNewCompanyDatas()
        {
            CompanyDatas = new CompanyDatas();
            return CompanyDatas;
        }

        public AdminData AddNewAdminData()
        {
            AdminData = new AdminData();
            return AdminData;
        }

        public Aref AddNewAref()
        {
            Aref = new Aref();
            return Aref;
        }

        public Ablocks AddNewAblocks()
        {
            Ablocks = new Ablocks();
            return Ablocks;
        }

        public MatchingDcis AddNewMatchingDcis()
        {
            MatchingDcis = new MatchingDcis();
            return MatchingDcis;
        }

        #endregion

        #region ICatalogObjectBase Members

        /// <summary>
        /// Visits the catalog at the current level, then each non-null child in the fixed section
        /// order one level deeper, each only while CurrentLevel is strictly below MaxLevel. With
        /// the catalog at level 0 and MaxLevel 1 the level becomes 1 and no child is visited; with
        /// MaxLevel 2 every child section is visited at level 1.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            visitor.CurrentLevel += 1;
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (ShortName != null))
                ShortName.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (Category != null))
                Category.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (CompanyDatas != null))
                CompanyDatas.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (AdminData != null))
                AdminData.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (Aref != null))
                Aref.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (Ablocks != null))
                Ablocks.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (MatchingDcis != null))
                MatchingDcis.AcceptVisitor(visitor);
            // Restores the caller's level after the children.
            visitor.CurrentLevel -= 1;
           }

        #endregion

        #region IXmlFormat Members

        /// <summary>
        /// The caller must already have opened the catalog's element and closes it afterwards; all
        /// attributes, the base six first, are written before any child element because XmlWriter
        /// cannot add attributes once element content has begun. Children go out in the order
        /// ReadFromXml expects, each wrapped in its own element in XmlFormatHelpers.NamespaceUrl,
        /// with each child writing its own attributes and content inside.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            if (Creator != null)
            {
                xmlWriter.WriteStartAttribute("CREATOR");
                xmlWriter.WriteString(Creator);
                xmlWriter.WriteEndAttribute();
            }

            if (CreatorVersion != null)
            {
                xmlWriter.WriteStartAttribute("CREATOR-VERSION");
                xmlWriter.WriteString(CreatorVersion);
                xmlWriter.WriteEndAttribute();
            }

            if (FCmToolId != null)
            {
                xmlWriter.WriteStartAttribute("F-CM-TOOL-ID");
                xmlWriter.WriteString(FCmToolId);
                xmlWriter.WriteEndAttribute();
            }

            if (FDtdBuild != null)
            {
                xmlWriter.WriteStartAttribute("F-DTD-BUILD");
                xmlWriter.WriteString(FDtdBuild);
                xmlWriter.WriteEndAttribute();
            }

            if (FDtdVersion != null)
            {
                xmlWriter.WriteStartAttribute("F-DTD-VERSION");
                xmlWriter.WriteString(FDtdVersion);
                xmlWriter.WriteEndAttribute();
            }

            if (FPubid != null)
            {
                xmlWriter.WriteStartAttribute("F-PUBID");
                xmlWriter.WriteString(FPubid);
                xmlWriter.WriteEndAttribute();
            }
            
            // SHORT-NAME is always written, so ShortName must be set before writing; the other
            // sections are skipped when null.
            xmlWriter.WriteStartElement("SHORT-NAME", XmlFormatHelpers.NamespaceUrl);
            ShortName.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();

            if (Category != null)
            {
                xmlWriter.WriteStartElement("CATEGORY", XmlFormatHelpers.NamespaceUrl);
                Category.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (CompanyDatas != null)
            {
                xmlWriter.WriteStartElement("COMPANY-DATAS", XmlFormatHelpers.NamespaceUrl);
                CompanyDatas.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (AdminData != null)
            {
                xmlWriter.WriteStartElement("ADMIN-DATA", XmlFormatHelpers.NamespaceUrl);
                AdminData.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Aref != null)
            {
                xmlWriter.WriteStartElement("AREF", XmlFormatHelpers.NamespaceUrl);
                Aref.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Ablocks != null)
            {
                xmlWriter.WriteStartElement("ABLOCKS", XmlFormatHelpers.NamespaceUrl);
                Ablocks.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (MatchingDcis != null)
            {
                xmlWriter.WriteStartElement("MATCHING-DCIS", XmlFormatHelpers.NamespaceUrl);
                MatchingDcis.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Expects the reader on the catalog's start element; an empty catalog element returns
        /// right after the attributes, otherwise a successful read ends on the matching end
        /// element. Attributes are matched by local name only and unknown ones are skipped.
        /// Sections are each optional but must come in the fixed order: after SHORT-NAME, an
        /// ABLOCKS before CATEGORY is still read, but the CATEGORY that follows fails every later
        /// check and triggers the format error. Whitespace should be skipped by the reader, since a
        /// whitespace node between children is not an Element and fails the same checks.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                // Every recognised attribute overwrites the current value, so reading into a used
                // Catalog keeps any value whose attribute is absent.
                if (xmlReader.LocalName == "S")
                    S = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "SI")
                    Si = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "SYSCOND")
                    Syscond = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "T")
                    T = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "TI")
                    Ti = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "VIEW")
                    View = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "CREATOR")
                    Creator = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "CREATOR-VERSION")
                    CreatorVersion = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "F-CM-TOOL-ID")
                    FCmToolId = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "F-DTD-BUILD")
                    FDtdBuild = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "F-DTD-VERSION")
                    FDtdVersion = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "F-PUBID")
                    FPubid = xmlReader.ReadContentAsString();
            }

            // Move to content to check if the element has content or not.
            xmlReader.MoveToElement();

            // Check if it's an empty element.
            if (xmlReader.IsEmptyElement)
                return;

            // Read in the element.
            xmlReader.Read();

            // SHORT-NAME
            if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "SHORT-NAME"))
            {
                // A new object replaces any existing section, and the setter parents it to this
                // catalog.
                ShortName = new ShortName();
                ShortName.ReadFromXml(xmlReader);
                // Each child's ReadFromXml must stop on that child's last node, its end element or
                // the empty element itself, so this Read lands on the next sibling or the
                // catalog's end element.
                xmlReader.Read();
            }

            // CATEGORY
            if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "CATEGORY"))
            {
                Category = new Category();
                Category.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // COMPANY-DATAS
            if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "COMPANY-DATAS"))
            {
                CompanyDatas = new CompanyDatas();
                CompanyDatas.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // ADMIN-DATA
            if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "ADMIN-DATA"))
            {
                AdminData = new AdminData();
                AdminData.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // AREF
            if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "AREF"))
            {
                Aref = new Aref();
                Aref.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // ABLOCKS
            if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "ABLOCKS"))
            {
                Ablocks = new Ablocks();
                Ablocks.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // MATCHING-DCIS
            if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "MATCHING-DCIS"))
            {
                MatchingDcis = new MatchingDcis();
                MatchingDcis.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // Ensure that the end element we are on matches the expected value.
            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }

        #endregion
        #endregion
    }
}
