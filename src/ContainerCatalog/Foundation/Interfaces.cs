using System;
using System.Collections;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation
{
    /// <summary>
    ///     Interface that must be implemented by all objects defined in the catalog object mode.
    /// </summary>
    public interface ICatalogObject : ICatalogObjectBase, IXmlFormat, IComparable
    {
        /// <summary>
        ///     Gets ot sets the s attribute.
        /// </summary>
        string S { get; set; }

        /// <summary>
        ///     Gets ot sets the si attribute.
        /// </summary>
        string Si { get; set; }

        /// <summary>
        ///     Gets ot sets the syscond attribute.
        /// </summary>
        string Syscond { get; set; }

        /// <summary>
        ///     Gets ot sets the t attribute.
        /// </summary>
        string T { get; set; }

        /// <summary>
        ///     Gets ot sets the ti attribute.
        /// </summary>
        string Ti { get; set; }

        /// <summary>
        ///     Gets ot sets the view attribute.
        /// </summary>
        string View { get; set; }
    }

    /// <summary>
    ///     Interface that must be implemented by the root element of the catalog object model.
    /// </summary>
    public interface ICatalogRootElement : ICatalogObject
    {
    }

    /// <summary>
    /// Base contract for every node of the catalog tree, objects and collections alike.
    /// ParentElement links each node upward, and RootElement is typed as ICatalogRootElement, so
    /// whatever it returns is the root element interface.
    /// </summary>
    public interface ICatalogObjectBase
    {
        /// <summary>
        ///     Gets or sets the parent that is responsible for managing the child objects and the whole tree.
        /// </summary>
        ICatalogObjectBase ParentElement { get; set; }

        /// <summary>
        ///     Gets the RootElement object of the object hierarchy.
        /// </summary>
        ICatalogRootElement RootElement { get; }

        /// <summary>
        ///     Accepts a visitor.
        /// </summary>
        void AcceptVisitor(
            IVisitor visitor
            );
    }

    /// <summary>
    /// Collections are themselves ICatalogObjectBase nodes, so they carry a parent and accept
    /// visitors like the objects they hold. Contains, IndexOf and Remove take the base type rather
    /// than TT, so any node can be passed without a cast.
    /// </summary>
    public interface ICatalogObjectCollection<TT> : ICatalogObjectBase, IEnumerable where TT : ICatalogObjectBase
    {
        /// <summary>
        ///     Gets the number of columns contained in the Columns.
        /// </summary>
        int Count { get; }

        /// <summary>
        ///     Gets the Column instance of the specified index.
        /// </summary>
        TT this[int index] { get; set; }

        /// <summary>
        ///     Clears the Columns instance.
        /// </summary>
        void Clear();

        /// <summary>
        ///     Determines whether an Column instance is contained in the Columns instance.
        /// </summary>
        bool Contains(
            ICatalogObjectBase item
            );

        /// <summary>
        ///     Gets the index of the specified Column instance.
        /// </summary>
        int IndexOf(
            ICatalogObjectBase item
            );

        /// <summary>
        ///     Removes the specified Column instance from the Columns instance.
        /// </summary>
        bool Remove(
            ICatalogObjectBase item
            );

        /// <summary>
        ///     Removes the Column instance at the specified index from the Columns instance.
        /// </summary>
        void RemoveAt(
            int index
            );
    }

    /// <summary>
    ///     Interfce for all collections that could be sorted alphabetically.
    /// </summary>
    public interface ISortableCollection
    {
        /// <summary>
        ///     Sorts the collection.
        /// </summary>
        void Sort();
    }

    /// <summary>
    /// Visit is generic, so a single visitor method receives every node type in the tree.
    /// CurrentLevel and MaxLevel are both writable by whoever drives the walk.
    /// </summary>
    public interface IVisitor
    {
        /// <summary>
        ///     Gets or sets the current level.
        /// </summary>
        int CurrentLevel { get; set; }

        /// <summary>
        ///     Gets or sets the maximal level.
        /// </summary>
        int MaxLevel { get; set; }

        /// <summary>
        ///     Visist a catalog object item.
        /// </summary>
        void Visit<TT>(
            TT item
            );
    }

    /// <summary>
    /// A parent calls these methods on its children as well as on itself. ReadFromXml requires the
    /// reader to already sit on this object's first element; the method does not search for it.
    /// </summary>
    public interface IXmlFormat
    {
        /// <summary>
        ///     Serialize this object as XML string.
        /// </summary>
        /// <param name="xmlWriter">The XML writer instance.</param>
        /// <remarks>Called by WriteAsXml and by this object's parent.</remarks>
        void WriteAsXml(
            XmlWriter xmlWriter
            );

        /// <summary>
        ///     Deserializes the object from the xml reader. The XML reader must point to the first element this object will
        ///     serialize.
        /// </summary>
        /// <param name="xmlReader">The xml reader.</param>
        /// <remarks>Called by ReadFromXml and by this object's parent.</remarks>
        void ReadFromXml(
            XmlReader xmlReader
            );
    }
}
