/*
 * Maps a group of XML catalog elements onto mutable objects that read and write themselves through
 * System.Xml readers and writers. Aref, ArefMoved, Category and City keep attribute strings plus
 * one text value, Br keeps attributes only, and Arefs and Change hold child collections and hand
 * each child element to that child's own ReadFromXml and WriteAsXml. Every ReadFromXml expects the
 * reader on its element's start tag and reads the attributes it knows. When the content is well
 * formed, it leaves the reader on that element's end tag, or on the start tag itself if the
 * element is self-closing, so the parent calls Read to reach the next sibling. Every WriteAsXml
 * writes only attributes and content into an element the caller has already opened and will close
 * afterwards.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3 {
    using System;
    using System.Xml;
    
    
    /// <summary>
    /// Holds one AREF element: nine optional attribute strings and the element's text in Value. A
    /// null property means the attribute is absent. On write it is left out, and on read a missing
    /// attribute leaves the property unchanged, which is null on a new object.
    /// </summary>
    public class Aref : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, IArefs_ChoiceItem, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat {
        
        /// <summary>
        /// Backing fields for the attribute properties below. Each maps to one upper-case XML
        /// attribute name used in WriteAsXml and ReadFromXml, for example FIdClass to F-ID-CLASS
        /// and IdRef to ID-REF.
        /// </summary>
        private string _category;
        
        private string _domain;
        
        private string _fIdClass;
        
        private string _hynames;
        
        private string _hytime;
        
        private string _idRef;
        
        private string _label;
        
        private string _rev;
        
        private string _var;
        
        /// <summary>
        /// Text content of the element, not an attribute. It stays null when the element is
        /// self-closing, empty, or its first child is not a text node.
        /// </summary>
        private string _value;
        
        /// <summary>
        /// The parameterless form lets generic code such as
        /// Arefs_ChoiceItemsCollection.AddNew&lt;TT&gt; create the item, since that method requires
        /// new(); the parent is then set through ParentElement.
        /// </summary>
        public Aref() {
        }
        
        /// <summary>
        /// Used by Arefs.ReadFromXml, which passes the Arefs object so the new item has an owner
        /// before it reads its own attributes.
        /// </summary>
        public Aref(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }
        
        public string Category {
            get {
                return this._category;
            }
            set {
                this._category = value;
            }
        }
        
        public string Domain {
            get {
                return this._domain;
            }
            set {
                this._domain = value;
            }
        }
        
        public string FIdClass {
            get {
                return this._fIdClass;
            }
            set {
                this._fIdClass = value;
            }
        }
        
        public string Hynames {
            get {
                return this._hynames;
            }
            set {
                this._hynames = value;
            }
        }
        
        public string Hytime {
            get {
                return this._hytime;
            }
            set {
                this._hytime = value;
            }
        }
        
        public string IdRef {
            get {
                return this._idRef;
            }
            set {
                this._idRef = value;
            }
        }
        
        public string Label {
            get {
                return this._label;
            }
            set {
                this._label = value;
            }
        }
        
        public string Rev {
            get {
                return this._rev;
            }
            set {
                this._rev = value;
            }
        }
        
        public string Var {
            get {
                return this._var;
            }
            set {
                this._var = value;
            }
        }
        
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Writes whatever the base class writes, then the non-null attributes in a fixed order,
        /// then the text value. Attributes must come before the text because an XmlWriter accepts
        /// no attribute once element content has been written. Because only null is skipped, an
        /// empty string still produces an attribute with an empty value.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter) {
            base.WriteAsXml(xmlWriter);
            if ((this.Category != null)) {
                xmlWriter.WriteStartAttribute("CATEGORY");
                xmlWriter.WriteString(this.Category);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Domain != null)) {
                xmlWriter.WriteStartAttribute("DOMAIN");
                xmlWriter.WriteString(this.Domain);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.FIdClass != null)) {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(this.FIdClass);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Hynames != null)) {
                xmlWriter.WriteStartAttribute("HYNAMES");
                xmlWriter.WriteString(this.Hynames);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Hytime != null)) {
                xmlWriter.WriteStartAttribute("HYTIME");
                xmlWriter.WriteString(this.Hytime);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.IdRef != null)) {
                xmlWriter.WriteStartAttribute("ID-REF");
                xmlWriter.WriteString(this.IdRef);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Label != null)) {
                xmlWriter.WriteStartAttribute("LABEL");
                xmlWriter.WriteString(this.Label);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Rev != null)) {
                xmlWriter.WriteStartAttribute("REV");
                xmlWriter.WriteString(this.Rev);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Var != null)) {
                xmlWriter.WriteStartAttribute("VAR");
                xmlWriter.WriteString(this.Var);
                xmlWriter.WriteEndAttribute();
            }
            // WriteString escapes its argument, so characters such as < or & in Value appear as
            // entity references in the output rather than as markup.
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Walks every attribute of the current element and assigns the ones it recognises,
        /// ignoring the rest. Names are compared by local name with case-sensitive equality, so a
        /// namespace prefix is disregarded, while a differently cased name is ignored like any
        /// unknown attribute.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader) {
            while (xmlReader.MoveToNextAttribute()) {
                // The first six names fill the base class properties S, Si, Syscond, T, Ti and
                // View. Every type in this file reads these six in the same way and in the same
                // order.
                if ((xmlReader.LocalName == "S")) {
                    this.S = xmlReader.ReadContentAsString();
                }
                else {
                    if ((xmlReader.LocalName == "SI")) {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else {
                        if ((xmlReader.LocalName == "SYSCOND")) {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else {
                            if ((xmlReader.LocalName == "T")) {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else {
                                if ((xmlReader.LocalName == "TI")) {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else {
                                    if ((xmlReader.LocalName == "VIEW")) {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                    else {
                                        // From here on the names are this element's own
                                        // attributes. They must match the names written in
                                        // WriteAsXml, or a value written out will not be read
                                        // back.
                                        if ((xmlReader.LocalName == "CATEGORY")) {
                                            this.Category = xmlReader.ReadContentAsString();
                                        }
                                        else {
                                            if ((xmlReader.LocalName == "DOMAIN")) {
                                                this.Domain = xmlReader.ReadContentAsString();
                                            }
                                            else {
                                                if ((xmlReader.LocalName == "F-ID-CLASS")) {
                                                    this.FIdClass = xmlReader.ReadContentAsString();
                                                }
                                                else {
                                                    if ((xmlReader.LocalName == "HYNAMES")) {
                                                        this.Hynames = xmlReader.ReadContentAsString();
                                                    }
                                                    else {
                                                        if ((xmlReader.LocalName == "HYTIME")) {
                                                            this.Hytime = xmlReader.ReadContentAsString();
                                                        }
                                                        else {
                                                            if ((xmlReader.LocalName == "ID-REF")) {
                                                                this.IdRef = xmlReader.ReadContentAsString();
                                                            }
                                                            else {
                                                                if ((xmlReader.LocalName == "LABEL")) {
                                                                    this.Label = xmlReader.ReadContentAsString();
                                                                }
                                                                else {
                                                                    if ((xmlReader.LocalName == "REV")) {
                                                                        this.Rev = xmlReader.ReadContentAsString();
                                                                    }
                                                                    else {
                                                                        if ((xmlReader.LocalName == "VAR")) {
                                                                            this.Var = xmlReader.ReadContentAsString();
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns from the last attribute to the element node. IsEmptyElement only describes
            // the element when the reader sits on it; on an attribute it is false, and the
            // self-closing case would be missed.
            xmlReader.MoveToElement();
            // A self-closing element such as <AREF ID-REF="x"/> has no content and no end tag.
            // Value is left as it was, and the reader stays on the start tag for the caller's
            // following Read.
            if (xmlReader.IsEmptyElement) {
                return;
            }
            // Steps to the first child node, or straight to the end tag when the element is
            // written as an open and close tag with nothing between, as in <AREF></AREF>.
            xmlReader.Read();
            // Only a first child of node type Text is taken as the value. ReadContentAsString then
            // joins the adjoining text-like nodes and stops on the next node that is not content,
            // which for well-formed input is the end tag.
            if (((xmlReader.NodeType == System.Xml.XmlNodeType.Text) 
                        && (xmlReader.IsEmptyElement != true))) {
                this.Value = xmlReader.ReadContentAsString();
            }
            // Any other node here, such as a child element or a comment or CDATA section before
            // the text, is passed to the shared format error handler with the reader left on that
            // node.
            if ((xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Same fields, properties and XML mapping as Aref. Arefs writes and reads it as an AREF-MOVED
    /// element instead of AREF, so only the element name tells the two kinds apart in a document.
    /// </summary>
    public class ArefMoved : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, IArefs_ChoiceItem, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat {
        
        /// <summary>
        /// Backing fields for the attribute properties, mapped to the same upper-case attribute
        /// names as in Aref.
        /// </summary>
        private string _category;
        
        private string _domain;
        
        private string _fIdClass;
        
        private string _hynames;
        
        private string _hytime;
        
        private string _idRef;
        
        private string _label;
        
        private string _rev;
        
        private string _var;
        
        /// <summary>
        /// Element text. It stays null for a self-closing or empty element, or when the first child
        /// is not a text node.
        /// </summary>
        private string _value;
        
        /// <summary>
        /// Parameterless form for generic creation such as AddNew&lt;ArefMoved&gt;(), which
        /// requires new().
        /// </summary>
        public ArefMoved() {
        }
        
        /// <summary>
        /// Used by Arefs.ReadFromXml for each AREF-MOVED child, with the Arefs object as the
        /// parent.
        /// </summary>
        public ArefMoved(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }
        
        public string Category {
            get {
                return this._category;
            }
            set {
                this._category = value;
            }
        }
        
        public string Domain {
            get {
                return this._domain;
            }
            set {
                this._domain = value;
            }
        }
        
        public string FIdClass {
            get {
                return this._fIdClass;
            }
            set {
                this._fIdClass = value;
            }
        }
        
        public string Hynames {
            get {
                return this._hynames;
            }
            set {
                this._hynames = value;
            }
        }
        
        public string Hytime {
            get {
                return this._hytime;
            }
            set {
                this._hytime = value;
            }
        }
        
        public string IdRef {
            get {
                return this._idRef;
            }
            set {
                this._idRef = value;
            }
        }
        
        public string Label {
            get {
                return this._label;
            }
            set {
                this._label = value;
            }
        }
        
        public string Rev {
            get {
                return this._rev;
            }
            set {
                this._rev = value;
            }
        }
        
        public string Var {
            get {
                return this._var;
            }
            set {
                this._var = value;
            }
        }
        
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Same steps as Aref.WriteAsXml: base output, then the non-null attributes in fixed order,
        /// then escaped text. An attribute name changed here must be changed in ReadFromXml too, or
        /// the value will not survive a write followed by a read.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter) {
            base.WriteAsXml(xmlWriter);
            if ((this.Category != null)) {
                xmlWriter.WriteStartAttribute("CATEGORY");
                xmlWriter.WriteString(this.Category);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Domain != null)) {
                xmlWriter.WriteStartAttribute("DOMAIN");
                xmlWriter.WriteString(this.Domain);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.FIdClass != null)) {
                xmlWriter.WriteStartAttribute("F-ID-CLASS");
                xmlWriter.WriteString(this.FIdClass);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Hynames != null)) {
                xmlWriter.WriteStartAttribute("HYNAMES");
                xmlWriter.WriteString(this.Hynames);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Hytime != null)) {
                xmlWriter.WriteStartAttribute("HYTIME");
                xmlWriter.WriteString(this.Hytime);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.IdRef != null)) {
                xmlWriter.WriteStartAttribute("ID-REF");
                xmlWriter.WriteString(this.IdRef);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Label != null)) {
                xmlWriter.WriteStartAttribute("LABEL");
                xmlWriter.WriteString(this.Label);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Rev != null)) {
                xmlWriter.WriteStartAttribute("REV");
                xmlWriter.WriteString(this.Rev);
                xmlWriter.WriteEndAttribute();
            }
            if ((this.Var != null)) {
                xmlWriter.WriteStartAttribute("VAR");
                xmlWriter.WriteString(this.Var);
                xmlWriter.WriteEndAttribute();
            }
            // The text goes last, after every attribute, because the writer refuses attributes
            // once content has started.
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Recognises the six shared attributes and then the nine element-specific ones by
        /// case-sensitive local name. Unknown attributes are skipped.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader) {
            while (xmlReader.MoveToNextAttribute()) {
                if ((xmlReader.LocalName == "S")) {
                    this.S = xmlReader.ReadContentAsString();
                }
                else {
                    if ((xmlReader.LocalName == "SI")) {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else {
                        if ((xmlReader.LocalName == "SYSCOND")) {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else {
                            if ((xmlReader.LocalName == "T")) {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else {
                                if ((xmlReader.LocalName == "TI")) {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else {
                                    if ((xmlReader.LocalName == "VIEW")) {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                    else {
                                        // Element-specific names, kept identical to those written
                                        // in WriteAsXml above.
                                        if ((xmlReader.LocalName == "CATEGORY")) {
                                            this.Category = xmlReader.ReadContentAsString();
                                        }
                                        else {
                                            if ((xmlReader.LocalName == "DOMAIN")) {
                                                this.Domain = xmlReader.ReadContentAsString();
                                            }
                                            else {
                                                if ((xmlReader.LocalName == "F-ID-CLASS")) {
                                                    this.FIdClass = xmlReader.ReadContentAsString();
                                                }
                                                else {
                                                    if ((xmlReader.LocalName == "HYNAMES")) {
                                                        this.Hynames = xmlReader.ReadContentAsString();
                                                    }
                                                    else {
                                                        if ((xmlReader.LocalName == "HYTIME")) {
                                                            this.Hytime = xmlReader.ReadContentAsString();
                                                        }
                                                        else {
                                                            if ((xmlReader.LocalName == "ID-REF")) {
                                                                this.IdRef = xmlReader.ReadContentAsString();
                                                            }
                                                            else {
                                                                if ((xmlReader.LocalName == "LABEL")) {
                                                                    this.Label = xmlReader.ReadContentAsString();
                                                                }
                                                                else {
                                                                    if ((xmlReader.LocalName == "REV")) {
                                                                        this.Rev = xmlReader.ReadContentAsString();
                                                                    }
                                                                    else {
                                                                        if ((xmlReader.LocalName == "VAR")) {
                                                                            this.Var = xmlReader.ReadContentAsString();
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Back on the element node so that IsEmptyElement refers to the element and not to its
            // last attribute.
            xmlReader.MoveToElement();
            // For a self-closing AREF-MOVED there is nothing more to read, and the reader stays on
            // the start tag for the caller.
            if (xmlReader.IsEmptyElement) {
                return;
            }
            // Moves to the first child, or to the end tag when the element is empty but not
            // self-closing.
            xmlReader.Read();
            // A leading Text node becomes Value; any other first child leaves Value untouched and
            // is then rejected by the end-tag check below.
            if (((xmlReader.NodeType == System.Xml.XmlNodeType.Text) 
                        && (xmlReader.IsEmptyElement != true))) {
                this.Value = xmlReader.ReadContentAsString();
            }
            // On success the reader is left on this element's end tag, which Arefs.ReadFromXml
            // steps past with its own Read.
            if ((xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Holds an ordered mix of Aref and ArefMoved children. Both kinds go into the single
    /// ChoiceItems collection, so their document order is kept on read and repeated on write.
    /// </summary>
    public class Arefs : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, IAblock_ChoiceItem, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat {
        
        /// <summary>
        /// Created lazily by the ChoiceItems getter and null until first requested.
        /// </summary>
        private IArefs_ChoiceItemsCollection _choiceItems;
        
        public Arefs() {
        }
        
        public Arefs(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }
        
        /// <summary>
        /// Any access, including the Count checks in WriteAsXml and AcceptVisitor, creates the
        /// collection on first use, so this property never returns null.
        /// </summary>
        public IArefs_ChoiceItemsCollection ChoiceItems {
            get {
                if ((this._choiceItems == null)) {
                    this._choiceItems = new Arefs_ChoiceItemsCollection(this);
                }
                return this._choiceItems;
            }
        }
        
        /// <summary>
        /// Pre-order walk: this node is visited first, then the depth counter goes up before the
        /// children are considered and back down afterwards, so siblings all see the same level.
        /// Example: at CurrentLevel 0 with MaxLevel 1, the level becomes 1, 1 &lt; 1 fails, the
        /// children are skipped and the level returns to 0. With MaxLevel 2 the children are
        /// visited at level 1.
        /// </summary>
        public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor) {
            visitor.Visit<Arefs>(this);
            visitor.CurrentLevel = (visitor.CurrentLevel + 1);
            if (((visitor.CurrentLevel < visitor.MaxLevel) 
                        && (this.ChoiceItems.Count > 0))) {
                this.ChoiceItems.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel = (visitor.CurrentLevel - 1);
        }
        
        /// <summary>
        /// Opens one child element per item, in collection order and in the namespace
        /// XmlFormatHelpers.NamespaceUrl, and lets the item fill it. The item writes only
        /// attributes and text, so the start and end calls here frame each one.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter) {
            base.WriteAsXml(xmlWriter);
            // With an empty collection nothing is added after the base output, and the caller's
            // end call then closes the element.
            if ((this.ChoiceItems.Count > 0)) {
                System.Collections.IEnumerator enumerator = this.ChoiceItems.GetEnumerator();
                while (enumerator.MoveNext()) {
                    // Type tests choose the element name. An item of any other IArefs_ChoiceItem
                    // type is skipped without output.
                    if ((enumerator.Current is Aref)) {
                        Aref item = ((Aref)(enumerator.Current));
                        xmlWriter.WriteStartElement("AREF", torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
                        item.WriteAsXml(xmlWriter);
                        xmlWriter.WriteEndElement();
                    }
                    else {
                        if ((enumerator.Current is ArefMoved)) {
                            ArefMoved item = ((ArefMoved)(enumerator.Current));
                            xmlWriter.WriteStartElement("AREF-MOVED", torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
                            item.WriteAsXml(xmlWriter);
                            xmlWriter.WriteEndElement();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads only the six shared attributes, since Arefs has none of its own. Any other
        /// attribute is ignored.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader) {
            while (xmlReader.MoveToNextAttribute()) {
                if ((xmlReader.LocalName == "S")) {
                    this.S = xmlReader.ReadContentAsString();
                }
                else {
                    if ((xmlReader.LocalName == "SI")) {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else {
                        if ((xmlReader.LocalName == "SYSCOND")) {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else {
                            if ((xmlReader.LocalName == "T")) {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else {
                                if ((xmlReader.LocalName == "TI")) {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else {
                                    if ((xmlReader.LocalName == "VIEW")) {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Return to the element node before testing IsEmptyElement, which is false on an
            // attribute.
            xmlReader.MoveToElement();
            // A self-closing AREFS yields no children, and the reader stays on its start tag.
            if (xmlReader.IsEmptyElement) {
                return;
            }
            // Moves onto the first child so the loop below can test it.
            xmlReader.Read();
            // Consumes consecutive AREF and AREF-MOVED elements in any mix, matched by local name
            // with no namespace check. Example: <AREF/><AREF-MOVED>t</AREF-MOVED><AREF/> yields
            // three items in that order, and the middle one has Value "t".
            while (true) {
                if (((xmlReader.NodeType == System.Xml.XmlNodeType.Element) 
                            && (xmlReader.LocalName == "AREF"))) {
                    // The item is added before it reads itself, so it is already in ChoiceItems
                    // even if its own read reports a format error.
                    Aref newElement = new Aref(this);
                    this.ChoiceItems.Add(newElement);
                    newElement.ReadFromXml(xmlReader);
                    // The child leaves the reader on its own end tag, or on its start tag if it
                    // was self-closing. This Read moves to the node that follows it.
                    xmlReader.Read();
                }
                else {
                    if (((xmlReader.NodeType == System.Xml.XmlNodeType.Element) 
                                && (xmlReader.LocalName == "AREF-MOVED"))) {
                        ArefMoved newElement = new ArefMoved(this);
                        this.ChoiceItems.Add(newElement);
                        newElement.ReadFromXml(xmlReader);
                        xmlReader.Read();
                    }
                    else {
                        // Any other node ends the list: an unknown element, a comment, or a
                        // whitespace node if the reader reports those.
                        break;
                    }
                }
            }
            // After the last child the reader must sit on this element's end tag. Anything else,
            // such as an unrecognised child element, goes to the format error handler.
            if ((xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Ordered collection of the children of Arefs. The base class stores the items, and the
    /// methods here add the step of pointing each new item's ParentElement at this collection.
    /// </summary>
    public class Arefs_ChoiceItemsCollection : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectCollection<IArefs_ChoiceItem>, IArefs_ChoiceItemsCollection, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectCollection<IArefs_ChoiceItem>, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.Collections.IEnumerable {
        
        /// <summary>
        /// Typed views built with this collection as their owner. Each is created on first access
        /// through its property and reused afterwards.
        /// </summary>
        private torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectCollection<Aref> _arefs;
        
        private torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectCollection<ArefMoved> _arefMoveds;
        
        public Arefs_ChoiceItemsCollection() {
        }
        
        public Arefs_ChoiceItemsCollection(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }
        
        /// <summary>
        /// Lazily builds the Aref view on first call and returns the same instance on later calls.
        /// </summary>
        public torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectCollection<Aref> Arefs {
            get {
                if ((this._arefs == null)) {
                    this._arefs = new torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectChoiceSubcollection<Aref, IArefs_ChoiceItem>(this);
                }
                return this._arefs;
            }
        }
        
        /// <summary>
        /// Lazily builds the ArefMoved view on first call and returns the same instance on later
        /// calls.
        /// </summary>
        public torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectCollection<ArefMoved> ArefMoveds {
            get {
                if ((this._arefMoveds == null)) {
                    this._arefMoveds = new torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObjectChoiceSubcollection<ArefMoved, IArefs_ChoiceItem>(this);
                }
                return this._arefMoveds;
            }
        }
        
        /// <summary>
        /// Adds the item through the base first, then sets its ParentElement to this collection.
        /// </summary>
        public void Add(IArefs_ChoiceItem item) {
            base.Add(item);
            item.ParentElement = this;
        }
        
        /// <summary>
        /// Creates the item through its parameterless constructor, so TT must be a concrete
        /// IArefs_ChoiceItem such as Aref or ArefMoved. The item is appended, parented like Add,
        /// and returned for the caller to fill in. Example: AddNew&lt;ArefMoved&gt;() appends an
        /// empty ArefMoved that Arefs.WriteAsXml later writes as an AREF-MOVED element with no
        /// attributes and no text.
        /// </summary>
        public TT AddNew<TT>()
            where TT : IArefs_ChoiceItem, new() {
            TT item = new TT();
            base.Add(item);
            item.ParentElement = this;
            return item;
        }

        /// <summary>
        /// Places the item at index through the base, then parents it like Add. Which index values
        /// are valid is decided by the base Insert.
        /// </summary>
        public void Insert(int index, IArefs_ChoiceItem item) {
            base.Insert(index, item);
            item.ParentElement = this;
        }
    }
    
    /// <summary>
    /// Element with the six shared attributes and no content of its own.
    /// </summary>
    public class Br : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat {
        
        public Br() {
        }

        public Br(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }

        /// <summary>
        /// Only the base output is written; Br has no text or children to add.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter) {
            base.WriteAsXml(xmlWriter);
        }
        
        /// <summary>
        /// Reads the six shared attributes and ignores any others.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader) {
            while (xmlReader.MoveToNextAttribute()) {
                if ((xmlReader.LocalName == "S")) {
                    this.S = xmlReader.ReadContentAsString();
                }
                else {
                    if ((xmlReader.LocalName == "SI")) {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else {
                        if ((xmlReader.LocalName == "SYSCOND")) {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else {
                            if ((xmlReader.LocalName == "T")) {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else {
                                if ((xmlReader.LocalName == "TI")) {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else {
                                    if ((xmlReader.LocalName == "VIEW")) {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Back on the element node so the empty-element test below refers to BR itself.
            xmlReader.MoveToElement();
            // A self-closing <BR/> ends here with the reader on its start tag.
            if (xmlReader.IsEmptyElement) {
                return;
            }
            // A non-empty BR must close at once: <BR></BR> is accepted, while any child node, even
            // text, leads to the format error.
            xmlReader.Read();
            if ((xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Text-only element with the six shared attributes. Its only relation to the Category string
    /// property of Aref is the shared name.
    /// </summary>
    public class Category : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat {
        
        /// <summary>
        /// Element text. It stays null for a self-closing or empty element, or when the first child
        /// is not a text node.
        /// </summary>
        private string _value;
        
        public Category() {
        }
        
        public Category(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }
        
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Base output first, then the escaped text. Unlike Aref, there are no extra attributes to
        /// write between them.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter) {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Same reading steps as Aref.ReadFromXml, limited to the six shared attributes.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader) {
            while (xmlReader.MoveToNextAttribute()) {
                if ((xmlReader.LocalName == "S")) {
                    this.S = xmlReader.ReadContentAsString();
                }
                else {
                    if ((xmlReader.LocalName == "SI")) {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else {
                        if ((xmlReader.LocalName == "SYSCOND")) {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else {
                            if ((xmlReader.LocalName == "T")) {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else {
                                if ((xmlReader.LocalName == "TI")) {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else {
                                    if ((xmlReader.LocalName == "VIEW")) {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Return from the attributes to the element node so IsEmptyElement is evaluated on the
            // element.
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement) {
                return;
            }
            // Moves to the first child, or to the end tag for <CATEGORY></CATEGORY>, which leaves
            // Value unchanged.
            xmlReader.Read();
            // Only a leading Text node becomes Value. ReadContentAsString leaves the reader on the
            // node after the text, normally the end tag.
            if (((xmlReader.NodeType == System.Xml.XmlNodeType.Text) 
                        && (xmlReader.IsEmptyElement != true))) {
                this.Value = xmlReader.ReadContentAsString();
            }
            // The reader must now be on the end tag; a child element or other leading node goes to
            // the format error handler.
            if ((xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Element whose content is a run of L-2 child elements kept in L2s in document order.
    /// </summary>
    public class Change : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat {
        
        /// <summary>
        /// Created lazily by the L2s getter and null until first requested.
        /// </summary>
        private IL2Collection _l2s;
        
        public Change() {
        }
        
        public Change(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }
        
        /// <summary>
        /// Any access, including the Count checks below, creates the collection, so this property
        /// never returns null.
        /// </summary>
        public IL2Collection L2s {
            get {
                if ((this._l2s == null)) {
                    this._l2s = new L2Collection(this);
                }
                return this._l2s;
            }
        }
        
        /// <summary>
        /// Same depth rule as Arefs.AcceptVisitor, applied to L2s. This node is visited first, and
        /// the children are visited only while the raised level stays below MaxLevel.
        /// </summary>
        public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor) {
            visitor.Visit<Change>(this);
            visitor.CurrentLevel = (visitor.CurrentLevel + 1);
            if (((visitor.CurrentLevel < visitor.MaxLevel) 
                        && (this.L2s.Count > 0))) {
                this.L2s.AcceptVisitor(visitor);
            }
            visitor.CurrentLevel = (visitor.CurrentLevel - 1);
        }
        
        /// <summary>
        /// Writes each entry as an L-2 element in the namespace XmlFormatHelpers.NamespaceUrl, and
        /// each entry fills in its own attributes and content.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter) {
            base.WriteAsXml(xmlWriter);
            if ((this.L2s.Count > 0)) {
                System.Collections.IEnumerator enumerator = this.L2s.GetEnumerator();
                while (enumerator.MoveNext()) {
                    // Each entry is cast straight to L2, without the type tests used in Arefs, so
                    // every entry of L2s must be an L2 or the cast throws InvalidCastException.
                    L2 item = ((L2)(enumerator.Current));
                    xmlWriter.WriteStartElement("L-2", torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
                    item.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        
        /// <summary>
        /// Reads the six shared attributes and ignores any others, then the L-2 children.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader) {
            while (xmlReader.MoveToNextAttribute()) {
                if ((xmlReader.LocalName == "S")) {
                    this.S = xmlReader.ReadContentAsString();
                }
                else {
                    if ((xmlReader.LocalName == "SI")) {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else {
                        if ((xmlReader.LocalName == "SYSCOND")) {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else {
                            if ((xmlReader.LocalName == "T")) {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else {
                                if ((xmlReader.LocalName == "TI")) {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else {
                                    if ((xmlReader.LocalName == "VIEW")) {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Back on the element node before the empty-element test.
            xmlReader.MoveToElement();
            // A self-closing CHANGE has no children, and L2s stays empty.
            if (xmlReader.IsEmptyElement) {
                return;
            }
            // Moves onto the first child, which the loop then tests.
            xmlReader.Read();
            // Continues only while the current node is an L-2 element. Each child reads itself,
            // and the following Read steps past its end tag, or past its start tag if the child
            // was self-closing.
            while (((xmlReader.NodeType == System.Xml.XmlNodeType.Element) 
                        && (xmlReader.LocalName == "L-2"))) {
                // The new L2 is added before it reads its content, so a child that fails to read
                // is still in L2s.
                L2 newElement = new L2(this);
                this.L2s.Add(newElement);
                newElement.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // Any node that ended the loop other than this element's end tag, such as a different
            // child element, goes to the format error handler.
            if ((xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
    
    /// <summary>
    /// Text-only element with the six shared attributes, read and written by the same steps as
    /// Category.
    /// </summary>
    public class City : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat {
        
        /// <summary>
        /// Element text. It stays null for a self-closing or empty element, or when the first child
        /// is not a text node.
        /// </summary>
        private string _value;
        
        public City() {
        }
        
        public City(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
                base(parent) {
        }
        
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Base output first, then the escaped text, so the base can still add attributes before
        /// content starts.
        /// </summary>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter) {
            base.WriteAsXml(xmlWriter);
            xmlWriter.WriteString(this.Value);
        }
        
        /// <summary>
        /// Reads the six shared attributes by case-sensitive local name and ignores any others.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader) {
            while (xmlReader.MoveToNextAttribute()) {
                if ((xmlReader.LocalName == "S")) {
                    this.S = xmlReader.ReadContentAsString();
                }
                else {
                    if ((xmlReader.LocalName == "SI")) {
                        this.Si = xmlReader.ReadContentAsString();
                    }
                    else {
                        if ((xmlReader.LocalName == "SYSCOND")) {
                            this.Syscond = xmlReader.ReadContentAsString();
                        }
                        else {
                            if ((xmlReader.LocalName == "T")) {
                                this.T = xmlReader.ReadContentAsString();
                            }
                            else {
                                if ((xmlReader.LocalName == "TI")) {
                                    this.Ti = xmlReader.ReadContentAsString();
                                }
                                else {
                                    if ((xmlReader.LocalName == "VIEW")) {
                                        this.View = xmlReader.ReadContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Return to the element node so that IsEmptyElement describes CITY and not its last
            // attribute.
            xmlReader.MoveToElement();
            // A self-closing <CITY/> leaves Value unchanged, and the reader stays on the start tag
            // for the caller.
            if (xmlReader.IsEmptyElement) {
                return;
            }
            // Moves to the first child, or to the end tag for <CITY></CITY>.
            xmlReader.Read();
            // Only a leading Text node is read into Value. A CDATA section or comment in first
            // place is not taken as the value and fails the end-tag check below.
            if (((xmlReader.NodeType == System.Xml.XmlNodeType.Text) 
                        && (xmlReader.IsEmptyElement != true))) {
                this.Value = xmlReader.ReadContentAsString();
            }
            // On success the reader rests on the end tag. Otherwise the current node goes to the
            // format error handler.
            if ((xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
