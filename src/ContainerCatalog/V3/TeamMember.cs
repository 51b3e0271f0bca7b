/*
 * Models a TEAM-MEMBER catalog element as an object with two string attributes and fourteen
 * optional-looking child objects, most of them contact details. Every child setter links the child
 * back through ParentElement, so objects created by ReadFromXml or by the AddNew helpers are
 * attached to this member. WriteAsXml writes the attributes and then the children in one fixed
 * order, and ReadFromXml accepts children only in that same order, tolerating gaps. AcceptVisitor
 * visits this member and then each present child one level deeper, within the visitor's MaxLevel.
 */
#region Using Directives

using System.Xml;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    ///Corresponds to XML schema complex type "TEAM-MEMBER".
    ///</summary>
    public class TeamMember : CatalogObject, IXmlFormat
    {
        /// <summary>
        /// Becomes the F-ID-CLASS attribute on write; null suppresses the attribute.
        /// </summary>
        private string _fIdClass;
        /// <summary>
        /// Becomes the ID attribute on write and is filled from an ID attribute on read; null
        /// suppresses it.
        /// </summary>
        private string _id;
        /// <summary>
        /// The only child written unconditionally, so it must be non-null before WriteAsXml is
        /// called.
        /// </summary>
        private ShortName _shortName;
        /// <summary>
        /// Remaining children; each is null until assigned, parsed or created by its AddNew method.
        /// A null child is skipped when writing and when visiting.
        /// </summary>
        private LongName _longName;
        private Desc _desc;
        private Category _category;
        private Roles _roles;
        private Department _department;
        private Address _address;
        private Zip _zip;
        private City _city;
        private Phone _phone;
        private Fax _fax;
        private Email _email;
        private Homepage _homepage;
        /// <summary>
        /// Child holding references to other team members; it is handled like every other child
        /// here and is written last.
        /// </summary>
        private TeamMemberRefs _teamMemberRefs;

        /// <summary>
        /// Used for members built in code or by an owner's reader; the parent link is set later by
        /// whoever assigns this member to a property.
        /// </summary>
        public TeamMember()
        {
        }

        /// <summary>
        /// Passes the parent to CatalogObject, whereas the children of this member are linked
        /// through their ParentElement setters.
        /// </summary>
        public TeamMember(ICatalogObjectBase parent): base(parent)
        {
        }

        public string FIdClass
        {
            get
            {
                return _fIdClass;
            }
            set
            {
                _fIdClass = value;
            }
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Each child setter stores the value and, when it is not null, makes this member its
        /// ParentElement. Clearing with null leaves the removed child's ParentElement untouched.
        /// </summary>
        public ShortName ShortName
        {
            get
            {
                return _shortName;
            }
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
            get
            {
                return _longName;
            }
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
            get
            {
                return _desc;
            }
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
            get
            {
                return _category;
            }
            set
            {
                _category = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// Same linking rule as the other children: the parent is updated on every non-null
        /// assignment, including re-assigning the same object.
        /// </summary>
        public Roles Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                _roles = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Department Department
        {
            get
            {
                return _department;
            }
            set
            {
                _department = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Address Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Zip Zip
        {
            get
            {
                return _zip;
            }
            set
            {
                _zip = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public City City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Phone Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Fax Fax
        {
            get
            {
                return _fax;
            }
            set
            {
                _fax = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Email Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Homepage Homepage
        {
            get
            {
                return _homepage;
            }
            set
            {
                _homepage = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public TeamMemberRefs TeamMemberRefs
        {
            get
            {
                return _teamMemberRefs;
            }
            set
            {
                _teamMemberRefs = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// Each AddNew method replaces the current child with a new empty instance, links it
        /// through the setter and returns it. A previously held child is dropped from this member
        /// without being changed.
        /// </summary>
        public LongName AddNewLongName()
        {
            LongName = new LongName();
            return LongName;
        }

        public Desc AddNewDesc()
        {
            Desc = new Desc();
            return Desc;
        }

        public Category AddNewCategory()
        {
            Category = new Category();
            return Category;
        }

        public Roles AddNewRoles()
        {
            Roles = new Roles();
            return Roles;
        }

        public Department AddNewDepartment()
        {
            Department = new Department();
            return Department;
        }

        /// <summary>
        /// Example: AddNewAddress() followed by AddNewAddress() leaves only the second Address
        /// attached, and the first still reports this member as its ParentElement.
        /// </summary>
        public Address AddNewAddress()
        {
            Address = new Address();
            return Address;
        }

        public Zip AddNewZip()
        {
            Zip = new Zip();
            return Zip;
        }

        public City AddNewCity()
        {
            City = new City();
            return City;
        }

        public Phone AddNewPhone()
        {
            Phone = new Phone();
            return Phone;
        }

        public Fax AddNewFax()
        {
            Fax = new Fax();
            return Fax;
        }

        public Email AddNewEmail()
        {
            Email = new Email();
            return Email;
        }

        public Homepage AddNewHomepage()
        {
            Homepage = new Homepage();
            return Homepage;
        }

        /// <summary>
        /// Creates a fresh TeamMemberRefs linked to this member, replacing any existing one.
        /// </summary>
        public TeamMemberRefs AddNewTeamMemberRefs()
        {
            TeamMemberRefs = new TeamMemberRefs();
            return TeamMemberRefs;
        }

        /// <summary>
        /// Visits this member first and then its present children in the same order they are
        /// written. Example with CurrentLevel 0 and MaxLevel 3: the member is visited at level 0,
        /// children at level 1, their children at level 2, and nothing below that.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);

            // Raising the level once and lowering it at the end keeps the visitor's depth count
            // balanced, so sibling members visited after this one start from the same level.
            visitor.CurrentLevel = visitor.CurrentLevel + 1;
            // The limit test is repeated for each child; because each child call restores the
            // level, every child sees the same value.
            if (visitor.CurrentLevel < visitor.MaxLevel && ShortName != null)
            {
                ShortName.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && LongName != null)
            {
                LongName.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Desc != null)
            {
                Desc.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Category != null)
            {
                Category.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Roles != null)
            {
                Roles.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Department != null)
            {
                Department.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Address != null)
            {
                Address.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Zip != null)
            {
                Zip.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && City != null)
            {
                City.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Phone != null)
            {
                Phone.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Fax != null)
            {
                Fax.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Email != null)
            {
                Email.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Homepage != null)
            {
                Homepage.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && TeamMemberRefs != null)
            {
                TeamMemberRefs.AcceptVisitor(visitor);
            }
            // Restores the level the caller passed in.
            visitor.CurrentLevel = visitor.CurrentLevel - 1;
        }

        /// <summary>
        ///Write the object content as xml.
        ///</summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // The caller has opened the TEAM-MEMBER element, or whatever element it uses for this
            // member; this method writes only attributes and inner elements.
            base.WriteAsXml(xmlWriter);
            // Attributes must be emitted before the first child element, because XmlWriter accepts
            // attributes only while the start tag is open.
            if (FIdClass != null)
            {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(FIdClass);
                xmlWriter.WriteEndAttribute();
            }
            if (Id != null)
            {
                xmlWriter.WriteStartAttribute("ID");
                xmlWriter.WriteString(Id);
                xmlWriter.WriteEndAttribute();
            }
            // Written without a null check, which makes ShortName a precondition for writing.
            xmlWriter.WriteStartElement("SHORT-NAME", XmlFormatHelpers.NamespaceUrl);
            ShortName.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();

            // Optional children follow in a fixed order. Each child is wrapped in its own element
            // in XmlFormatHelpers.NamespaceUrl, and the child writes only its own content.
            if (LongName != null)
            {
                xmlWriter.WriteStartElement("LONG-NAME", XmlFormatHelpers.NamespaceUrl);
                LongName.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Desc != null)
            {
                xmlWriter.WriteStartElement("DESC", XmlFormatHelpers.NamespaceUrl);
                Desc.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Category != null)
            {
                xmlWriter.WriteStartElement("CATEGORY", XmlFormatHelpers.NamespaceUrl);
                Category.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Roles != null)
            {
                xmlWriter.WriteStartElement("ROLES", XmlFormatHelpers.NamespaceUrl);
                Roles.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Department != null)
            {
                xmlWriter.WriteStartElement("DEPARTMENT", XmlFormatHelpers.NamespaceUrl);
                Department.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Address != null)
            {
                xmlWriter.WriteStartElement("ADDRESS", XmlFormatHelpers.NamespaceUrl);
                Address.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Zip != null)
            {
                xmlWriter.WriteStartElement("ZIP", XmlFormatHelpers.NamespaceUrl);
                Zip.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (City != null)
            {
                xmlWriter.WriteStartElement("CITY", XmlFormatHelpers.NamespaceUrl);
                City.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Phone != null)
            {
                xmlWriter.WriteStartElement("PHONE", XmlFormatHelpers.NamespaceUrl);
                Phone.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Fax != null)
            {
                xmlWriter.WriteStartElement("FAX", XmlFormatHelpers.NamespaceUrl);
                Fax.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Email != null)
            {
                xmlWriter.WriteStartElement("EMAIL", XmlFormatHelpers.NamespaceUrl);
                Email.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Homepage != null)
            {
                xmlWriter.WriteStartElement("HOMEPAGE", XmlFormatHelpers.NamespaceUrl);
                Homepage.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            // Written last, which matches the last test in ReadFromXml.
            if (TeamMemberRefs != null)
            {
                xmlWriter.WriteStartElement("TEAM-MEMBER-REFS", XmlFormatHelpers.NamespaceUrl);
                TeamMemberRefs.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        ///Read the object content from xml.
        ///</summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // The reader starts on the member's start tag. The six inherited attributes and
            // F-ID-CLASS and ID are taken by local name, and any other attribute is ignored.
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "S")
                {
                    S = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SI")
                {
                    Si = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SYSCOND")
                {
                    Syscond = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "T")
                {
                    T = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "TI")
                {
                    Ti  = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VIEW")
                {
                    View = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "F-ID-CLASS")
                {
                    FIdClass = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "ID")
                {
                    Id = xmlReader.ReadContentAsString();
                }
            }
            // Returns to the element node after the attribute walk, so that the emptiness test
            // refers to the element.
            xmlReader.MoveToElement();
            // A self-closing member keeps every child null, and the reader stays on the element
            // for the caller's next Read.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // Moves to the first child node of the member.
            xmlReader.Read();
            // Children are matched in one pass, in the order WriteAsXml uses. The Read after each
            // child moves past the node where the child's reader stopped, so the next test sees
            // the following sibling.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SHORT-NAME")
            {
                ShortName = new ShortName();
                ShortName.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // A missing child just fails its test and leaves the reader where it was. Example:
            // SHORT-NAME then EMAIL skips the tests for LONG-NAME through FAX and parses EMAIL.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "LONG-NAME")
            {
                LongName = new LongName();
                LongName.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "DESC")
            {
                Desc = new Desc();
                Desc.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "CATEGORY")
            {
                Category = new Category();
                Category.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "ROLES")
            {
                Roles = new Roles();
                Roles.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "DEPARTMENT")
            {
                Department = new Department();
                Department.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "ADDRESS")
            {
                Address = new Address();
                Address.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // Example of order sensitivity: ZIP placed after CITY is not matched here, because
            // this test has already run before CITY is reached. The reader then arrives at the end
            // check on ZIP.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "ZIP")
            {
                Zip = new Zip();
                Zip.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "CITY")
            {
                City = new City();
                City.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "PHONE")
            {
                Phone = new Phone();
                Phone.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "FAX")
            {
                Fax = new Fax();
                Fax.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "EMAIL")
            {
                Email = new Email();
                Email.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "HOMEPAGE")
            {
                Homepage = new Homepage();
                Homepage.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // Last child test; after it the reader should be on the member's end tag.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "TEAM-MEMBER-REFS")
            {
                TeamMemberRefs = new TeamMemberRefs();
                TeamMemberRefs.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // Any node left over, such as an unknown or out-of-order child, is reported through
            // HandleXmlFormatError with the expected end-tag message.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
