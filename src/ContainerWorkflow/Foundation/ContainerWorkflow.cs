namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
    
    
    /// <summary>
    /// The workflow family repeats the base, visitor and XML interfaces under its own namespace.
    /// Its IVisitor and IXmlFormat are separate types from those of the settings and set families,
    /// so one visitor implementation does not serve all three.
    /// </summary>
    public interface IContainerWorkflowObjectBase
    {
        
        IContainerWorkflowObjectBase ParentElement
        {
            get;
            set;
        }
        
        IContainerWorkflowRootElement RootElement
        {
            get;
        }
        
        void AcceptVisitor(IVisitor visitor);
    }

    
    /// <summary>
    /// Implemented by every object of this family that reads and writes its own XML.
    /// </summary>
    public interface IContainerWorkflowObject : IContainerWorkflowObjectBase, IXmlFormat, IComparable
    {
    }

    
    /// <summary>
    /// Implemented by the root element of a document of this family.
    /// </summary>
    public interface IContainerWorkflowRootElement : IContainerWorkflowObject
    {
    }

    
    /// <summary>
    /// Only the non-generic IEnumerable is inherited, so enumerated items arrive as object. Use
    /// Cast&lt;TT&gt;() or OfType&lt;TT&gt;() for typed LINQ queries.
    /// </summary>
    public interface IContainerWorkflowObjectCollection<TT> : IContainerWorkflowObjectBase, System.Collections.IEnumerable where TT : IContainerWorkflowObjectBase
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
        
        bool Contains(IContainerWorkflowObjectBase item);
        
        /// <summary>
        /// Contains, IndexOf and Remove accept any IContainerWorkflowObjectBase, not only TT, so
        /// items of another element type can be passed without a cast.
        /// </summary>
        int IndexOf(IContainerWorkflowObjectBase item);
        
        bool Remove(IContainerWorkflowObjectBase item);
        
        void RemoveAt(int index);
    }

    
    /// <summary>
    /// CurrentLevel and MaxLevel are both freely settable ints. This contract does not keep either
    /// one within the other's range.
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
        
        /// <summary>
        /// No constraint on TT, so value types and reference types are both accepted.
        /// </summary>
        void Visit<TT>(TT item);
    }

    
    /// <summary>
    /// Parameterless Sort: the implementing collection alone fixes the order.
    /// </summary>
    public interface ISortableCollection
    {
        
        void Sort();
    }

    
    /// <summary>
    /// Works on a reader or writer supplied by the caller. Opening, settings and positioning are
    /// decided outside this interface.
    /// </summary>
    public interface IXmlFormat
    {
        
        void WriteAsXml(XmlWriter xmlWriter);
        
        void ReadFromXml(XmlReader xmlReader);
    }
}

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110
{
    using System.Collections.Generic;
    using torneTec.SystemDesk.ContainerManager.ContainerApi;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
    
    
    /// <summary>
    /// The collection for type %ContainerCategory
    /// </summary>
    public interface IContainerCategoryCollection : IContainerWorkflowObjectCollection<ContainerCategory>
    {
        
        /// <summary>
        /// Add an item of type %ContainerCategory to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(ContainerCategory item);
        
        /// <summary>
        /// Add a new item of type %ContainerCategory tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %ContainerCategory.</returns>
        ContainerCategory AddNew();
        
        /// <summary>
        /// Insert a new item of type %ContainerCategory to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %ContainerCategory.</param>
        void Insert(int index, ContainerCategory item);
    }

    
    /// <summary>
    /// The collection for type %DirectoryConfiguration
    /// </summary>
    public interface IDirectoryConfigurationCollection : IContainerWorkflowObjectCollection<DirectoryConfiguration>
    {
        
        /// <summary>
        /// Add an item of type %DirectoryConfiguration to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(DirectoryConfiguration item);
        
        /// <summary>
        /// Add a new item of type %DirectoryConfiguration tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %DirectoryConfiguration.</returns>
        DirectoryConfiguration AddNew();
        
        /// <summary>
        /// Insert a new item of type %DirectoryConfiguration to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %DirectoryConfiguration.</param>
        void Insert(int index, DirectoryConfiguration item);
    }

    
    /// <summary>
    /// The collection for type %FileCategory
    /// </summary>
    public interface IFileCategoryCollection : IContainerWorkflowObjectCollection<FileCategory>
    {
        
        /// <summary>
        /// Add an item of type %FileCategory to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(FileCategory item);
        
        /// <summary>
        /// Add a new item of type %FileCategory tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %FileCategory.</returns>
        FileCategory AddNew();
        
        /// <summary>
        /// Insert a new item of type %FileCategory to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %FileCategory.</param>
        void Insert(int index, FileCategory item);
    }

    
    /// <summary>
    /// The collection for type %MimeType
    /// </summary>
    public interface IMimeCollection : IContainerWorkflowObjectCollection<MimeType>
    {
        
        /// <summary>
        /// Add an item of type %MimeType to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(MimeType item);
        
        /// <summary>
        /// Add a new item of type %MimeType tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %MimeType.</returns>
        MimeType AddNew();
        
        /// <summary>
        /// Insert a new item of type %MimeType to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %MimeType.</param>
        void Insert(int index, MimeType item);
    }

    
    /// <summary>
    /// The collection for type %Sd
    /// </summary>
    public interface ISdCollection : IContainerWorkflowObjectCollection<Sd>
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
    public interface ISdgCollection : IContainerWorkflowObjectCollection<Sdg>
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

    
    /// <summary>
    /// The collection for type %ToolDefinition
    /// </summary>
    public interface IToolDefinitionCollection : IContainerWorkflowObjectCollection<ToolDefinition>
    {
        
        /// <summary>
        /// Add an item of type %ToolDefinition to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(ToolDefinition item);
        
        /// <summary>
        /// Add a new item of type %ToolDefinition tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %ToolDefinition.</returns>
        ToolDefinition AddNew();
        
        /// <summary>
        /// Insert a new item of type %ToolDefinition to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %ToolDefinition.</param>
        void Insert(int index, ToolDefinition item);
    }

    
    /// <summary>
    /// The collection for type %VersionInfo
    /// </summary>
    public interface IVersionInfoCollection : IContainerWorkflowObjectCollection<VersionInfo>
    {
        
        /// <summary>
        /// Add an item of type %VersionInfo to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(VersionInfo item);
        
        /// <summary>
        /// Add a new item of type %VersionInfo tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %VersionInfo.</returns>
        VersionInfo AddNew();
        
        /// <summary>
        /// Insert a new item of type %VersionInfo to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %VersionInfo.</param>
        void Insert(int index, VersionInfo item);
    }

    
    /// <summary>
    /// The collection for type %WorkflowRule
    /// </summary>
    public interface IWorkflowRuleCollection : IContainerWorkflowObjectCollection<WorkflowRule>
    {
        
        /// <summary>
        /// Add an item of type %WorkflowRule to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(WorkflowRule item);
        
        /// <summary>
        /// Add a new item of type %WorkflowRule tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %WorkflowRule.</returns>
        WorkflowRule AddNew();
        
        /// <summary>
        /// Insert a new item of type %WorkflowRule to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %WorkflowRule.</param>
        void Insert(int index, WorkflowRule item);
    }

    
    /// <summary>
    /// The collection for type %WorkflowRuleSet
    /// </summary>
    public interface IWorkflowRuleSetCollection : IContainerWorkflowObjectCollection<WorkflowRuleSet>
    {
        
        /// <summary>
        /// Add an item of type %WorkflowRuleSet to the collection.
        /// </summary>
        /// <param name="item">TItem to add.</param>
        void Add(WorkflowRuleSet item);
        
        /// <summary>
        /// Add a new item of type %WorkflowRuleSet tot the collection.
        /// </summary>
        /// <returns>Returns the new item of type %WorkflowRuleSet.</returns>
        WorkflowRuleSet AddNew();
        
        /// <summary>
        /// Insert a new item of type %WorkflowRuleSet to the collection.
        /// </summary>
        /// <param name="index">Index where the item is to be inserted</param>
        /// <param name="item">Item of type %WorkflowRuleSet.</param>
        void Insert(int index, WorkflowRuleSet item);
    }
    
    /// <summary>
    /// Members are numbered in alphabetical order with explicit values, so a new member needs a
    /// fresh number. Renumbering to keep the alphabetical order would change the integer of every
    /// member after it. Default = 0 is what an unassigned field of this type holds. Use (7) carries
    /// the meaning of Exclude (2) but is a separate value: a test for OperationEnum.Exclude does
    /// not match Use, so both values have to be handled wherever Exclude behaviour applies.
    /// </summary>
    public enum OperationEnum
    {
        
        /// <summary>
        /// Operation not specified.
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// Current values are deleted.
        /// </summary>
        Delete = 1,
        
        /// <summary>
        /// Current values are preserved.
        /// </summary>
        Exclude = 2,
        
        /// <summary>
        /// Import the item into the tool specific meta data.
        /// </summary>
        Import = 3,
        
        /// <summary>
        /// New values are inserted at the end of the element list.
        /// </summary>
        Insert = 4,
        
        /// <summary>
        /// No operation is fired.
        /// </summary>
        None = 5,
        
        /// <summary>
        /// Current values are deleted and new values are inserted.
        /// </summary>
        Replace = 6,
        
        /// <summary>
        /// Use the existing value (same as Exclude). This value should not be used
        /// anymore.
        /// </summary>
        Use = 7,
    }
    
    /// <summary>
    /// Component = 0, not Undefined = 4, is the value an unassigned field of this type holds, so a
    /// scope that was never set reads as Component. Undefined has to be assigned explicitly.
    /// Members are numbered alphabetically, so the numbers say nothing about how wide a scope is,
    /// and &lt; or &gt; comparisons on this enum carry no meaning.
    /// </summary>
    public enum ScopeEnum
    {
        
        /// <summary>
        /// Operation covers only this component (so-called local component-specific files).
        /// </summary>
        Component = 0,
        
        /// <summary>
        /// Operation covers all components of this ECU (so-called local ECU-specific files).
        /// </summary>
        Ecu = 1,
        
        /// <summary>
        /// Operation covers global data (it does not belong to any ECU nor to any component).
        /// </summary>
        Global = 2,
        
        /// <summary>
        /// Operation covers ECU parts that are identical for all ECUs (so-called shared files).
        /// </summary>
        Shared = 3,
        
        /// <summary>
        /// Operation is undefined / not specified.
        /// </summary>
        Undefined = 4,
    }
}
