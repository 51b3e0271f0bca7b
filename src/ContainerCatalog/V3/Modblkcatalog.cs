/*
 * Defines catalog nodes that read and write themselves as XML on top of the shared CatalogObject
 * base. The leaf types hold a text Value, and some also carry an L or TYPE attribute; Files and
 * IssuedBy instead own child collections of File and L10 items. Each ReadFromXml first copies the
 * attributes S, SI, SYSCOND, T, TI and VIEW, plus any of its own, then consumes the element's
 * content and stops on its EndElement. A container's loop therefore needs only one Read per child
 * to reach the next sibling. Each WriteAsXml writes into an element the caller has already opened,
 * so the caller owns the start and end tags. The typed collections point each added or inserted
 * item's ParentElement at the collection itself.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
    using System;
    using System.Collections;
    using System.Xml;
    
    /// <summary>
    /// Text leaf: its whole content is the Value string, and it has no attributes beyond the shared
    /// set handled by the base properties.
    /// </summary>
    public class Email : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Stays null until it is set or read, because ReadFromXml assigns it only when the first
        /// child is a Text node.
        /// </summary>
        private string _value;
        
        public Email()
        {
        }
        
        public Email(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Writes into an element the caller has already opened. base.WriteAsXml must run before
        /// WriteString: XmlWriter accepts attributes only before content, so anything the base
        /// emits as an attribute has to come first.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Attributes are matched on LocalName alone, so a prefixed S still lands in S, and unknown
        /// attribute names are skipped without error. On return the reader sits on this element's
        /// EndElement, or on the element itself when it is self-closing, and the caller's next Read
        /// moves past it.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // MoveToElement must come before the IsEmptyElement test. While the reader sits on an
            // attribute, IsEmptyElement reports false, so a self-closing element would fall
            // through to the Read below and consume the following sibling.
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // Read moves onto the first child. For content "abc" it lands on the Text node; for an
            // element written as an open and close tag with nothing between, it lands straight on
            // the EndElement and Value is left unchanged.
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                // ReadContentAsString consumes the text and advances, so the reader next sits on
                // the node after the text, which for plain leaf content is the EndElement checked
                // below.
                this.Value = xmlReader.ReadContentAsString();
            }
            // A first child that is not Text, such as a nested element, reaches this check and is
            // reported through HandleXmlFormatError; this method does not move the reader past it.
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Same shape as Email: a single text Value, the shared attribute set, and no attributes of its
    /// own.
    /// </summary>
    public class Fax : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Null until assigned or until a Text child is read; an empty element leaves it null.
        /// </summary>
        private string _value;
        
        public Fax()
        {
        }
        
        public Fax(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Written after base.WriteAsXml for the same ordering reason as in Email. Value goes to
        /// WriteString with no null check, unlike Ie's TYPE attribute.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Follows the same sequence as Email.ReadFromXml: attributes first, an early return for a
        /// self-closing element, an optional Text value, then the EndElement check.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returning to the element node is what makes the self-closing test below meaningful
            // after the attribute loop.
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                // Only a Text first child is captured; whatever follows the text must be the
                // EndElement for the check below to pass.
                this.Value = xmlReader.ReadContentAsString();
            }
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Container node, also marked as an IAblock_ChoiceItem, that owns an ordered collection of
    /// File children and writes each one inside its own FILE element.
    /// </summary>
    public class Files : CatalogObject, IAblock_ChoiceItem, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Created lazily by the FileCollection getter and never replaced afterwards, so every
        /// caller shares the same instance.
        /// </summary>
        private IFileCollection _fileCollection;
        
        public Files()
        {
        }
        
        public Files(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        /// <summary>
        /// Because it is created on first get, callers never see null. Even a read-only Count check
        /// allocates the collection, and AcceptVisitor and WriteAsXml both make one.
        /// </summary>
        public IFileCollection FileCollection
        {
            get
            {
                if ((this._fileCollection == null))
                {
                    this._fileCollection = new FileCollection(this);
                }
                return this._fileCollection;
            }
        }
        
        /// <summary>
        /// Visits this node before its children, then raises CurrentLevel for the descent. With
        /// CurrentLevel 0 and MaxLevel 1, the increment gives 1 and the test 1 &lt; 1 fails, so the
        /// files are skipped; with MaxLevel 2 they are visited at level 1. The decrement runs in
        /// both cases, so later siblings see the original level.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit<Files>(this);
            ++visitor.CurrentLevel;
            if (((visitor.CurrentLevel < visitor.MaxLevel) 
                        && (this.FileCollection.Count > 0)))
            {
                this.FileCollection.AcceptVisitor(visitor);
            }
            --visitor.CurrentLevel;
        }
        
        /// <summary>
        /// Each file is framed by a FILE start and end tag in XmlFormatHelpers.NamespaceUrl,
        /// because File.WriteAsXml is called into an element that is already open. Files are
        /// written in enumeration order, which is also the order ReadFromXml appends them.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            // With an empty collection nothing follows the base output, so the element is written
            // with no children.
            if ((this.FileCollection.Count > 0))
            {
                IEnumerator enumerator = this.FileCollection.GetEnumerator();
                for (
                ; enumerator.MoveNext(); 
                )
                {
                    File file = ((File)(enumerator.Current));
                    xmlWriter.WriteStartElement("FILE", XmlFormatHelpers.NamespaceUrl);
                    file.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        
        /// <summary>
        /// Reads the shared attributes as Email.ReadFromXml does, then a run of consecutive FILE
        /// child elements. Items are appended to the existing FileCollection and nothing clears it
        /// first, so reading into an object that already holds files keeps the old ones ahead of
        /// the new ones.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // Steps from the start tag to the first child; when the element has no children this
            // lands on the EndElement and the loop below runs zero times.
            xmlReader.Read();
            // Children are accepted by LocalName FILE regardless of namespace. The loop stops at
            // the first node that is not such an element, including text or whitespace between
            // children when the reader reports those.
            while (((xmlReader.NodeType == XmlNodeType.Element) 
                        && (xmlReader.LocalName == "FILE")))
            {
                // The item is added before it reads its own content, so it already sits in the
                // collection while File.ReadFromXml runs.
                File item = new File(this);
                this.FileCollection.Add(item);
                item.ReadFromXml(xmlReader);
                // This single Read steps to the next sibling only if the child's ReadFromXml, like
                // those in this file, stopped on the child's last node.
                xmlReader.Read();
            }
            // Once the loop ends, anything other than this element's EndElement, for instance a
            // child with another name, is reported through HandleXmlFormatError.
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Text leaf identical in behaviour to Email and Fax: a single string Value with only the
    /// shared attributes.
    /// </summary>
    public class Ft : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Null unless it is assigned or a Text child is read.
        /// </summary>
        private string _value;
        
        public Ft()
        {
        }
        
        public Ft(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Base output first, then the text; reversing these would make any base attribute write
        /// fail once content has started.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Uses the same attribute chain and content steps as Email.ReadFromXml, including the
        /// early return for a self-closing element, where the reader stays on the element node.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // For a non-empty element the reader moves to its first child, which decides whether
            // Value is set.
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }
            // Reaching here on anything but the EndElement means the content was not a single text
            // run.
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Another plain text leaf: a string Value plus the shared attribute set, read and written like
    /// Email.
    /// </summary>
    public class Homepage : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Null until assigned or until a Text child is read.
        /// </summary>
        private string _value;
        
        public Homepage()
        {
        }
        
        public Homepage(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Writes only attributes from the base and the text; the surrounding element tags come
        /// from the caller.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// On return the reader is on this element's EndElement, or on the element itself if
        /// self-closing, which is the position a container's loop expects before its next Read.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // An element such as an open and close tag with nothing between skips the Text branch
            // and goes straight to the EndElement check, which passes.
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Text leaf that also carries an optional TYPE attribute beside the shared attributes.
    /// </summary>
    public class Ie : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Null unless a TYPE attribute was read or the property was set; null suppresses the
        /// attribute on write.
        /// </summary>
        private string _type;
        
        /// <summary>
        /// Holds the element's text content; null when the element is empty.
        /// </summary>
        private string _value;
        
        public Ie()
        {
        }
        
        public Ie(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// TYPE is written only when Type is non-null, so an Ie read from an element without TYPE
        /// writes back without it, while an empty string still produces TYPE with an empty value.
        /// The attribute has to precede WriteString(Value), because XmlWriter accepts no more
        /// attributes once content has started.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            if ((this.Type != null))
            {
                xmlWriter.WriteStartAttribute("TYPE");
                xmlWriter.WriteString(this.Type);
                xmlWriter.WriteEndAttribute();
            }
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// TYPE is added as the last branch of the attribute chain; since every name is distinct,
        /// the branch order does not change the result. A missing TYPE leaves Type as it was before
        /// the call.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                    else
                                    {
                                        if ((xmlReader.LocalName == "TYPE"))
                                        {
                                            this.Type = xmlReader.ReadContentAsString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // After the attributes, the content is handled exactly as in Email: an optional Text
            // value, then the required EndElement.
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Container counterpart of Files for L10 items: it holds an L10Collection and writes each
    /// entry as an L-10 element.
    /// </summary>
    public class IssuedBy : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Created lazily by the L10s getter, so it is null only until the first access.
        /// </summary>
        private IL10Collection _l10s;
        
        public IssuedBy()
        {
        }
        
        public IssuedBy(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        /// <summary>
        /// Never returns null. Counting or enumerating through this getter creates an empty
        /// L10Collection owned by this node.
        /// </summary>
        public IL10Collection L10s
        {
            get
            {
                if ((this._l10s == null))
                {
                    this._l10s = new L10Collection(this);
                }
                return this._l10s;
            }
        }
        
        /// <summary>
        /// Same depth rule as Files.AcceptVisitor: this node is visited, and its L10 items are
        /// visited only while the raised CurrentLevel stays below MaxLevel and the collection is
        /// non-empty. The level is restored afterwards in either case.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit<IssuedBy>(this);
            ++visitor.CurrentLevel;
            if (((visitor.CurrentLevel < visitor.MaxLevel) 
                        && (this.L10s.Count > 0)))
            {
                this.L10s.AcceptVisitor(visitor);
            }
            --visitor.CurrentLevel;
        }
        
        /// <summary>
        /// Each L10 is wrapped in an L-10 element in XmlFormatHelpers.NamespaceUrl, and
        /// L10.WriteAsXml fills in its L attribute and text. An empty collection writes no
        /// children.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            if ((this.L10s.Count > 0))
            {
                IEnumerator enumerator = this.L10s.GetEnumerator();
                for (
                ; enumerator.MoveNext(); 
                )
                {
                    L10 l = ((L10)(enumerator.Current));
                    xmlWriter.WriteStartElement("L-10", XmlFormatHelpers.NamespaceUrl);
                    l.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        
        /// <summary>
        /// Reads the shared attributes, then consecutive children whose LocalName is L-10,
        /// appending each to L10s without clearing earlier entries.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // Moves onto the first child; with no children the reader is already on the EndElement
            // and the loop is skipped.
            xmlReader.Read();
            while (((xmlReader.NodeType == XmlNodeType.Element) 
                        && (xmlReader.LocalName == "L-10")))
            {
                // The item is added before L10.ReadFromXml runs, so its ParentElement is already
                // set to the collection while it reads.
                L10 item = new L10(this);
                this.L10s.Add(item);
                item.ReadFromXml(xmlReader);
                // L10.ReadFromXml stops on the child's EndElement, or on the child itself when it
                // is self-closing, so this Read moves to the next sibling or to this element's
                // EndElement.
                xmlReader.Read();
            }
            // A child with any name other than L-10 ends the loop and lands here, where it is
            // reported as a format error.
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Text leaf with an L attribute, shaped the same as L2 and L10; L1Collection holds these.
    /// </summary>
    public class L1 : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Set from the L attribute when present, otherwise left as it was; it is written back even
        /// when null.
        /// </summary>
        private string _l;
        
        private string _value;
        
        public L1()
        {
        }
        
        public L1(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        /// <summary>
        /// No validation is applied; any string, including null, is accepted and later written as
        /// the L attribute.
        /// </summary>
        public string L
        {
            get
            {
                return this._l;
            }
            set
            {
                this._l = value;
            }
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// L is written unconditionally, unlike Ie's TYPE, so an item read from an element without
        /// L gains an L attribute when written back. It must come before WriteString(Value) because
        /// attributes cannot follow content.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteStartAttribute("L");
            xmlWriter.WriteString(this.L);
            xmlWriter.WriteEndAttribute();
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// L joins the shared attribute chain as its last branch; the content is then read as in
        /// Email: an optional Text value, then the required EndElement.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                    else
                                    {
                                        if ((xmlReader.LocalName == "L"))
                                        {
                                            this.L = xmlReader.ReadContentAsString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Back on the element node so that the self-closing check sees the element rather than
            // its last attribute.
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Same shape as L1: an L attribute and a text Value. IssuedBy reads and writes these as L-10
    /// elements and keeps them in an L10Collection.
    /// </summary>
    public class L10 : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Read from the L attribute; written back on every WriteAsXml call regardless of null.
        /// </summary>
        private string _l;
        
        private string _value;
        
        public L10()
        {
        }
        
        public L10(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        public string L
        {
            get
            {
                return this._l;
            }
            set
            {
                this._l = value;
            }
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Writes the L attribute even when L is null, then the text, into the L-10 element that
        /// IssuedBy.WriteAsXml has opened.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteStartAttribute("L");
            xmlWriter.WriteString(this.L);
            xmlWriter.WriteEndAttribute();
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Called by IssuedBy.ReadFromXml with the reader on an L-10 start tag. It returns on that
        /// element's EndElement, or on the start tag itself when self-closing, so IssuedBy's single
        /// Read reaches the next sibling.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                    else
                                    {
                                        if ((xmlReader.LocalName == "L"))
                                        {
                                            this.L = xmlReader.ReadContentAsString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                // Text content becomes Value; an L-10 with an open and close tag and nothing
                // between keeps Value as it was.
                this.Value = xmlReader.ReadContentAsString();
            }
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Typed list of L10 in which every add or insert method shown sets the item's ParentElement to
    /// the collection itself, not to the object that owns the collection.
    /// </summary>
    public class L10Collection : CatalogObjectCollection<L10>, IL10Collection, ICatalogObjectCollection<L10>, ICatalogObjectBase, IEnumerable
    {
        public L10Collection()
        {
        }
        
        public L10Collection(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        /// <summary>
        /// base.Add runs first, then the parent link. A null item cannot complete, because the
        /// ParentElement assignment dereferences it.
        /// </summary>
        public void Add(L10 item)
        {
            base.Add(item);
            item.ParentElement = this;
        }
        
        /// <summary>
        /// Creates the item with the parameterless constructor, so its only parent link is the
        /// ParentElement set here. The caller fills L and Value on the returned item.
        /// </summary>
        public L10 AddNew()
        {
            L10 l = new L10();
            base.Add(l);
            l.ParentElement = this;
            return l;
        }
        
        /// <summary>
        /// The index rules come from the base Insert. If that call throws, the ParentElement
        /// assignment after it never runs and the item's parent is left unchanged.
        /// </summary>
        public void Insert(int index, L10 item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }
    
    /// <summary>
    /// Typed list of L1 that works like L10Collection: add and insert paths set each item's
    /// ParentElement to this collection.
    /// </summary>
    public class L1Collection : CatalogObjectCollection<L1>, IL1Collection, ICatalogObjectCollection<L1>, ICatalogObjectBase, IEnumerable
    {
        public L1Collection()
        {
        }
        
        public L1Collection(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        /// <summary>
        /// The parent link is assigned only after base.Add returns, so an add that fails leaves the
        /// item's ParentElement untouched.
        /// </summary>
        public void Add(L1 item)
        {
            base.Add(item);
            item.ParentElement = this;
        }
        
        /// <summary>
        /// Returns a new empty L1 whose L and Value are null until the caller sets them. WriteAsXml
        /// would still emit an L attribute for it.
        /// </summary>
        public L1 AddNew()
        {
            L1 l = new L1();
            base.Add(l);
            l.ParentElement = this;
            return l;
        }
        
        /// <summary>
        /// Same ordering as Add: insert first, then set the parent to this collection.
        /// </summary>
        public void Insert(int index, L1 item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }
    
    /// <summary>
    /// Text leaf with an L attribute, identical in behaviour to L1 and L10; L2Collection holds
    /// these.
    /// </summary>
    public class L2 : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        /// <summary>
        /// Populated from the L attribute by ReadFromXml; always emitted by WriteAsXml.
        /// </summary>
        private string _l;
        
        private string _value;
        
        public L2()
        {
        }
        
        public L2(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        public string L
        {
            get
            {
                return this._l;
            }
            set
            {
                this._l = value;
            }
        }
        
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Base output, then the L attribute, then the text. This order is required because
        /// XmlWriter rejects attributes once text has been written.
        /// </summary>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteStartAttribute("L");
            xmlWriter.WriteString(this.L);
            xmlWriter.WriteEndAttribute();
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Same reading steps as L1.ReadFromXml: the shared attributes plus L, a return on a
        /// self-closing element, an optional Text value, then the EndElement check.
        /// </summary>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if ((xmlReader.LocalName == "S"))
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else
                {
                    if ((xmlReader.LocalName == "SI"))
                    {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else
                    {
                        if ((xmlReader.LocalName == "SYSCOND"))
                        {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else
                        {
                            if ((xmlReader.LocalName == "T"))
                            {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else
                            {
                                if ((xmlReader.LocalName == "TI"))
                                {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else
                                {
                                    if ((xmlReader.LocalName == "VIEW"))
                                    {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                    else
                                    {
                                        if ((xmlReader.LocalName == "L"))
                                        {
                                            this.L = xmlReader.ReadContentAsString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // Moves from the start tag to the first child, which is either the text or the
            // EndElement.
            xmlReader.Read();
            if (((xmlReader.NodeType == XmlNodeType.Text) 
                        && !xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }
            if ((xmlReader.NodeType != XmlNodeType.EndElement))
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Typed list of L2 that sets each added or inserted item's ParentElement to the collection
    /// itself.
    /// </summary>
    public class L2Collection : CatalogObjectCollection<L2>, IL2Collection, ICatalogObjectCollection<L2>, ICatalogObjectBase, IEnumerable
    {
        public L2Collection()
        {
        }
        
        public L2Collection(ICatalogObjectBase parent) : 
                base(parent)
        {
        }
        
        /// <summary>
        /// base.Add first, then the parent link; a null item fails at the ParentElement assignment.
        /// </summary>
        public void Add(L2 item)
        {
            base.Add(item);
            item.ParentElement = this;
        }
        
        /// <summary>
        /// New items start with null L and Value and take this collection as their ParentElement.
        /// </summary>
        public L2 AddNew()
        {
            L2 l = new L2();
            base.Add(l);
            l.ParentElement = this;
            return l;
        }
        
        /// <summary>
        /// The parent is set after a successful base.Insert, so an out-of-range index that makes
        /// the base throw leaves the item unparented by this call.
        /// </summary>
        public void Insert(int index, L2 item)
        {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }
}
