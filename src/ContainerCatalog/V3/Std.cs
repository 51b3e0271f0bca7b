/*
 * Models one STD catalog element as a small object tree that can be written to XML, read back from
 * XML and walked by a visitor. The two string attributes and seven child objects are kept in
 * fields. Each child's property setter links the child back to this object through ParentElement,
 * so parsed children and children from the AddNew helpers are both attached without extra work.
 * WriteAsXml emits the attributes first and then the children in a fixed order. ReadFromXml
 * recognises children only in that same order. AcceptVisitor walks the same children depth-first,
 * bounded by the visitor's MaxLevel.
 */
#region Using Directives

using System.Xml;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    ///Corresponds to XML schema complex type "STD".
    ///</summary>
    public class Std : CatalogObject, IXmlFormat
    {
        /// <summary>
        /// Written as the F-ID-CLASS attribute; null leaves the attribute out, while an empty
        /// string still writes it with no value.
        /// </summary>
        private string _fIdClass;
        private string _id;
        /// <summary>
        /// Child objects. Each stays null until it is assigned, created by an AddNew method or
        /// parsed. AcceptVisitor skips a null child, and so does WriteAsXml for every child except
        /// ShortName and LongName1.
        /// </summary>
        private ShortName _shortName;
        private LongName1 _longName1;
        private Subtitle _subtitle;
        private State1 _state1;
        private Date1 _date1;
        private Url _url;
        private Position _position;

        /// <summary>
        /// An instance built this way has no parent until some owner's setter assigns its
        /// ParentElement, which is how this class attaches the children it creates.
        /// </summary>
        public Std()
        {
        }

        /// <summary>
        /// Hands the parent to CatalogObject; the children of this object are linked through their
        /// ParentElement instead of this constructor.
        /// </summary>
        public Std(ICatalogObjectBase parent): base(parent)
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
        /// Assigning a child also points the child's ParentElement here, so an object moved from
        /// another owner now reports this one as its parent. Assigning null only clears the field
        /// and leaves the old child's ParentElement as it was.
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

        public LongName1 LongName1
        {
            get
            {
                return _longName1;
            }
            set
            {
                _longName1 = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Subtitle Subtitle
        {
            get
            {
                return _subtitle;
            }
            set
            {
                _subtitle = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public State1 State1
        {
            get
            {
                return _state1;
            }
            set
            {
                _state1 = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Date1 Date1
        {
            get
            {
                return _date1;
            }
            set
            {
                _date1 = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Url Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        public Position Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
                if (value != null)
                {
                    value.ParentElement = this;
                }
            }
        }

        /// <summary>
        /// Replaces any existing Subtitle with a fresh empty one, which the setter links to this
        /// object, and returns it for the caller to fill.
        /// </summary>
        public Subtitle AddNewSubtitle()
        {
            Subtitle = new Subtitle();
            return Subtitle;
        }

        public State1 AddNewState1()
        {
            State1 = new State1();
            return State1;
        }

        public Date1 AddNewDate1()
        {
            Date1 = new Date1();
            return Date1;
        }

        public Url AddNewUrl()
        {
            Url = new Url();
            return Url;
        }

        public Position AddNewPosition()
        {
            Position = new Position();
            return Position;
        }

        /// <summary>
        /// Pre-order walk: this object is visited at the visitor's current level, then its children
        /// one level deeper. Example with CurrentLevel 0 and MaxLevel 1: Visit(this) runs, the
        /// level rises to 1, every check 1 &lt; 1 fails so no child is visited, and the level
        /// returns to 0.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);

            // The level is raised once for all children and lowered once at the end. Each child
            // call therefore starts at the same level, and the caller sees its level unchanged
            // afterwards.
            visitor.CurrentLevel = visitor.CurrentLevel + 1;
            // The limit is tested before every child. With MaxLevel 2 the children here are
            // visited at level 1, and each of them stops its own descendants at level 2.
            if (visitor.CurrentLevel < visitor.MaxLevel && ShortName != null)
            {
                ShortName.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && LongName1 != null)
            {
                LongName1.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Subtitle != null)
            {
                Subtitle.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && State1 != null)
            {
                State1.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Date1 != null)
            {
                Date1.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Url != null)
            {
                Url.AcceptVisitor(visitor);
            }
            if (visitor.CurrentLevel < visitor.MaxLevel && Position != null)
            {
                Position.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel = visitor.CurrentLevel - 1;
        }

        /// <summary>
        ///Write the object content as xml.
        ///</summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // The caller opens and closes this object's element, exactly as this method does for
            // each child, so only attributes and inner content are written here.
            base.WriteAsXml(xmlWriter);
            // Attributes must come before any child element, because XmlWriter accepts attributes
            // only while the start tag is still open.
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
            // SHORT-NAME and LONG-NAME-1 are written without a null check, so both must be set
            // before writing; the remaining children are optional.
            xmlWriter.WriteStartElement("SHORT-NAME", XmlFormatHelpers.NamespaceUrl);
            ShortName.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("LONG-NAME-1", XmlFormatHelpers.NamespaceUrl);
            LongName1.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();

            // Optional children follow the fixed order that ReadFromXml expects when reading them
            // back.
            if (Subtitle != null)
            {
                xmlWriter.WriteStartElement("SUBTITLE", XmlFormatHelpers.NamespaceUrl);
                Subtitle.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (State1 != null)
            {
                xmlWriter.WriteStartElement("STATE-1", XmlFormatHelpers.NamespaceUrl);
                State1.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Date1 != null)
            {
                xmlWriter.WriteStartElement("DATE-1", XmlFormatHelpers.NamespaceUrl);
                Date1.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Url != null)
            {
                xmlWriter.WriteStartElement("URL", XmlFormatHelpers.NamespaceUrl);
                Url.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (Position != null)
            {
                xmlWriter.WriteStartElement("POSITION", XmlFormatHelpers.NamespaceUrl);
                Position.WriteAsXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        ///Read the object content from xml.
        ///</summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // The reader starts on this element's start tag. Each attribute is matched by local
            // name: S, SI, SYSCOND, T, TI and VIEW go to inherited properties, F-ID-CLASS and ID
            // go to this class, and any other attribute is ignored.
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
            // Returns from the attribute list to the element node, so that IsEmptyElement and Read
            // refer to the element itself.
            xmlReader.MoveToElement();
            // For a self-closing STD the reader is left on the element with every child still
            // null; the caller's following Read moves past it.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();
            // Each child is tried once, in schema order. When a child's reader stops as this one
            // does, on its end tag or on a self-closing child, the following Read steps to the
            // next sibling. Example: for SHORT-NAME followed directly by URL, SHORT-NAME is
            // parsed, the tests for LONG-NAME-1 through DATE-1 fail, and URL is parsed next.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SHORT-NAME")
            {
                ShortName = new ShortName();
                ShortName.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "LONG-NAME-1")
            {
                LongName1 = new LongName1();
                LongName1.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SUBTITLE")
            {
                Subtitle = new Subtitle();
                Subtitle.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "STATE-1")
            {
                State1 = new State1();
                State1.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "DATE-1")
            {
                Date1 = new Date1();
                Date1.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "URL")
            {
                Url = new Url();
                Url.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "POSITION")
            {
                Position = new Position();
                Position.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // After the last recognised child the reader must be on STD's end tag. A child that is
            // out of order or unknown lands here instead and is reported through
            // HandleXmlFormatError.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
