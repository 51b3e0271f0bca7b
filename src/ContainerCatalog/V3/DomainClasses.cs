/*
 * Reads, writes and walks the catalog elements UsableForVariants, UsedLanguages, V, Verbatim and
 * Xdoc, plus the VCollection list type, as an in-memory tree that mirrors XML. Each ReadFromXml
 * expects the reader on the element's start tag. It copies the known attributes, reads the
 * children in order and stops on the element's end tag (or on the empty tag), so a parent can step
 * past a child with one Read. Each WriteAsXml writes only attributes and content, while the caller
 * opens and closes the element, as these classes do for their own children. AcceptVisitor visits
 * the node first, then its children while a shared depth counter stays below the visitor's limit.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
using System;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
/// <summary>
/// Represents a '/Catalog/UsableForVariants' element node.
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated Code")]
[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Generated Code.")]
[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
public partial class UsableForVariants : CatalogObject, IXmlFormat
{
    /// <summary>
    /// Backing store for the child list; it stays null until the UsableForVariantCollection getter
    /// first runs.
    /// </summary>
    private IUsableForVariantCollection _usableForVariantCollection;
    /// <summary>
    /// Initializes an instance of the <see cref="UsableForVariants"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Generated Code")]
    public UsableForVariants()
    {
    }

    /// <summary>
    /// Initializes an instance of the <see cref="UsableForVariants"/> class.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    public UsableForVariants(ICatalogObjectBase parent) : base(parent)
    {
    }
    /// <summary>
    /// Gets the '/Catalog/UsableForVariants/UsableForVariantCollection' child element.
    /// </summary>
    public IUsableForVariantCollection UsableForVariantCollection
    {
        get
        {
            // Lazy creation means the getter never returns null. Even reading Count, as
            // AcceptVisitor and WriteAsXml do, allocates an empty collection on first use.
            if (_usableForVariantCollection == null)
            {
                // The new collection is built with this element as its parent.
                _usableForVariantCollection = new UsableForVariantCollection(this);
            }
            return _usableForVariantCollection;
        }
    }

    /// <summary>
    /// Visits every object graph object contained in this object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void AcceptVisitor(IVisitor visitor)
    {
        // The node itself is visited before the depth check, so it is reported even when its
        // children are cut off.
        visitor.Visit(this);
        visitor.CurrentLevel += 1;
        // Worked case: a walk starting at CurrentLevel 0 with MaxLevel 1 visits this node and
        // raises the level to 1. Since 1 < 1 fails, the children are skipped. With MaxLevel 2 the
        // children are visited but not their children.
        if (visitor.CurrentLevel < visitor.MaxLevel)
        {
            // Skipping an empty collection means the collection's own AcceptVisitor is not called
            // when there are no USABLE-FOR-VARIANT children.
            if (this.UsableForVariantCollection.Count > 0)
            {
                this.UsableForVariantCollection.AcceptVisitor(visitor);
            }

        }
        // Restoring the level after the children keeps siblings visited later at the same depth as
        // this node; without it each later sibling would be counted one level deeper.
        visitor.CurrentLevel -= 1;
    }

    /// <summary>
    /// Writes the attributes and USABLE-FOR-VARIANT children of an element the caller has already
    /// opened. When the collection is empty, nothing follows the attributes, so the caller's
    /// element is written empty.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
        // The base call must come first because XmlWriter accepts attributes only until the first
        // child element is started.
        base.WriteAsXml(xmlWriter);
        {
            ///
            /// Serializing child element 'UsableForVariantCollection'
            ///
            if (this.UsableForVariantCollection.Count > 0)
            {
                // Items are written in collection order, which is also the order ReadFromXml adds
                // them, so a read followed by a write keeps the child order.
                System.Collections.IEnumerator enumeratorOfUsableForVariantCollection = this.UsableForVariantCollection.GetEnumerator();
                while (enumeratorOfUsableForVariantCollection.MoveNext())
                {
                    // The cast expects every item in the collection to be a UsableForVariant; any
                    // other item type fails here with an InvalidCastException.
                    UsableForVariant @usableForVariantElement = (UsableForVariant)enumeratorOfUsableForVariantCollection.Current;
                    // Each child gets its start and end tag here because the child's WriteAsXml
                    // writes only its inside, the same contract this class follows toward its own
                    // parent.
                    xmlWriter.WriteStartElement("USABLE-FOR-VARIANT", XmlFormatHelpers.NamespaceUrl);
                    @usableForVariantElement.WriteAsXml(xmlWriter);
                    // close 'UsableForVariant'
                    xmlWriter.WriteEndElement();
                }
            }
        }
    }

    /// <summary>
    /// Reads this instance from the specified XmlReader.
    /// </summary>
    /// <param name="xmlReader">The XmlReader.</param>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void ReadFromXml(XmlReader xmlReader)
    {
        // MoveToNextAttribute walks every attribute of the start tag. The six names matched here
        // are the common ones also handled by the other classes in this file, and any other
        // attribute name is passed over without error.
        while (xmlReader.MoveToNextAttribute())
        {
            // Names are compared on LocalName, so a prefix or namespace on an attribute does not
            // affect the match.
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

        // Moving back from the last attribute to the element is required because IsEmptyElement is
        // only meaningful on the element node. Without this step an empty tag would be treated as
        // having content.
        xmlReader.MoveToElement();
        // read child content
        {
            // child content element 'UsableForVariant' (1..n) 
            if (xmlReader.IsEmptyElement)
            {
                // For an empty tag the reader stays on the element itself, which the parent's next
                // Read steps past just as it steps past an end tag.
                return;
            }
            // Moves to the first child node; from here each child is expected to be a
            // USABLE-FOR-VARIANT element.
            xmlReader.Read();
            // The loop stops at the first node that is not a USABLE-FOR-VARIANT element. A
            // whitespace node, comment or other element there ends it and then fails the end-tag
            // check below, so the reader must be set to skip such nodes. Zero children are
            // accepted, both here and through the empty-tag return.
            while (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "USABLE-FOR-VARIANT")
            {
                // The item is added to the collection before it reads its own content, so it is
                // already in place if its read stops partway.
                UsableForVariant usableForVariantElement  = new UsableForVariant(this);
                this.UsableForVariantCollection.Add(usableForVariantElement);
                ((IXmlFormat)usableForVariantElement).ReadFromXml(xmlReader);
                // The child's read leaves the reader on its end tag or on its own empty tag; this
                // Read moves to the next sibling or to this element's end tag.
                xmlReader.Read();
            }
        }
        // Any remaining node other than this element's end tag, such as an unknown child, is
        // passed to HandleXmlFormatError with the reader still positioned on it.
        if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }
    }
}
/// <summary>
/// Represents a '/Catalog/UsedLanguages' element node.
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated Code")]
[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Generated Code.")]
[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
public partial class UsedLanguages : CatalogObject, IXmlFormat
{
    /// <summary>
    /// Holds the L-10 children and is created on first access of L10s, like the collection in
    /// UsableForVariants.
    /// </summary>
    private IL10Collection _l10s;
    /// <summary>
    /// Initializes an instance of the <see cref="UsedLanguages"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Generated Code")]
    public UsedLanguages()
    {
    }

    /// <summary>
    /// Initializes an instance of the <see cref="UsedLanguages"/> class.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    public UsedLanguages(ICatalogObjectBase parent) : base(parent)
    {
    }
    /// <summary>
    /// Gets the '/Catalog/UsedLanguages/L10s' child element.
    /// </summary>
    public IL10Collection L10s
    {
        get
        {
            if (_l10s == null)
            {
                // Built with this element as its parent, so L10s never returns null.
                _l10s = new L10Collection(this);
            }
            return _l10s;
        }
    }

    /// <summary>
    /// Visits every object graph object contained in this object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void AcceptVisitor(IVisitor visitor)
    {
        // Same depth-limited walk as UsableForVariants: this node first, then the L10s collection,
        // but only while CurrentLevel is below MaxLevel.
        visitor.Visit(this);
        visitor.CurrentLevel += 1;
        if (visitor.CurrentLevel < visitor.MaxLevel)
        {
            if (this.L10s.Count > 0)
            {
                this.L10s.AcceptVisitor(visitor);
            }
        }
        // Undoes the increment on every path, including when the depth limit skipped the children.
        visitor.CurrentLevel -= 1;
    }

    /// <summary>
    /// Writes this element's common attributes and then one L-10 element per item in L10s, each
    /// opened and closed here. With no items, nothing follows the attributes.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
        // The base attributes must be written before the first L-10 start tag, after which
        // XmlWriter no longer accepts attributes for this element.
        base.WriteAsXml(xmlWriter);
        {
            ///
            /// Serializing child element 'L10s'
            ///
            if (this.L10s.Count > 0)
            {
                System.Collections.IEnumerator enumeratorOfL10s = this.L10s.GetEnumerator();
                while (enumeratorOfL10s.MoveNext())
                {
                    L10 l10Element = (L10)enumeratorOfL10s.Current;
                    // The tag name "L-10" in the shared namespace is the same name ReadFromXml
                    // matches, so written output reads back into L10s.
                    xmlWriter.WriteStartElement("L-10", XmlFormatHelpers.NamespaceUrl);
                    l10Element.WriteAsXml(xmlWriter);
                    // close 'L10'
                    xmlWriter.WriteEndElement();
                }
            }
        }
    }

    /// <summary>
    /// Reads this instance from the specified XmlReader.
    /// </summary>
    /// <param name="xmlReader">The XmlReader.</param>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void ReadFromXml(XmlReader xmlReader)
    {
        // Only the six shared attributes are recognised here, because UsedLanguages has no
        // attributes of its own; unknown names are ignored.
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

        // Returns from the attribute nodes to the element so that IsEmptyElement below tests the
        // element.
        xmlReader.MoveToElement();
        // read child content
        {
            // child content element 'L10' (1..n) 
            if (xmlReader.IsEmptyElement)
            {
                // An empty tag leaves L10s as it was and the reader on the empty tag.
                return;
            }
            xmlReader.Read();
            // Only consecutive L-10 elements are taken; the first other node stops the loop and is
            // left for the end-tag check below.
            while (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "L-10")
            {
                // Each element is created with this as its parent and appended. Items already in
                // L10s from earlier use are kept, since nothing clears the collection before
                // reading.
                L10 l10Element  = new L10(this);
                this.L10s.Add(l10Element);
                ((IXmlFormat)l10Element).ReadFromXml(xmlReader);
                // Steps off the child's end tag or empty tag to the next sibling.
                xmlReader.Read();
            }
        }
        // When all children matched, the reader is on this element's end tag; anything else goes
        // to HandleXmlFormatError.
        if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }
    }
}
/// <summary>
/// Represents a '/Catalog/V' element node.
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated Code")]
[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Generated Code.")]
[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
public partial class V : CatalogObject, IXmlFormat
{
    /// <summary>
    /// Text content of the element. It is null until set or read, and reading an element with no
    /// text leaves it unchanged.
    /// </summary>
    private string _value;
    /// <summary>
    /// Initializes an instance of the <see cref="V"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Generated Code")]
    public V()
    {
    }

    /// <summary>
    /// Initializes an instance of the <see cref="V"/> class.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    public V(ICatalogObjectBase parent) : base(parent)
    {
    }
    /// <summary>
    /// Text content of the element, written as character data by WriteAsXml and filled from the
    /// text node by ReadFromXml.
    /// </summary>
    public string Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    /// <summary>
    /// Writes the common attributes, then Value as escaped text inside the element the caller
    /// opened. The attributes must come first because XmlWriter does not accept them once text has
    /// been written.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
        base.WriteAsXml(xmlWriter);
        xmlWriter.WriteString(this.Value);
    }

    /// <summary>
    /// Reads this instance from the specified XmlReader.
    /// </summary>
    /// <param name="xmlReader">The XmlReader.</param>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void ReadFromXml(XmlReader xmlReader)
    {
        // V has no attributes of its own, so only the six shared names are stored and all others
        // are ignored.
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

        // Back on the element node so that the empty-tag test below is meaningful.
        xmlReader.MoveToElement();
        // read child content
        {
            // An empty tag returns here with Value unchanged and the reader left on the tag.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            // For content "abc" this moves onto the text node; for an element with only a start
            // and an end tag it moves straight to the end tag, and Value stays as it was.
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                // ReadContentAsString joins adjacent text and advances past it, leaving the reader
                // on the end tag that the check below expects; for content "abc", Value becomes
                // "abc".
                this.Value = xmlReader.ReadContentAsString();
            }
        }
        // A child element inside V is not read as content, so it is still the current node here
        // and is reported as a format error.
        if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }
    }
}
/// <summary>
/// Represents a '/Catalog/V' element node collection.
/// </summary>
public partial class VCollection : CatalogObjectCollection<V>, IVCollection
{
    /// <summary>
    /// Initializes an instance of <see cref="VCollection"/> class.
    /// </summary>
    public VCollection()
    {
    }
    /// <summary>
    /// Initializes an instance of <see cref="VCollection"/> class.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    public VCollection(ICatalogObjectBase parent) : base(parent)
    {
    }

    /// <summary>
    /// Hides the base Add with new so that the collection also becomes the item's parent. Because
    /// the method is hidden rather than overridden, a call made through a
    /// CatalogObjectCollection&lt;V&gt; reference runs only the base Add and leaves ParentElement
    /// untouched.
    /// </summary>
    public new void Add(V item)
    {
        base.Add(item);
        // The parent is set after the base Add, so the item's ParentElement is this collection,
        // not the element that owns the collection.
        item.ParentElement = this;
    }
    /// <summary>
    /// Creates a V with no parent, appends it, then points it at this collection and returns it so
    /// the caller can fill in Value and attributes.
    /// </summary>
    public V AddNew()
    {
        V newItem = new V();
        base.Add(newItem);
        newItem.ParentElement = this;
        return newItem;
    }
    /// <summary>
    /// Same parent rule as Add, but at a given position; the limits on index are those of the base
    /// Insert.
    /// </summary>
    public new void Insert(int index, V item)
    {
        base.Insert(index, item);
        item.ParentElement = this;
    }
}
/// <summary>
/// Represents a '/Catalog/Verbatim' element node.
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated Code")]
[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Generated Code.")]
[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
public partial class Verbatim : CatalogObject, IRemark_ChoiceItem, IXmlFormat
{
    private string _allowBreak;
    private string _float;
    private string _helpEntry;
    private string _keepWithPrevious;
    private string _pgwide;
    /// <summary>
    /// Backing store for the L-5 children, created on first use by the L5s getter.
    /// </summary>
    private IL5Collection _l5s;
    /// <summary>
    /// Allowed values for the FLOAT, KEEP-WITH-PREVIOUS and PGWIDE attributes. The lists are
    /// static, shared by all instances and wrapped read-only, and the Contains lookups are exact
    /// and case-sensitive.
    /// </summary>
    private static readonly IList<string> _floatEnumValues = new List<string>{"NO-FLOAT", "FLOAT"}.AsReadOnly();
    private static readonly IList<string> _keepWithPreviousEnumValues = new List<string>{"KEEP", "NO-KEEP"}.AsReadOnly();
    private static readonly IList<string> _pgwideEnumValues = new List<string>{"PGWIDE", "NO-PGWIDE"}.AsReadOnly();
    /// <summary>
    /// Initializes an instance of the <see cref="Verbatim"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Generated Code")]
    public Verbatim()
    {
    }

    /// <summary>
    /// Initializes an instance of the <see cref="Verbatim"/> class.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    public Verbatim(ICatalogObjectBase parent) : base(parent)
    {
    }
    /// <summary>
    /// The '/Catalog/Verbatim/@ALLOW-BREAK' attribute property.
    /// </summary>
    public string AllowBreak
    {
        get
        {
            return _allowBreak;
        }
        // AllowBreak and HelpEntry accept any string, including null; unlike the three enumerated
        // attributes, their values are not checked.
        set
        {
            _allowBreak = value;
        }
    }

    /// <summary>
    /// The '/Catalog/Verbatim/@FLOAT' attribute property.
    /// </summary>
    public string Float
    {
        get
        {
            return _float;
        }
        set
        {
            // With facet checking on, the value must be exactly "NO-FLOAT" or "FLOAT". Null is not
            // in the list either, so a set value cannot be cleared to null unless
            // DisableFacetChecking is true. With checking off, any string is stored.
            if (!DomainClassHelpers.DisableFacetChecking && ! _floatEnumValues.Contains(value))
            {
                // The exception is thrown before the field is assigned, so a rejected value leaves
                // the previous one in place.
                throw new CatalogArgumentOutOfRangeException("The value for property Verbatim.Float is invalid or out of range. Valid values are: {\"NO-FLOAT\", \"FLOAT\"}.");
            }
            _float = value;
        }
    }

    /// <summary>
    /// The '/Catalog/Verbatim/@HELP-ENTRY' attribute property.
    /// </summary>
    public string HelpEntry
    {
        get
        {
            return _helpEntry;
        }
        set
        {
            _helpEntry = value;
        }
    }

    /// <summary>
    /// The '/Catalog/Verbatim/@KEEP-WITH-PREVIOUS' attribute property.
    /// </summary>
    public string KeepWithPrevious
    {
        get
        {
            return _keepWithPrevious;
        }
        set
        {
            // Same rule as Float: only "KEEP" or "NO-KEEP" pass, so "keep" in lower case throws
            // while checking is on.
            if (!DomainClassHelpers.DisableFacetChecking && ! _keepWithPreviousEnumValues.Contains(value))
            {
                throw new CatalogArgumentOutOfRangeException("The value for property Verbatim.KeepWithPrevious is invalid or out of range. Valid values are: {\"KEEP\", \"NO-KEEP\"}.");
            }
            _keepWithPrevious = value;
        }
    }

    /// <summary>
    /// The '/Catalog/Verbatim/@PGWIDE' attribute property.
    /// </summary>
    public string Pgwide
    {
        get
        {
            return _pgwide;
        }
        set
        {
            // Only "PGWIDE" or "NO-PGWIDE" pass while checking is on. The check also runs during
            // ReadFromXml, so an out-of-list PGWIDE attribute in the input throws in the middle of
            // reading.
            if (!DomainClassHelpers.DisableFacetChecking && ! _pgwideEnumValues.Contains(value))
            {
                throw new CatalogArgumentOutOfRangeException("The value for property Verbatim.Pgwide is invalid or out of range. Valid values are: {\"PGWIDE\", \"NO-PGWIDE\"}.");
            }
            _pgwide = value;
        }
    }

    /// <summary>
    /// Gets the '/Catalog/Verbatim/L5s' child element.
    /// </summary>
    public IL5Collection L5s
    {
        get
        {
            // Lazily created with this element as parent, so L5s is never null.
            if (_l5s == null)
            {
                _l5s = new L5Collection(this);
            }
            return _l5s;
        }
    }

    /// <summary>
    /// Visits every object graph object contained in this object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void AcceptVisitor(IVisitor visitor)
    {
        // Depth-limited walk: this node first, then the L5s collection if it is non-empty and
        // CurrentLevel is below MaxLevel. The attribute values are not visited.
        visitor.Visit(this);
        visitor.CurrentLevel += 1;
        if (visitor.CurrentLevel < visitor.MaxLevel)
        {
            if (this.L5s.Count > 0)
            {
                this.L5s.AcceptVisitor(visitor);
            }

        }
        // Restores the level the caller had, so siblings are visited at the same depth.
        visitor.CurrentLevel -= 1;
    }

    /// <summary>
    /// Writes the common attributes, then the five Verbatim attributes in a fixed order, then one
    /// L-5 element per item. An attribute whose property is null is left out entirely, while an
    /// empty string is written as an empty attribute.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
        // The base call must stay before these attribute writes, and all attributes before the L-5
        // loop, because XmlWriter allows attributes only until the first child element is started.
        base.WriteAsXml(xmlWriter);
        if (this.AllowBreak != null)
        {
            // Attributes are written with an empty namespace, unlike child elements, which use
            // XmlFormatHelpers.NamespaceUrl.
            xmlWriter.WriteStartAttribute("ALLOW-BREAK", @"");
            xmlWriter.WriteString(this.AllowBreak);
            xmlWriter.WriteEndAttribute();
        }
        // Float is written exactly as stored; with facet checking off, it may be a value outside
        // the allowed list.
        if (this.Float != null)
        {
            xmlWriter.WriteStartAttribute("FLOAT", @"");
            xmlWriter.WriteString(this.Float);
            xmlWriter.WriteEndAttribute();
        }
        if (this.HelpEntry != null)
        {
            xmlWriter.WriteStartAttribute("HELP-ENTRY", @"");
            xmlWriter.WriteString(this.HelpEntry);
            xmlWriter.WriteEndAttribute();
        }
        if (this.KeepWithPrevious != null)
        {
            xmlWriter.WriteStartAttribute("KEEP-WITH-PREVIOUS", @"");
            xmlWriter.WriteString(this.KeepWithPrevious);
            xmlWriter.WriteEndAttribute();
        }
        if (this.Pgwide != null)
        {
            xmlWriter.WriteStartAttribute("PGWIDE", @"");
            xmlWriter.WriteString(this.Pgwide);
            xmlWriter.WriteEndAttribute();
        }
        {
            ///
            /// Serializing child element 'L5s'
            ///
            if (this.L5s.Count > 0)
            {
                // Children are written in collection order, and zero items is valid, matching the
                // 0..n rule that ReadFromXml accepts.
                System.Collections.IEnumerator enumeratorOfL5s = this.L5s.GetEnumerator();
                while (enumeratorOfL5s.MoveNext())
                {
                    L5 l5Element = (L5)enumeratorOfL5s.Current;
                    xmlWriter.WriteStartElement("L-5", XmlFormatHelpers.NamespaceUrl);
                    l5Element.WriteAsXml(xmlWriter);
                    // close 'L5'
                    xmlWriter.WriteEndElement();
                }
            }
        }
    }

    /// <summary>
    /// Reads this instance from the specified XmlReader.
    /// </summary>
    /// <param name="xmlReader">The XmlReader.</param>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void ReadFromXml(XmlReader xmlReader)
    {
        // Verbatim recognises its five own attributes in addition to the six shared ones; any
        // other name is ignored.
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
            else if (xmlReader.LocalName == "ALLOW-BREAK")
            {
                this.AllowBreak = xmlReader.ReadContentAsString();
            }
            else if (xmlReader.LocalName == "FLOAT")
            {
                // Assigning through the property runs the facet check. While DisableFacetChecking
                // is false, reading FLOAT="float" throws CatalogArgumentOutOfRangeException, and
                // attributes after it are not read.
                this.Float = xmlReader.ReadContentAsString();
            }
            else if (xmlReader.LocalName == "HELP-ENTRY")
            {
                this.HelpEntry = xmlReader.ReadContentAsString();
            }
            else if (xmlReader.LocalName == "KEEP-WITH-PREVIOUS")
            {
                this.KeepWithPrevious = xmlReader.ReadContentAsString();
            }
            else if (xmlReader.LocalName == "PGWIDE")
            {
                this.Pgwide = xmlReader.ReadContentAsString();
            }
        }

        // Returns to the element node before testing IsEmptyElement.
        xmlReader.MoveToElement();
        // read child content
        {
            // child content element 'L5' (0..n) 
            if (xmlReader.IsEmptyElement)
            {
                // An empty tag keeps any existing L5s items and leaves the reader on the tag.
                return;
            }
            xmlReader.Read();
            // Only consecutive L-5 elements are collected; anything else ends the loop and is
            // judged by the end-tag check.
            while (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "L-5")
            {
                // Each element is created with this as parent and appended after any items already
                // in L5s, before it reads its own content.
                L5 l5Element  = new L5(this);
                this.L5s.Add(l5Element);
                ((IXmlFormat)l5Element).ReadFromXml(xmlReader);
                // Advances from the finished child to the next sibling.
                xmlReader.Read();
            }
        }
        // Any node other than the end tag, such as text placed directly inside Verbatim, is
        // reported through HandleXmlFormatError.
        if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }
    }
}
/// <summary>
/// Represents a '/Catalog/Xdoc' element node.
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated Code")]
[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Generated Code.")]
[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
public partial class Xdoc : CatalogObject, IXmlFormat
{
    /// <summary>
    /// Backing stores for the F-ID-CLASS and ID attributes; both accept any string, and their
    /// values are not checked.
    /// </summary>
    private string _fIdClass;
    private string _id;
    /// <summary>
    /// Single-valued children. Each stays null until it is set, added or read, and only ShortName
    /// is required when writing.
    /// </summary>
    private ShortName _shortName;
    private LongName1 _longName1;
    private Desc _desc;
    private Number _number;
    private State1 _state1;
    private Date1 _date1;
    private Publisher _publisher;
    private Url _url;
    private Position _position;
    /// <summary>
    /// Initializes an instance of the <see cref="Xdoc"/> class.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Generated Code")]
    public Xdoc()
    {
    }

    /// <summary>
    /// Initializes an instance of the <see cref="Xdoc"/> class.
    /// </summary>
    /// <param name="parent">The parent element.</param>
    public Xdoc(ICatalogObjectBase parent) : base(parent)
    {
    }
    /// <summary>
    /// The '/Catalog/Xdoc/@F-ID-CLASS' attribute property.
    /// </summary>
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

    /// <summary>
    /// The '/Catalog/Xdoc/@ID' attribute property.
    /// </summary>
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
    /// Gets the '/Catalog/Xdoc/ShortName' child element.
    /// </summary>
    public ShortName ShortName
    {
        get
        {
            return _shortName;
        }
        set
        {
            // The child is stored first and then given this Xdoc as its parent. Assigning null
            // clears the child without changing the old child's ParentElement.
            _shortName = value;
            if (value != null)
            {
                value.ParentElement = this;
            }
        }
    }

    /// <summary>
    /// Gets the '/Catalog/Xdoc/LongName1' child element.
    /// </summary>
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

    /// <summary>
    /// Gets the '/Catalog/Xdoc/Desc' child element.
    /// </summary>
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

    /// <summary>
    /// Gets the '/Catalog/Xdoc/Number' child element.
    /// </summary>
    public Number Number
    {
        get
        {
            return _number;
        }
        set
        {
            _number = value;
            if (value != null)
            {
                value.ParentElement = this;
            }
        }
    }

    /// <summary>
    /// Gets the '/Catalog/Xdoc/State1' child element.
    /// </summary>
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

    /// <summary>
    /// Gets the '/Catalog/Xdoc/Date1' child element.
    /// </summary>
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

    /// <summary>
    /// Gets the '/Catalog/Xdoc/Publisher' child element.
    /// </summary>
    public Publisher Publisher
    {
        get
        {
            return _publisher;
        }
        set
        {
            _publisher = value;
            if (value != null)
            {
                value.ParentElement = this;
            }
        }
    }

    /// <summary>
    /// Gets the '/Catalog/Xdoc/Url' child element.
    /// </summary>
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

    /// <summary>
    /// Gets the '/Catalog/Xdoc/Position' child element.
    /// </summary>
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
    /// Creates and adds a new  <see cref="LongName1"/>instance.
    /// </summary>
    public LongName1 AddNewLongName1()
    {
        // Replaces any existing LongName1 with a new, empty one, and the setter makes this Xdoc
        // its parent. The other AddNew methods below follow the same replace-and-return rule.
        this.LongName1 = new LongName1();
        return this.LongName1;
    }

    /// <summary>
    /// Creates and adds a new  <see cref="Desc"/>instance.
    /// </summary>
    public Desc AddNewDesc()
    {
        this.Desc = new Desc();
        return this.Desc;
    }

    /// <summary>
    /// Creates and adds a new  <see cref="Number"/>instance.
    /// </summary>
    public Number AddNewNumber()
    {
        this.Number = new Number();
        return this.Number;
    }

    /// <summary>
    /// Creates and adds a new  <see cref="State1"/>instance.
    /// </summary>
    public State1 AddNewState1()
    {
        this.State1 = new State1();
        return this.State1;
    }

    /// <summary>
    /// Creates and adds a new  <see cref="Date1"/>instance.
    /// </summary>
    public Date1 AddNewDate1()
    {
        this.Date1 = new Date1();
        return this.Date1;
    }

    /// <summary>
    /// Creates and adds a new  <see cref="Publisher"/>instance.
    /// </summary>
    public Publisher AddNewPublisher()
    {
        this.Publisher = new Publisher();
        return this.Publisher;
    }

    /// <summary>
    /// Creates and adds a new  <see cref="Url"/>instance.
    /// </summary>
    public Url AddNewUrl()
    {
        this.Url = new Url();
        return this.Url;
    }

    /// <summary>
    /// Creates and adds a new  <see cref="Position"/>instance.
    /// </summary>
    public Position AddNewPosition()
    {
        this.Position = new Position();
        return this.Position;
    }

    /// <summary>
    /// Visits every object graph object contained in this object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void AcceptVisitor(IVisitor visitor)
    {
        // Visits this node, then each non-null child in schema order: ShortName, LongName1, Desc,
        // Number, State1, Date1, Publisher, Url, Position. Null children are skipped, and none are
        // visited once CurrentLevel reaches MaxLevel.
        visitor.Visit(this);
        visitor.CurrentLevel += 1;
        if (visitor.CurrentLevel < visitor.MaxLevel)
        {
            /// accept visitor for ShortName
            if (this.ShortName != null)
            {
                this.ShortName.AcceptVisitor(visitor);
            }

            /// accept visitor for LongName1
            if (this.LongName1 != null)
            {
                this.LongName1.AcceptVisitor(visitor);
            }

            /// accept visitor for Desc
            if (this.Desc != null)
            {
                this.Desc.AcceptVisitor(visitor);
            }

            /// accept visitor for Number
            if (this.Number != null)
            {
                this.Number.AcceptVisitor(visitor);
            }

            /// accept visitor for State1
            if (this.State1 != null)
            {
                this.State1.AcceptVisitor(visitor);
            }

            /// accept visitor for Date1
            if (this.Date1 != null)
            {
                this.Date1.AcceptVisitor(visitor);
            }

            /// accept visitor for Publisher
            if (this.Publisher != null)
            {
                this.Publisher.AcceptVisitor(visitor);
            }

            /// accept visitor for Url
            if (this.Url != null)
            {
                this.Url.AcceptVisitor(visitor);
            }

            /// accept visitor for Position
            if (this.Position != null)
            {
                this.Position.AcceptVisitor(visitor);
            }

        }
        // Returns the level to the caller's value so the next sibling is not counted one level
        // deeper.
        visitor.CurrentLevel -= 1;
    }

    /// <summary>
    /// Writes F-ID-CLASS and ID when they are non-null, then the children in the fixed order
    /// ReadFromXml expects. ShortName is always written, while each of the other eight children is
    /// written only when set.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void WriteAsXml(XmlWriter xmlWriter)
    {
        base.WriteAsXml(xmlWriter);
        // Both attributes come before any child element so that XmlWriter still accepts them.
        if (this.FIdClass != null)
        {
            xmlWriter.WriteStartAttribute("F-ID-CLASS", @"");
            xmlWriter.WriteString(this.FIdClass);
            xmlWriter.WriteEndAttribute();
        }
        if (this.Id != null)
        {
            xmlWriter.WriteStartAttribute("ID", @"");
            xmlWriter.WriteString(this.Id);
            xmlWriter.WriteEndAttribute();
        }
        {
            ///
            /// Serializing child element 'ShortName'
            ///
            xmlWriter.WriteStartElement("SHORT-NAME", XmlFormatHelpers.NamespaceUrl);
            // ShortName must be set before writing. If it is null, this call throws a
            // NullReferenceException after the SHORT-NAME start tag has already been written.
            this.ShortName.WriteAsXml(xmlWriter);
            // close 'ShortName'
            xmlWriter.WriteEndElement();
        }
        {
            ///
            /// Serializing child element 'LongName1'
            ///
            if (this.LongName1 != null)
            {
                // Optional children are skipped when null, so leaving one unset simply omits its
                // element.
                xmlWriter.WriteStartElement("LONG-NAME-1", XmlFormatHelpers.NamespaceUrl);
                this.LongName1.WriteAsXml(xmlWriter);
                // close 'LongName1'
                xmlWriter.WriteEndElement();
            }
        }
        {
            ///
            /// Serializing child element 'Desc'
            ///
            if (this.Desc != null)
            {
                xmlWriter.WriteStartElement("DESC", XmlFormatHelpers.NamespaceUrl);
                this.Desc.WriteAsXml(xmlWriter);
                // close 'Desc'
                xmlWriter.WriteEndElement();
            }
        }
        {
            ///
            /// Serializing child element 'Number'
            ///
            if (this.Number != null)
            {
                xmlWriter.WriteStartElement("NUMBER", XmlFormatHelpers.NamespaceUrl);
                this.Number.WriteAsXml(xmlWriter);
                // close 'Number'
                xmlWriter.WriteEndElement();
            }
        }
        {
            ///
            /// Serializing child element 'State1'
            ///
            if (this.State1 != null)
            {
                xmlWriter.WriteStartElement("STATE-1", XmlFormatHelpers.NamespaceUrl);
                this.State1.WriteAsXml(xmlWriter);
                // close 'State1'
                xmlWriter.WriteEndElement();
            }
        }
        {
            ///
            /// Serializing child element 'Date1'
            ///
            if (this.Date1 != null)
            {
                xmlWriter.WriteStartElement("DATE-1", XmlFormatHelpers.NamespaceUrl);
                this.Date1.WriteAsXml(xmlWriter);
                // close 'Date1'
                xmlWriter.WriteEndElement();
            }
        }
        {
            ///
            /// Serializing child element 'Publisher'
            ///
            if (this.Publisher != null)
            {
                xmlWriter.WriteStartElement("PUBLISHER", XmlFormatHelpers.NamespaceUrl);
                this.Publisher.WriteAsXml(xmlWriter);
                // close 'Publisher'
                xmlWriter.WriteEndElement();
            }
        }
        {
            ///
            /// Serializing child element 'Url'
            ///
            if (this.Url != null)
            {
                xmlWriter.WriteStartElement("URL", XmlFormatHelpers.NamespaceUrl);
                this.Url.WriteAsXml(xmlWriter);
                // close 'Url'
                xmlWriter.WriteEndElement();
            }
        }
        {
            ///
            /// Serializing child element 'Position'
            ///
            if (this.Position != null)
            {
                xmlWriter.WriteStartElement("POSITION", XmlFormatHelpers.NamespaceUrl);
                this.Position.WriteAsXml(xmlWriter);
                // close 'Position'
                xmlWriter.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Reads this instance from the specified XmlReader.
    /// </summary>
    /// <param name="xmlReader">The XmlReader.</param>
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Generated Code")]
    public override void ReadFromXml(XmlReader xmlReader)
    {
        // Besides the six shared attributes, F-ID-CLASS and ID are stored as given; other
        // attribute names are ignored.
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
            else if (xmlReader.LocalName == "ID")
            {
                this.Id = xmlReader.ReadContentAsString();
            }
        }

        // Back on the element node so that IsEmptyElement reflects the tag.
        xmlReader.MoveToElement();
        // read child content
        {
            if (xmlReader.IsEmptyElement)
            {
                // An empty Xdoc tag leaves every child as it was, ShortName included.
                return;
            }
            // The checks below take children in one fixed order, each at most once. Worked case:
            // for children DESC then LONG-NAME-1, DESC is read, no later check matches
            // LONG-NAME-1, so it remains and fails the end-tag check. A missing SHORT-NAME is
            // accepted and leaves ShortName unchanged.
            xmlReader.Read();
            // child content element 'ShortName' (1..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "SHORT-NAME")
            {
                // The child is built without a parent, and the setter then makes this Xdoc its
                // parent, replacing any ShortName set before reading.
                this.ShortName = new ShortName();
                ((IXmlFormat)this.ShortName).ReadFromXml(xmlReader);
                // Advances past the child's end tag so the next check sees the following sibling.
                xmlReader.Read();
            }
            // child content element 'LongName1' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "LONG-NAME-1")
            {
                // A LONG-NAME-1 in the input replaces any earlier LongName1. When the element is
                // absent, the old value is kept, so reading into a reused Xdoc can mix old and new
                // children.
                this.LongName1 = new LongName1();
                ((IXmlFormat)this.LongName1).ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // child content element 'Desc' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "DESC")
            {
                this.Desc = new Desc();
                ((IXmlFormat)this.Desc).ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // child content element 'Number' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "NUMBER")
            {
                this.Number = new Number();
                ((IXmlFormat)this.Number).ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // child content element 'State1' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "STATE-1")
            {
                this.State1 = new State1();
                ((IXmlFormat)this.State1).ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // child content element 'Date1' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "DATE-1")
            {
                this.Date1 = new Date1();
                ((IXmlFormat)this.Date1).ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // child content element 'Publisher' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "PUBLISHER")
            {
                this.Publisher = new Publisher();
                ((IXmlFormat)this.Publisher).ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // child content element 'Url' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "URL")
            {
                this.Url = new Url();
                ((IXmlFormat)this.Url).ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            // child content element 'Position' (0..1) 
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "POSITION")
            {
                this.Position = new Position();
                ((IXmlFormat)this.Position).ReadFromXml(xmlReader);
                // After the last optional child, the reader is expected to be on this element's
                // end tag.
                xmlReader.Read();
            }
        }
        // A duplicate, out-of-order or unknown child is still the current node here and is
        // reported through HandleXmlFormatError.
        if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }
    }
}
}
