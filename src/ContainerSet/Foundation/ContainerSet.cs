namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;
    
    
    /// <summary>
    /// This family has its own base, visitor and XML interfaces. They are distinct from the
    /// same-named types in the settings and workflow namespaces, so implementations are not
    /// interchangeable across families.
    /// </summary>
    public interface IContainerSetObjectBase
    {
        
        IContainerSetObjectBase ParentElement
        {
            get;
            set;
        }
        
        IContainerSetRootElement RootElement
        {
            get;
        }
        
        void AcceptVisitor(IVisitor visitor);
    }

    
    /// <summary>
    /// Implemented by every object of this family that reads and writes its own XML.
    /// </summary>
    public interface IContainerSetObject : IContainerSetObjectBase, IXmlFormat, IComparable
    {
    }

    
    /// <summary>
    /// Implemented by the root element of a document of this family.
    /// </summary>
    public interface IContainerSetRootElement : IContainerSetObject
    {
    }

    
    /// <summary>
    /// Only the non-generic IEnumerable is inherited, so foreach yields object. Use
    /// Cast&lt;TT&gt;() or OfType&lt;TT&gt;() before applying LINQ operators.
    /// </summary>
    public interface IContainerSetObjectCollection<TT> : IContainerSetObjectBase, System.Collections.IEnumerable where TT : IContainerSetObjectBase
    {
        
        int Count
        {
            get;
        }
        
        TT this[int index]
        {
            get;
            set;
        }
        
        void Clear();
        
        /// <summary>
        /// Contains, IndexOf and Remove take IContainerSetObjectBase rather than TT, so callers
        /// need no cast.
        /// </summary>
        bool Contains(IContainerSetObjectBase item);
        
        int IndexOf(IContainerSetObjectBase item);
        
        bool Remove(IContainerSetObjectBase item);
        
        void RemoveAt(int index);
    }

    
    /// <summary>
    /// CurrentLevel and MaxLevel are independent settable ints. Nothing in this contract ties one
    /// to the other.
    /// </summary>
    public interface IVisitor
    {
        
        int CurrentLevel
        {
            get;
            set;
        }
        
        int MaxLevel
        {
            get;
            set;
        }
        
        void Visit<TT>(TT item);
    }

    
    /// <summary>
    /// Sort takes no comparer, so the implementing collection decides the ordering.
    /// </summary>
    public interface ISortableCollection
    {
        
        void Sort();
    }

    
    /// <summary>
    /// No stream, path or encoding is passed. The caller supplies an XmlReader or XmlWriter already
    /// positioned where the element belongs.
    /// </summary>
    public interface IXmlFormat
    {
        
        void WriteAsXml(XmlWriter xmlWriter);
        
        void ReadFromXml(XmlReader xmlReader);
    }
}

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using System.Collections.Generic;
    using torneTec.SystemDesk.ContainerManager.ContainerApi;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;
    
    
    /// <summary>
    /// The collection for type %Container
    /// </summary>
    public interface IContainerCollection : IContainerSetObjectCollection<Container>
    {
        
        /// <summary>
        /// Access the collection item by name attribute. If there is currently no item of type %Container with name attribute, a new item is created automatically and added to the collection.
        /// </summary>
        /// <param name="name">Name of the element or group which is to be returned. </param>
        /// <returns>Returns the element with name attribute %name.</returns>
        Container this[string name]
        {
            // Get-only: entries are looked up by name but cannot be replaced through this indexer.
            // An int argument selects the inherited position indexer and a string argument selects
            // this one, so the argument's type decides which lookup runs.
            get;
        }
        
        /// <summary>
        /// Add an item of type %Container to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(Container item);
        
        /// <summary>
        /// Add a new item of type %Container tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %Container.</returns>
        Container AddNew();
        
        /// <summary>
        /// Insert a new item of type %Container to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %Container.</param>
        void Insert(int index, Container item);
    }

    
    /// <summary>
    /// The collection for type %ElementRef
    /// </summary>
    public interface IElementRefCollection : IContainerSetObjectCollection<ElementRef>
    {
        
        /// <summary>
        /// Access the collection item by tool attribute. If there is currently no item of type %ElementRef with name attribute, a new item is created automatically and added to the collection.
        /// </summary>
        /// <param name="tool">Tool of the element or group which is to be returned. </param>
        /// <returns>Returns the element with tool attribute %tool.</returns>
        ElementRef this[string tool]
        {
            // Keyed by the tool attribute, unlike IContainerCollection, which is keyed by name.
            // The same string therefore means a different key depending on which collection is
            // indexed.
            get;
        }
        
        /// <summary>
        /// Add an item of type %ElementRef to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(ElementRef item);
        
        /// <summary>
        /// Add a new item of type %ElementRef tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %ElementRef.</returns>
        ElementRef AddNew();
        
        /// <summary>
        /// Insert a new item of type %ElementRef to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %ElementRef.</param>
        void Insert(int index, ElementRef item);
    }

    
    /// <summary>
    /// The collection for type %Sd
    /// </summary>
    public interface ISdCollection : IContainerSetObjectCollection<Sd>
    {
        
        /// <summary>
        /// Add an item of type %Sd to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(Sd item);
        
        /// <summary>
        /// Add a new item of type %Sd tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %Sd.</returns>
        Sd AddNew();
        
        /// <summary>
        /// Insert a new item of type %Sd to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %Sd.</param>
        void Insert(int index, Sd item);
    }

    
    /// <summary>
    /// The collection for type %Sdg
    /// </summary>
    public interface ISdgCollection : IContainerSetObjectCollection<Sdg>
    {
        
        /// <summary>
        /// Add an item of type %Sdg to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(Sdg item);
        
        /// <summary>
        /// Add a new item of type %Sdg tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %Sdg.</returns>
        Sdg AddNew();
        
        /// <summary>
        /// Insert a new item of type %Sdg to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %Sdg.</param>
        void Insert(int index, Sdg item);
    }
}
