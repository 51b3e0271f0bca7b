namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation;
    
    
    /// <summary>
    /// Each document family declares its own copy of these base interfaces. Same-named types in
    /// other namespaces are distinct, so objects and visitors from one family cannot be passed to
    /// another.
    /// </summary>
    public interface IContainerManagementSettingsObjectBase
    {
        
        IContainerManagementSettingsObjectBase ParentElement
        {
            get;
            set;
        }
        
        IContainerManagementSettingsRootElement RootElement
        {
            get;
        }
        
        void AcceptVisitor(IVisitor visitor);
    }

    
    /// <summary>
    /// Implemented by every object of this family that reads and writes its own XML.
    /// </summary>
    public interface IContainerManagementSettingsObject : IContainerManagementSettingsObjectBase, IXmlFormat, IComparable
    {
    }

    
    /// <summary>
    /// Implemented by the root element of a document of this family.
    /// </summary>
    public interface IContainerManagementSettingsRootElement : IContainerManagementSettingsObject
    {
    }

    
    /// <summary>
    /// Only the non-generic IEnumerable is inherited, so foreach yields object. With LINQ, call
    /// Cast&lt;TT&gt;() or OfType&lt;TT&gt;() first.
    /// </summary>
    public interface IContainerManagementSettingsObjectCollection<TT> : IContainerManagementSettingsObjectBase, System.Collections.IEnumerable where TT : IContainerManagementSettingsObjectBase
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
        /// Contains, IndexOf and Remove take the family base type rather than TT, so any settings
        /// object can be passed without a cast.
        /// </summary>
        bool Contains(IContainerManagementSettingsObjectBase item);
        
        int IndexOf(IContainerManagementSettingsObjectBase item);
        
        bool Remove(IContainerManagementSettingsObjectBase item);
        
        void RemoveAt(int index);
    }

    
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
        
        /// <summary>
        /// Visit&lt;TT&gt; has no type constraint, so any item type is accepted.
        /// </summary>
        void Visit<TT>(TT item);
    }

    
    public interface ISortableCollection
    {
        
        void Sort();
    }

    
    public interface IXmlFormat
    {
        
        void WriteAsXml(XmlWriter xmlWriter);
        
        void ReadFromXml(XmlReader xmlReader);
    }
}

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1
{
    using System.Collections.Generic;
    using torneTec.SystemDesk.ContainerManager.ContainerApi;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation;
    
    
    /// <summary>
    /// The collection for type %ToolSettings
    /// </summary>
    public interface IToolSettingsCollection : IContainerManagementSettingsObjectCollection<ToolSettings>
    {
        
        /// <summary>
        /// Add an item of type %ToolSettings to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(ToolSettings item);
        
        /// <summary>
        /// Add a new item of type %ToolSettings tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %ToolSettings.</returns>
        ToolSettings AddNew();
        
        /// <summary>
        /// Insert a new item of type %ToolSettings to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %ToolSettings.</param>
        void Insert(int index, ToolSettings item);
    }
}
