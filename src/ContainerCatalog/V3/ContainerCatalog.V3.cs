/*
 * Models catalog elements in memory and converts each one to and from XML. Comment and
 * CompanyDataRef hold text content plus attributes, CompanyData and CompanyDocInfo hold required
 * or optional child elements, and CompanyDatas holds a list of CompanyData. Each element class
 * follows one protocol: the caller writes or consumes the start tag and end tag, while the
 * element's WriteAsXml adds attributes and children, and its ReadFromXml consumes attributes and
 * children, stopping on its end element or on its self-closing start tag. Property setters and the
 * collection classes keep ParentElement pointing at the owner, and the overridden AcceptVisitor
 * methods walk the same children depth-first, bounded by the visitor's MaxLevel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using System.Diagnostics.CodeAnalysis;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// Element whose content is a single text node. Apart from the six shared attributes it reads,
    /// it has no attributes of its own, so its XML form is the caller's start tag, whatever the
    /// base writes, and the text of Value.
    /// </summary>
    public class Comment : ContainerCatalog.Foundation.CatalogObject, ICatalogObject, ICatalogObjectBase, System.IComparable, IXmlFormat
    {
        private string _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="Comment"/> class.
        /// </summary>
        public Comment()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Comment"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public Comment(ICatalogObjectBase parent) : base(parent)
        {
        }

        /// <summary>
        /// Text content of the element. It stays unset when the XML element is empty or has no
        /// text, and it is written with XmlWriter escaping markup characters such as &lt; and
        /// &amp;.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Writes a string that contains the XML representation of this element.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // The base is called before Value is written because any attributes it emits must come
            // before the text content; XmlWriter rejects an attribute once content has been
            // written.
            base.WriteAsXml(xmlWriter);

            xmlWriter.WriteString(this.Value);
        }

        /// <summary>
        /// Reads the XML representation from a XmlReader.
        /// The current node of this XmlReader remains the node this ReadFromXml
        /// element ended at (it does not go after that node anymore).
        /// 
        /// </summary>
        /// <param name="xmlReader">The XmlReader.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // MoveToNextAttribute steps through the start tag's attributes one by one and returns
            // false after the last one, or at once when there are none. Names are matched on
            // LocalName only, so a prefix is ignored, and any attribute not listed here is skipped
            // without error.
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

            // Moves the reader from the last attribute back to the element node, because
            // IsEmptyElement and Read below only give the right answers from there.
            xmlReader.MoveToElement();
            // A self-closing tag has no end element, so the method returns with the reader still
            // on the start tag and Value left as it was.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Moves to the first node inside the element: a text node for content such as
            // <X>abc</X>, or straight to the end element for <X></X>.
            xmlReader.Read();
            // ReadContentAsString consumes the text and leaves the reader on the next non-text
            // node, which is the end element for well-formed input. For <X></X> this branch is
            // skipped and Value keeps its previous value.
            if ((xmlReader.NodeType == XmlNodeType.Text) && (!xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }

            // Any node other than the end element here, such as a child element, does not fit the
            // expected shape and is passed to HandleXmlFormatError. On success the reader stays on
            // the end element for the caller's next Read.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }

    /// <summary>
    /// Element with three optional attributes and eight child elements that are written and read in
    /// one fixed order. SHORT-NAME comes first and is always written; LONG-NAME, DESC, CATEGORY,
    /// ADMIN-DATA, ROLES, TEAM-MEMBERS and COMPANY-SPECIFIC-INFO follow, each one only when set.
    /// </summary>
    public class CompanyData : ContainerCatalog.Foundation.CatalogObject, ICatalogObject, ICatalogObjectBase, System.IComparable, IXmlFormat
    {
        /// <summary>
        /// Values for the F-ID-CLASS, F-NAMESPACE and ID attributes; a null value means the
        /// attribute is left out when writing.
        /// </summary>
        private string _fIdClass;
        private string _fNamespace;
        private string _id;
        /// <summary>
        /// Child elements. Each is attached through its property setter, so its ParentElement
        /// points back to this object.
        /// </summary>
        private ShortName _shortName;
        private LongName _longName;
        private Desc _desc;
        private Category _category;
        private AdminData _adminData;
        private Roles _roles;
        private TeamMembers _teamMembers;
        private CompanySpecificInfo _companySpecificInfo;
        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyData"/> class.
        /// </summary>
        public CompanyData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyData"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public CompanyData(ICatalogObjectBase parent) : base(parent)
        {
        }

        public string FIdClass
        {
            get { return _fIdClass; }
            set { _fIdClass = value; }
        }

        public string FNamespace
        {
            get { return _fNamespace; }
            set { _fNamespace = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Assigning a child also sets its ParentElement to this object. Assigning null clears the
        /// field but leaves the previous child's ParentElement unchanged. The other child
        /// properties below follow the same pattern.
        /// </summary>
        public ShortName ShortName
        {
            get { return _shortName; }
            set
            {
                _shortName = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public LongName LongName
        {
            get { return _longName; }
            set
            {
                _longName = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Desc Desc
        {
            get { return _desc; }
            set
            {
                _desc = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Category Category
        {
            get { return _category; }
            set
            {
                _category = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public AdminData AdminData
        {
            get { return _adminData; }
            set
            {
                _adminData = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Roles Roles
        {
            get { return _roles; }
            set
            {
                _roles = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public TeamMembers TeamMembers
        {
            get { return _teamMembers; }
            set
            {
                _teamMembers = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public CompanySpecificInfo CompanySpecificInfo
        {
            get { return _companySpecificInfo; }
            set
            {
                _companySpecificInfo = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// Replaces any existing LONG-NAME child with a new, empty one and returns it for the
        /// caller to fill in; going through the property setter attaches it to this object. The
        /// other AddNew methods do the same for their own child.
        /// </summary>
        public LongName AddNewLongName()
        {
            this.LongName = new LongName();
            return this.LongName;
        }

        public Desc AddNewDesc()
        {
            this.Desc = new Desc();
            return this.Desc;
        }

        public Category AddNewCategory()
        {
            this.Category = new Category();
            return this.Category;
        }

        public AdminData AddNewAdminData()
        {
            this.AdminData = new AdminData();
            return this.AdminData;
        }

        public Roles AddNewRoles()
        {
            this.Roles = new Roles();
            return this.Roles;
        }

        public TeamMembers AddNewTeamMembers()
        {
            this.TeamMembers = new TeamMembers();
            return this.TeamMembers;
        }

        public CompanySpecificInfo AddNewCompanySpecificInfo()
        {
            this.CompanySpecificInfo = new CompanySpecificInfo();
            return this.CompanySpecificInfo;
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // Visits this element before its children, so a visitor sees each parent before
            // anything below it.
            visitor.Visit(this);
            // The level is raised while the children are visited, so each child sees a level one
            // deeper than its parent.
            visitor.CurrentLevel++;
            // Children are visited only while CurrentLevel stays below MaxLevel. Example: visiting
            // from level 0 with MaxLevel 1 raises the level to 1, the test 1 < 1 fails, and only
            // this element is visited. With MaxLevel 2, the set children are visited at level 1,
            // in the same order they are written to XML.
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
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Roles != null))
            {
                this.Roles.AcceptVisitor(visitor);
            }
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.TeamMembers != null))
            {
                this.TeamMembers.AcceptVisitor(visitor);
            }
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.CompanySpecificInfo != null))
            {
                this.CompanySpecificInfo.AcceptVisitor(visitor);
            }

            // Restores the level so that siblings visited after this element start from the same
            // depth.
            visitor.CurrentLevel--;
        }

        /// <summary>
        /// Writes a string that contains the XML representation of this element.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            // Attributes are emitted right after the base call and before any child element,
            // because XmlWriter accepts attributes only ahead of the element's content. Null
            // values are omitted rather than written as empty attributes.
            if (this.FIdClass != null)
            {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(this.FIdClass);
                xmlWriter.WriteEndAttribute();
            }

            if (this.FNamespace != null)
            {
                xmlWriter.WriteStartAttribute("F-NAMESPACE");
                xmlWriter.WriteString(this.FNamespace);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Id != null)
            {
                xmlWriter.WriteStartAttribute("ID");
                xmlWriter.WriteString(this.Id);
                xmlWriter.WriteEndAttribute();
            }
            // SHORT-NAME is written without a null check, so ShortName must be set before this
            // method is called. Each child's own WriteAsXml adds only its attributes and content
            // between the start and end element written here.
            xmlWriter.WriteStartElement("SHORT-NAME", XmlFormatHelpers.NamespaceUrl);
            this.ShortName.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();

            // Optional children are written only when set, in the same order that ReadFromXml
            // expects them.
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

            if (this.Roles != null)
            {
                xmlWriter.WriteStartElement("ROLES", XmlFormatHelpers.NamespaceUrl);
                this.Roles.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.TeamMembers != null)
            {
                xmlWriter.WriteStartElement("TEAM-MEMBERS", XmlFormatHelpers.NamespaceUrl);
                this.TeamMembers.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.CompanySpecificInfo != null)
            {
                xmlWriter.WriteStartElement("COMPANY-SPECIFIC-INFO", XmlFormatHelpers.NamespaceUrl);
                this.CompanySpecificInfo.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the XML representation from a XmlReader.
        /// The current node of this XmlReader remains the node this ReadFromXml
        /// element ended at (it does not go after that node anymore).
        /// 
        /// </summary>
        /// <param name="xmlReader">The XmlReader.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Besides the six attributes shared by every element in this file, this loop also
            // fills the three attributes that belong to CompanyData; any other name is skipped.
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
                else if (xmlReader.LocalName == "F-ID-CLASS")
                {
                    this.FIdClass = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "F-NAMESPACE")
                {
                    this.FNamespace = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID")
                {
                    this.Id = xmlReader.ReadContentAsString();
                }
            }

            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Moves onto the first child. From here each child is matched at most once, in the
            // same fixed order the writer uses.
            xmlReader.Read();
            // Each step tests the current node. When the named element is not there, the step is
            // skipped and that property is left unchanged.
            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "SHORT-NAME")
            {
                // A new child is created and assigned before reading, so it replaces any earlier
                // child and is attached through the setter.
                this.ShortName = new ShortName();
                this.ShortName.ReadFromXml(xmlReader);
                // The child's ReadFromXml stops on its own end element or self-closing tag; this
                // Read steps past it to the next sibling or to this element's end element.
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "LONG-NAME")
            {
                this.LongName = new LongName();
                this.LongName.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "DESC")
            {
                this.Desc = new Desc();
                this.Desc.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "CATEGORY")
            {
                this.Category = new Category();
                this.Category.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "ADMIN-DATA")
            {
                this.AdminData = new AdminData();
                this.AdminData.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "ROLES")
            {
                this.Roles = new Roles();
                this.Roles.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "TEAM-MEMBERS")
            {
                this.TeamMembers = new TeamMembers();
                this.TeamMembers.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "COMPANY-SPECIFIC-INFO")
            {
                this.CompanySpecificInfo = new CompanySpecificInfo();
                this.CompanySpecificInfo.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // A child that is out of order, repeated or unknown, or a whitespace node if the
            // reader reports one, stops the sequence above and leaves the reader off the end
            // element. Example: DESC placed before LONG-NAME is read, then the reader stops on
            // LONG-NAME and the error helper is called.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }

    /// <summary>
    /// List of CompanyData that points each added item's ParentElement at the collection. Add,
    /// AddNew and Insert hide the base methods with new rather than overriding them, so the parent
    /// is set only when they are called through this type; calls through a base-class reference
    /// reach the base methods instead.
    /// </summary>
    public class CompanyDataCollection : ContainerCatalog.Foundation.CatalogObjectCollection<CompanyData>, ICompanyDataCollection, ICatalogObjectCollection<CompanyData>, ICatalogObjectBase, System.Collections.IEnumerable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDataCollection"/> class.
        /// </summary>
        public CompanyDataCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDataCollection"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public CompanyDataCollection(ICatalogObjectBase parent) : base(parent)
        {
        }

        /// <summary>
        /// Stores the item through the base and then points its ParentElement at this collection;
        /// the item must not be null.
        /// </summary>
        public new void Add(CompanyData item)
        {
            base.Add(item);
            item.ParentElement = this;
        }

        /// <summary>
        /// Creates an empty CompanyData, appends it at the end and attaches it to this collection,
        /// returning it so the caller can fill it in.
        /// </summary>
        public new CompanyData AddNew()
        {
            CompanyData newElement = new CompanyData();
            base.Add(newElement);
            newElement.ParentElement = this;
            return newElement;
        }

        /// <summary>
        /// Inserts at the given index, leaving index handling to the base Insert, then attaches the
        /// item to this collection.
        /// </summary>
        public new void Insert(Int32 index, CompanyData item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }

    /// <summary>
    /// Element holding a text value plus four optional attributes: F-ID-CLASS, HYNAMES, HYTIME and
    /// ID-REF. It is read and written like Comment, with these attributes added.
    /// </summary>
    public class CompanyDataRef : ContainerCatalog.Foundation.CatalogObject, ICatalogObject, ICatalogObjectBase, System.IComparable, IXmlFormat
    {
        /// <summary>
        /// Attribute values; a null value means the attribute is omitted on write.
        /// </summary>
        private string _fIdClass;
        private string _hynames;
        private string _hytime;
        private string _idRef;
        private string _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDataRef"/> class.
        /// </summary>
        public CompanyDataRef()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDataRef"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public CompanyDataRef(ICatalogObjectBase parent) : base(parent)
        {
        }

        public string FIdClass
        {
            get { return _fIdClass; }
            set { _fIdClass = value; }
        }

        public string Hynames
        {
            get { return _hynames; }
            set { _hynames = value; }
        }

        public string Hytime
        {
            get { return _hytime; }
            set { _hytime = value; }
        }

        public string IdRef
        {
            get { return _idRef; }
            set { _idRef = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Writes a string that contains the XML representation of this element.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            // This element's own attributes go after the base call and before the text, since
            // XmlWriter accepts attributes only ahead of content. Each is written only when it is
            // not null.
            if (this.FIdClass != null)
            {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(this.FIdClass);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Hynames != null)
            {
                xmlWriter.WriteStartAttribute("HYNAMES");
                xmlWriter.WriteString(this.Hynames);
                xmlWriter.WriteEndAttribute();
            }

            if (this.Hytime != null)
            {
                xmlWriter.WriteStartAttribute("HYTIME");
                xmlWriter.WriteString(this.Hytime);
                xmlWriter.WriteEndAttribute();
            }

            if (this.IdRef != null)
            {
                xmlWriter.WriteStartAttribute("ID-REF");
                xmlWriter.WriteString(this.IdRef);
                xmlWriter.WriteEndAttribute();
            }

            // The text content follows all attributes; once it is written, no further attribute
            // can be added to this element.
            xmlWriter.WriteString(this.Value);
        }

        /// <summary>
        /// Reads the XML representation from a XmlReader.
        /// The current node of this XmlReader remains the node this ReadFromXml
        /// element ended at (it does not go after that node anymore).
        /// 
        /// </summary>
        /// <param name="xmlReader">The XmlReader.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Same attribute loop as Comment, extended with this element's four attributes. The
            // comparison on LocalName is case-sensitive, so an attribute spelled in lower case is
            // ignored.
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
                else if (xmlReader.LocalName == "F-ID-CLASS")
                {
                    this.FIdClass = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "HYNAMES")
                {
                    this.Hynames = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "HYTIME")
                {
                    this.Hytime = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID-REF")
                {
                    this.IdRef = xmlReader.ReadContentAsString();
                }
            }

            // From here the content handling matches Comment: return on a self-closing tag,
            // otherwise read optional text and require the end element.
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            xmlReader.Read();
            if ((xmlReader.NodeType == XmlNodeType.Text) && (!xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }

            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }

    /// <summary>
    /// Container element whose content is zero or more COMPANY-DATA children. They are stored in a
    /// lazily created CompanyDataCollection and written and read in list order.
    /// </summary>
    public class CompanyDatas : ContainerCatalog.Foundation.CatalogObject, ICatalogObject, ICatalogObjectBase, System.IComparable, IXmlFormat
    {
        /// <summary>
        /// Created on first access to CompanyDataCollection; the property has no setter, so once
        /// created this field is not replaced.
        /// </summary>
        private ICompanyDataCollection _companyDataCollection;
        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDatas"/> class.
        /// </summary>
        public CompanyDatas()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDatas"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public CompanyDatas(ICatalogObjectBase parent) : base(parent)
        {
        }

        /// <summary>
        /// Suppresses the code-analysis warning about calling overridable members from a
        /// constructor, raised for the collection constructor used in the getter below.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", MessageId = "ContainerCatalog.V3.CompanyDataCollection.#.ctor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase)")]
        public ICompanyDataCollection CompanyDataCollection
        {
            get
            {
                // Because creation is lazy, every read of this property yields a collection,
                // including the Count checks made while visiting and writing; the first read
                // creates an empty one with this object as its parent.
                if (_companyDataCollection == null)
                {
                    _companyDataCollection = new CompanyDataCollection(this);
                }

                return _companyDataCollection;
            }
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            visitor.CurrentLevel++;
            // The collection is visited as a single child, only when it holds items, and under the
            // same MaxLevel bound as other children.
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.CompanyDataCollection.Count > 0))
            {
                this.CompanyDataCollection.AcceptVisitor(visitor);
            }

            visitor.CurrentLevel--;
        }

        /// <summary>
        /// Writes a string that contains the XML representation of this element.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            // Each item is wrapped in its own COMPANY-DATA element. An empty collection writes no
            // child elements, leaving only what the base writes.
            if (this.CompanyDataCollection.Count > 0)
            {
                foreach (CompanyData s in this.CompanyDataCollection)
                {
                    xmlWriter.WriteStartElement("COMPANY-DATA", XmlFormatHelpers.NamespaceUrl);
                    s.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Reads the XML representation from a XmlReader.
        /// The current node of this XmlReader remains the node this ReadFromXml
        /// element ended at (it does not go after that node anymore).
        /// 
        /// </summary>
        /// <param name="xmlReader">The XmlReader.</param>
        public override void ReadFromXml(XmlReader xmlReader)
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
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Moves onto the first child, which is either a COMPANY-DATA element or, for an empty
            // list, the end element.
            xmlReader.Read();
            
            // Consumes consecutive COMPANY-DATA elements and stops at the first node of any other
            // kind or name. Items are appended to whatever the collection already holds, so
            // reading twice into one object doubles the list rather than replacing it.
            while ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "COMPANY-DATA")
            {
                // Constructed with this object as parent and added before its content is read, so
                // the collection holds items in document order.
                CompanyData newCompanyData = new CompanyData(this);
                this.CompanyDataCollection.Add(newCompanyData);
                newCompanyData.ReadFromXml(xmlReader);
                // Steps past the item's end element or self-closing tag to the next sibling.
                xmlReader.Read();
            }

            // Any other element inside, or a whitespace node if the reader reports one, stops the
            // loop and is reported here.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }

    /// <summary>
    /// Element with four children in a fixed order: COMPANY-DATA-REF, which is always written,
    /// followed by optional DOC-LABEL, TEAM-MEMBER-REF and SDGS.
    /// </summary>
    public class CompanyDocInfo : ContainerCatalog.Foundation.CatalogObject, ICatalogObject, ICatalogObjectBase, System.IComparable, IXmlFormat
    {
        private CompanyDataRef _companyDataRef;
        private DocLabel _docLabel;
        private TeamMemberRef _teamMemberRef;
        private Sdgs _sdgs;
        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDocInfo"/> class.
        /// </summary>
        public CompanyDocInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDocInfo"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public CompanyDocInfo(ICatalogObjectBase parent) : base(parent)
        {
        }

        /// <summary>
        /// The setter attaches the assigned child to this object, like the other child properties
        /// here; assigning null only clears the field.
        /// </summary>
        public CompanyDataRef CompanyDataRef
        {
            get { return _companyDataRef; }
            set
            {
                _companyDataRef = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public DocLabel DocLabel
        {
            get { return _docLabel; }
            set
            {
                _docLabel = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public TeamMemberRef TeamMemberRef
        {
            get { return _teamMemberRef; }
            set
            {
                _teamMemberRef = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Sdgs Sdgs
        {
            get { return _sdgs; }
            set
            {
                _sdgs = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// Replaces any existing DOC-LABEL child with a new, empty one attached to this object and
        /// returns it. AddNewTeamMemberRef and AddNewSdgs do the same for their children.
        /// </summary>
        public DocLabel AddNewDocLabel()
        {
            this.DocLabel = new DocLabel();
            return this.DocLabel;
        }

        public TeamMemberRef AddNewTeamMemberRef()
        {
            this.TeamMemberRef = new TeamMemberRef();
            return this.TeamMemberRef;
        }

        public Sdgs AddNewSdgs()
        {
            this.Sdgs = new Sdgs();
            return this.Sdgs;
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // Same walk as in CompanyData: this element first, then each set child in XML order
            // while CurrentLevel is below MaxLevel, with the level restored afterwards.
            visitor.Visit(this);
            visitor.CurrentLevel++;
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.CompanyDataRef != null))
            {
                this.CompanyDataRef.AcceptVisitor(visitor);
            }
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.DocLabel != null))
            {
                this.DocLabel.AcceptVisitor(visitor);
            }
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.TeamMemberRef != null))
            {
                this.TeamMemberRef.AcceptVisitor(visitor);
            }
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (this.Sdgs != null))
            {
                this.Sdgs.AcceptVisitor(visitor);
            }

            visitor.CurrentLevel--;
        }

        /// <summary>
        /// Writes a string that contains the XML representation of this element.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            // COMPANY-DATA-REF is written without a null check, so CompanyDataRef must be set
            // before this method is called.
            xmlWriter.WriteStartElement("COMPANY-DATA-REF", XmlFormatHelpers.NamespaceUrl);
            this.CompanyDataRef.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();

            if (this.DocLabel != null)
            {
                xmlWriter.WriteStartElement("DOC-LABEL", XmlFormatHelpers.NamespaceUrl);
                this.DocLabel.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (this.TeamMemberRef != null)
            {
                xmlWriter.WriteStartElement("TEAM-MEMBER-REF", XmlFormatHelpers.NamespaceUrl);
                this.TeamMemberRef.WriteAsXml(xmlWriter);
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
        /// Reads the XML representation from a XmlReader.
        /// The current node of this XmlReader remains the node this ReadFromXml
        /// element ended at (it does not go after that node anymore).
        /// 
        /// </summary>
        /// <param name="xmlReader">The XmlReader.</param>
        public override void ReadFromXml(XmlReader xmlReader)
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
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Steps into the content. Each of the four children below is matched at most once, in
            // the order the writer emits them.
            xmlReader.Read();
            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "COMPANY-DATA-REF")
            {
                // Created without a parent and then attached through the setter, replacing any
                // earlier reference child.
                this.CompanyDataRef = new CompanyDataRef();
                this.CompanyDataRef.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "DOC-LABEL")
            {
                this.DocLabel = new DocLabel();
                this.DocLabel.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "TEAM-MEMBER-REF")
            {
                this.TeamMemberRef = new TeamMemberRef();
                this.TeamMemberRef.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if ((xmlReader.NodeType == XmlNodeType.Element) && xmlReader.LocalName == "SDGS")
            {
                this.Sdgs = new Sdgs();
                this.Sdgs.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            // Children that are out of order or unexpected leave the reader short of the end
            // element and are reported here. Example: SDGS placed before DOC-LABEL is read, then
            // the reader stops on DOC-LABEL.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }

    /// <summary>
    /// List of CompanyDocInfo with the same parent-tracking Add, AddNew and Insert as
    /// CompanyDataCollection. These hide the base methods, so only calls through this type set
    /// ParentElement.
    /// </summary>
    public class CompanyDocInfoCollection : ContainerCatalog.Foundation.CatalogObjectCollection<CompanyDocInfo>, ICompanyDocInfoCollection, ICatalogObjectCollection<CompanyDocInfo>, ICatalogObjectBase, System.Collections.IEnumerable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDocInfoCollection"/> class.
        /// </summary>
        public CompanyDocInfoCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyDocInfoCollection"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public CompanyDocInfoCollection(ICatalogObjectBase parent) : base(parent)
        {
        }

        /// <summary>
        /// Stores the item through the base, then attaches it to this collection; the item must not
        /// be null.
        /// </summary>
        public new void Add(CompanyDocInfo item)
        {
            base.Add(item);
            item.ParentElement = this;
        }

        /// <summary>
        /// Appends a new, empty CompanyDocInfo attached to this collection and returns it for the
        /// caller to fill in.
        /// </summary>
        public new CompanyDocInfo AddNew()
        {
            CompanyDocInfo newElement = new CompanyDocInfo();
            base.Add(newElement);
            newElement.ParentElement = this;
            return newElement;
        }

        /// <summary>
        /// Inserts at the given index through the base, then attaches the item to this collection.
        /// </summary>
        public new void Insert(Int32 index, CompanyDocInfo item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }
}
