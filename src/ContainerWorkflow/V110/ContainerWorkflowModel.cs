namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
    using System.Text.RegularExpressions;
    using System.Globalization;



//---------------------------------------------------------------------------
//
//  Domain model helpers
//
//---------------------------------------------------------------------------

    /// <summary>
    /// Helper class collecting domain class  validation logic.
    /// </summary>
    internal class DomainClassHelpers   
    {  // class DomainClassHelpers
        
        
//---------------------------------------------------------------------------
//
//  Overhead code for facet checking
//
//---------------------------------------------------------------------------
    	
    	// Development facets
    	private static bool _disableFacetChecking = false;
        
        /// <summary>
        /// Process-wide switch. While true, CheckIdentifierFacets accepts every value, including
        /// null, so Name setters stop rejecting anything.
        /// </summary>
        public static bool DisableFacetChecking
        {  // DisableFacetChecking
            get {return _disableFacetChecking;}
            set {_disableFacetChecking=value;}
        }  // DisableFacetChecking

		private static Regex _identifierRegex;  // _identifierRegex
		/// <summary>
		/// Created on first use and replaceable through the setter. Because the check compares the
		/// first match with the whole value, a replacement pattern needs no anchors.
		/// </summary>
		internal static Regex IdentifierRegex
		{  // IdentifierRegex
			get
			{  // get
				if (_identifierRegex == null)
					_identifierRegex = new Regex(@"[a-zA-Z][a-zA-Z0-9_\.]{0,127}");
				return _identifierRegex;
			}  // get
			set
			{  // set
				_identifierRegex = value;
			}  // set
		}  // IdentifierRegex
        
        
        /// <summary>
        /// True only when the first regex match is the entire value, so the value must be a letter
        /// followed by at most 127 letters, digits, underscores or dots (128 characters at most).
        /// For example, "a.b_1" passes, while "1ab" and "a-b" fail. A null value reaches
        /// Regex.Match, which throws ArgumentNullException.
        /// </summary>
        internal static bool CheckIdentifierFacets(string value)
        {  // CheckIdentifierFacets
        	if(DisableFacetChecking)
        		return true;        
	        // Match finds the first occurrence anywhere in the string, so a value with a valid run
	        // inside it, such as "x y", yields "x" and fails this comparison.
	        if(IdentifierRegex.Match(value).ToString()!=value)
	          return false;  // CheckIdentifierFacets
	        return true;
        }  // CheckIdentifierFacets
    	
//---------------------------------------------------------------------------
//
//  Conversions
//
//---------------------------------------------------------------------------

		private static readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.InvariantInfo;	
		private static double float32Epsilon = 4.7683712978141557e-07;
		private static double float64Epsilon = 8.881784197001251e-16;

		/// <summary>
		/// Writes the shortest of two forms that parses back within the tolerance. The five-digit
		/// form is tried first and the ten-digit form is the fallback. NaN and the infinities skip
		/// the round-trip test.
		/// </summary>
		public static string Float32ToString(float item)
		{  // Float32ToString
			if (float.IsNaN(item) || float.IsPositiveInfinity(item) || float.IsNegativeInfinity(item))
				return string.Format(numberFormatInfo, "{0:g}", item);
			// Five significant digits, so 1.5f gives "1.5" and 3.14159274f gives "3.1416".
			string result = string.Format(numberFormatInfo, "{0:g5}", item);
			float toFloat = float.Parse(result, numberFormatInfo);
			// Relative error of the short form. For 3.14159274f, 3.1416 differs by about 2e-6
			// relative, which is above the bound, so the ten-digit form is written. For item 0 the
			// quotient is NaN, the comparison is false, and the ten-digit form is used.
			if (System.Math.Abs(1 - toFloat/item) <= 2 * float32Epsilon)
				return result;
			return string.Format(numberFormatInfo, "{0:g10}", item);
		}  // Float32ToString

//---------------------------------------------------------------------------

		public static string Float64ToString(double item)
		{  // Float64ToString
			if (double.IsNaN(item) || double.IsPositiveInfinity(item) || double.IsNegativeInfinity(item))
				return string.Format(numberFormatInfo, "{0:g}", item);
			string result = string.Format(numberFormatInfo, "{0:g5}", item);
			double toDouble = double.Parse(result, numberFormatInfo);
			// For item 0 the quotient is NaN and the comparison is false, so zero always takes the
			// eighteen-digit form.
			if (System.Math.Abs(1 - toDouble/item) <= 2 * float64Epsilon)
				return result;
			return string.Format(numberFormatInfo, "{0:g18}", item);
		}  // Float64ToString
    
    
    }  // class DomainClassHelpers

//---------------------------------------------------------------------------
//
//  Domain model classes
//
//---------------------------------------------------------------------------




    /// <summary>
    /// Defines the type of a category for containers.
    /// </summary>
public class ContainerCategory : ContainerWorkflowObject
    {  // ContainerCategory


//---------------------------------------------------------------------------
// Standard type constructor
//---------------------------------------------------------------------------


        /// <summary>
        /// Standard type constructor.
        /// </summary>
        public ContainerCategory()
        {  // ContainerCategory
        }  // ContainerCategory

//---------------------------------------------------------------------------
// Parent element constructor
//---------------------------------------------------------------------------


        /// <summary>
        /// Parent element constructor.
        /// </summary>
        /// <param name="parent">The parent of the created instance.</param>
        public ContainerCategory(IContainerWorkflowObjectBase parent)
            : base(parent)
        {  // ContainerCategory
        }  // ContainerCategory


//---------------------------------------------------------------------------
// Properties: Name
//
// Identifier of the Container Category.
//---------------------------------------------------------------------------

        private string _name;



        /// <summary>
        /// Only values that pass CheckIdentifierFacets are stored. A rejected value throws and
        /// leaves the previous name in place.
        /// </summary>
        public string Name
        {  // Name
            get {return _name;}
            
            // This setter method will always throw an exception if some
            // internal consistency constraints are violated. Hence to
            // avoid corruption of the object model do not try to catch
            // this program error brigade of exceptions. Fix the underlying
            // program errors, instead.  
            set
            {  // Name

                // Facet check
                if(false == DomainClassHelpers.CheckIdentifierFacets(value))
                  throw new ContainerWorkflowArgumentOutOfRangeException("The value for property ContainerCategory.Name is invalid or out of range.");
    
                // Set the value
                _name = value;
            }  // Name
        }  // Name

//---------------------------------------------------------------------------
// Properties: Description
//
// Meaningful text description for the Container Category.
//---------------------------------------------------------------------------

        private string _description;



        public string Description
        {  // Description
            get {return _description;}
            
            // This setter method will always throw an exception if some
            // internal consistency constraints are violated. Hence to
            // avoid corruption of the object model do not try to catch
            // this program error brigade of exceptions. Fix the underlying
            // program errors, instead.  
            set
            {  // Description

                // Set the value
                _description = value;
            }  // Description
        }  // Description

//---------------------------------------------------------------------------
// Properties: Format
//
// Format of the Containers of this Container Category.
//---------------------------------------------------------------------------

        private string _format;



        public string Format
        {  // Format
            get {return _format;}
            
            // This setter method will always throw an exception if some
            // internal consistency constraints are violated. Hence to
            // avoid corruption of the object model do not try to catch
            // this program error brigade of exceptions. Fix the underlying
            // program errors, instead.  
            set
            {  // Format

                // Set the value
                _format = value;
            }  // Format
        }  // Format

//---------------------------------------------------------------------------
// Properties: Scope
//
// Importance or impact attribute of the Container.
//---------------------------------------------------------------------------

        private ScopeEnum _scope;



        public ScopeEnum Scope
        {  // Scope
            // Reading before any assignment throws, so callers test HasScope first. No default
            // value is ever returned.
            get {if(!HasScope) {throw new ContainerWorkflowPropertyValueNotSetException("Getter for optional property 'ContainerCategory.Scope' failed. A value must be assigned first.");} return _scope;}
            
            // This setter method will always throw an exception if some
            // internal consistency constraints are violated. Hence to
            // avoid corruption of the object model do not try to catch
            // this program error brigade of exceptions. Fix the underlying
            // program errors, instead.  
            set
            {  // Scope

                // Set the value
                _scope = value;
                
                // Mark property as containing a valid value
                HasScope = true;
            }  // Scope
        }  // Scope

//---------------------------------------------------------------------------
// Properties: HasScope
//
// Signals if the optional attribute "Scope" has been assigned a value.
//---------------------------------------------------------------------------  
      
      // runtime a priori attribute
      private bool _hasScope = false;

        public bool HasScope
        {  // HasScope
            get {return _hasScope;}
            // Setting this to false makes the writer omit Scope and the getter throw, while the
            // stored value is kept.
            set {_hasScope = value;}
        }  // HasScope

//---------------------------------------------------------------------------
// Potentially optional elements: DefaultDirectorys
//
// Default directory configurations of this Container Category.
//---------------------------------------------------------------------------      
      
      // runtime a priori attribute
      private IDirectoryConfigurationCollection _defaultDirectorys;

        /// <summary>
        /// Created on first access and bound to this category as parent, so it is never null. The
        /// visitor and the writer touch it on every call, so it is always created by the time they
        /// run.
        /// </summary>
        public IDirectoryConfigurationCollection DefaultDirectorys
        {  // DefaultDirectorys
            get
            {  // get
                if(this._defaultDirectorys == null)
                {  // if
                    _defaultDirectorys = new DirectoryConfigurationCollection(this);
                }  // if

                return _defaultDirectorys;
            }  // get
        }   // DefaultDirectorys


//---------------------------------------------------------------------------
// Visitor support
//---------------------------------------------------------------------------


        /// <summary>
        /// Visitor support for class ContainerCategory.
        /// </summary>
        /// <param name="visitor">The visitor being called.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {  // AcceptVisitor
            // Visits this node first, then children one level deeper. The children are visited
            // only while CurrentLevel stays below MaxLevel. The level is restored afterwards so
            // that sibling traversal sees the same depth.
            visitor.Visit(this);
            visitor.CurrentLevel++;
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (DefaultDirectorys.Count > 0))
                DefaultDirectorys.AcceptVisitor(visitor);
            visitor.CurrentLevel--;
        }  // AcceptVisitor

//---------------------------------------------------------------------------
// XML writer support
//---------------------------------------------------------------------------

        /// <summary>
        /// XML serialization support for class ContainerCategory.
        /// </summary>
        /// <param name="xmlWriter">XML writer to be used.</param>
        public override void WriteAsXml (XmlWriter xmlWriter)
        {  // WriteAsXml
            // The caller has already opened the element. Attributes must be written before any
            // child element, so Name comes first.
            if(Name != null)
            {   // required attribute
                xmlWriter.WriteStartAttribute("Name");
                xmlWriter.WriteString(Name);
                xmlWriter.WriteEndAttribute();
            }   // required attribute
            // The fields are tested rather than the properties so that only explicitly assigned
            // values are written. The element order must match the order that ReadFromXml expects.
            if (_description != null)
            {   // optional element 
                xmlWriter.WriteStartElement("Description", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(Description);
                xmlWriter.WriteEndElement();
            }   // optional element 
            if (_format != null)
            {   // optional element 
                xmlWriter.WriteStartElement("Format", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(Format);
                xmlWriter.WriteEndElement();
            }   // optional element 
            // Scope is written only when assigned, because the Scope getter would throw otherwise.
            if(HasScope)
            {  // optional element with default
                xmlWriter.WriteStartElement("Scope", XmlFormatHelpers.NamespaceUrl);
                xmlWriter.WriteString(Scope.ToString());
                xmlWriter.WriteEndElement();
            }  // optional element with default
            if (DefaultDirectorys.Count > 0)
            {   // optional complex element 
              // Each item writes only its attributes and content, so the element wrapper is
              // written here.
              IEnumerator iterator = DefaultDirectorys.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  DirectoryConfiguration item = (DirectoryConfiguration)iterator.Current;			
                  xmlWriter.WriteStartElement("DefaultDirectory", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
        }  // WriteAsXml

//---------------------------------------------------------------------------
// XML reader support
//---------------------------------------------------------------------------

        /// <summary>
        /// XML deserialization support for class ContainerCategory.
        /// </summary>
        /// <param name="xmlReader">XmlReader to be used.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {  // ReadFromXml
            // Attributes other than Name are ignored. A Name that fails the facet check throws
            // from the setter in the middle of the read.
            while (xmlReader.MoveToNextAttribute())
            {  // while
                if (xmlReader.LocalName == "Name")
                    Name = xmlReader.ReadContentAsString();
            }  // while
            // The reader is moved back from the attributes so that IsEmptyElement and Read refer
            // to the element itself.
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {  // if
                return;
            }  // if
            

            // The reader steps onto the first child. Each optional block below consumes its
            // element only if it is present and leaves the reader on the next sibling, so the
            // children must appear in the order Description, Format, Scope, DefaultDirectory. An
            // element that is out of order or unknown is left unread and triggers the EndElement
            // error at the end.
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Description")
            {  // Simple optional element Description
               if (!xmlReader.IsEmptyElement)
               {  // read nested Text node
                  // When the element is "<Description></Description>", the reader is on the
                  // EndElement here and ReadContentAsString yields an empty string. A self-closing
                  // element leaves Description unset.
                  xmlReader.Read();
                  if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                     XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                  Description = xmlReader.ReadContentAsString();
               }  // read nested Text node
               // Moves past the Description end tag, or past the empty element, to the next
               // sibling.
               xmlReader.Read();
            }  // Simple optional element Description



            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Format")
            {  // Simple optional element Format
               if (!xmlReader.IsEmptyElement)
               {  // read nested Text node
                  xmlReader.Read();
                  if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                     XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                  Format = xmlReader.ReadContentAsString();
               }  // read nested Text node
               xmlReader.Read();
            }  // Simple optional element Format


            if(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Scope")
            {  // optional element scope
                if(!xmlReader.IsEmptyElement)
                {  // read nested Text node
                    xmlReader.Read();
                    if(xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    // Enum.Parse is case-sensitive and throws on a name not defined in ScopeEnum.
                    Scope = (ScopeEnum) Enum.Parse(typeof(ScopeEnum), xmlReader.ReadContentAsString());
                }  // read nested Text node
                xmlReader.Read();
            }  // optional element scope

            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "DefaultDirectory")
            {  // read nested complex element 'DefaultDirectory'
                // The item is added before it is read, so the item already has its parent while
                // reading. If its read throws, the partly read item stays in the collection.
                DirectoryConfiguration item = new DirectoryConfiguration(this);
                DefaultDirectorys.Add(item);
                item.ReadFromXml(xmlReader);
                // The item's reader leaves the reader on its end tag. This call moves past that
                // end tag to the next sibling.
                xmlReader.Read();
            }  // read nested complex element 'DefaultDirectory'

            // On success the reader is left on this element's end tag, and the caller advances
            // past it.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }  // ReadFromXml
	
    }  // ContainerCategory

//---------------------------------------------------------------------------
// ContainerCategoryCollection
//---------------------------------------------------------------------------


    /// <summary>
    /// Collection class for ContainerCategory elements.
    /// </summary>
public class ContainerCategoryCollection : ContainerWorkflowObjectCollection<ContainerCategory>, IContainerCategoryCollection
    {  // ContainerCategoryCollection
        public ContainerCategoryCollection()
            : base()
        {  // ContainerCategoryCollection
        }  // ContainerCategoryCollection

    	public ContainerCategoryCollection(IContainerWorkflowObjectBase parent)
    		: base(parent)
    	{  // ContainerCategoryCollection
    	}  // ContainerCategoryCollection

        /// <summary>
    	/// Adds an instance of ContainerCategory to the collection.
    	/// </summary>
        /// <param name="item">The item being added.</param>
        public void Add(ContainerCategory item)
        {  // Add
            base.Add (item);
            // The parent is assigned after the base add, so the item's ParentElement points at
            // this collection rather than at any parent passed to the item's constructor.
            item.ParentElement = this;
        }  // Add

    	/// <summary>
    	/// Adds an instance of ContainerCategory to the collection using default configuration values.
    	/// </summary>
        /// <return>
        /// The new ContainerCategory.
        /// </return>
        public ContainerCategory AddNew()
        {  // AddNew
            // Created without a parent. The parent is assigned right after it is added.
            ContainerCategory newContainerCategory = new ContainerCategory();
            base.Add (newContainerCategory);
            newContainerCategory.ParentElement = this;
            return newContainerCategory;
        }  // AddNew

    	/// <summary>
    	/// Inserts a ContainerCategory to the collection at the given position.
    	/// </summary>
        /// <param name="index">Insert position.</param>
        /// <param name="item">The item being added.</param>
        public void Insert(int index, ContainerCategory item)
        {  // Insert
            base.Insert (index, item);
            item.ParentElement = this;        
        }  // Insert

    }  // ContainerCategoryCollection

//---------------------------------------------------------------------------
//  Class ContainerWorkflowType
//---------------------------------------------------------------------------

    /// <summary>
    /// This represent the root element ContainerWorkflow.The
    /// element encapsulates the workflow definition.
    /// </summary>
public class ContainerWorkflowType : ContainerWorkflowObject, IContainerWorkflowRootElement
    {  // ContainerWorkflowType

//---------------------------------------------------------------------------
// Standard type constructor
//---------------------------------------------------------------------------
        public ContainerWorkflowType()
        {  // ContainerWorkflowType
        }  // ContainerWorkflowType

//---------------------------------------------------------------------------
// Parent element constructor
//---------------------------------------------------------------------------
        public ContainerWorkflowType(IContainerWorkflowObjectBase parent)
            : base(parent)
        {  // ContainerWorkflowType
        }  // ContainerWorkflowType

        /// <summary>
        /// Collection of element SupportedAutosarVersion.
        /// </summary>
        private IVersionInfoCollection _supportedAutosarVersions;

        /// <summary>
        /// Provides access to element SupportedAutosarVersion in collection format.
        /// </summary>
        public IVersionInfoCollection SupportedAutosarVersions
        {  // SupportedAutosarVersions
            get
            {  // get
                if(this._supportedAutosarVersions == null)
                {  // if
                    _supportedAutosarVersions = new VersionInfoCollection(this);
                }  // if

                return _supportedAutosarVersions;
            }  // get
        }   // SupportedAutosarVersions

        /// <summary>
        /// Collection of element ToolDefinition.
        /// </summary>
        private IToolDefinitionCollection _toolDefinitions;

        /// <summary>
        /// Provides access to element ToolDefinition in collection format.
        /// </summary>
        public IToolDefinitionCollection ToolDefinitions
        {  // ToolDefinitions
            get
            {  // get
                if(this._toolDefinitions == null)
                {  // if
                    _toolDefinitions = new ToolDefinitionCollection(this);
                }  // if

                return _toolDefinitions;
            }  // get
        }   // ToolDefinitions

        /// <summary>
        /// Collection of element MimeType.
        /// </summary>
        private IMimeCollection _mimeTypes;

        /// <summary>
        /// Provides access to element MimeType in collection format.
        /// </summary>
        public IMimeCollection MimeTypes
        {  // MimeTypes
            get
            {  // get
                if(this._mimeTypes == null)
                {  // if
                    _mimeTypes = new MimeCollection(this);
                }  // if

                return _mimeTypes;
            }  // get
        }   // MimeTypes

        /// <summary>
        /// Collection of element ContainerCategory.
        /// </summary>
        private IContainerCategoryCollection _containerCategorys;

        /// <summary>
        /// Provides access to element ContainerCategory in collection format.
        /// </summary>
        public IContainerCategoryCollection ContainerCategorys
        {  // ContainerCategorys
            get
            {  // get
                if(this._containerCategorys == null)
                {  // if
                    _containerCategorys = new ContainerCategoryCollection(this);
                }  // if

                return _containerCategorys;
            }  // get
        }   // ContainerCategorys

        /// <summary>
        /// Collection of element FileCategory.
        /// </summary>
        private IFileCategoryCollection _fileCategorys;

        /// <summary>
        /// Provides access to element FileCategory in collection format.
        /// </summary>
        public IFileCategoryCollection FileCategorys
        {  // FileCategorys
            get
            {  // get
                if(this._fileCategorys == null)
                {  // if
                    _fileCategorys = new FileCategoryCollection(this);
                }  // if

                return _fileCategorys;
            }  // get
        }   // FileCategorys

        /// <summary>
        /// Collection of element WorkflowRuleSet.
        /// </summary>
        private IWorkflowRuleSetCollection _workflowRuleSets;

        /// <summary>
        /// Provides access to element WorkflowRuleSet in collection format.
        /// </summary>
        public IWorkflowRuleSetCollection WorkflowRuleSets
        {  // WorkflowRuleSets
            get
            {  // get
                if(this._workflowRuleSets == null)
                {  // if
                    _workflowRuleSets = new WorkflowRuleSetCollection(this);
                }  // if

                return _workflowRuleSets;
            }  // get
        }   // WorkflowRuleSets

        /// <summary>
        /// Collection of element SDG.
        /// </summary>
        private ISdgCollection _sdgs;

        /// <summary>
        /// Provides access to element SDG in collection format.
        /// </summary>
        public ISdgCollection Sdgs
        {  // Sdgs
            get
            {  // get
                if(this._sdgs == null)
                {  // if
                    _sdgs = new SdgCollection(this);
                }  // if

                return _sdgs;
            }  // get
        }   // Sdgs

//---------------------------------------------------------------------------
// Visitor support
//---------------------------------------------------------------------------


        /// <summary>
        /// Visitor support for class ContainerWorkflowType.
        /// </summary>
        /// <param name="visitor">The visitor being called.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {  // AcceptVisitor
            // Children are visited in the same order as the elements are serialized. Each group is
            // skipped when it is empty or when the depth limit has been reached.
            visitor.Visit(this);
            visitor.CurrentLevel++;
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (SupportedAutosarVersions.Count > 0))
                SupportedAutosarVersions.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (ToolDefinitions.Count > 0))
                ToolDefinitions.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (MimeTypes.Count > 0))
                MimeTypes.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (ContainerCategorys.Count > 0))
                ContainerCategorys.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (FileCategorys.Count > 0))
                FileCategorys.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (WorkflowRuleSets.Count > 0))
                WorkflowRuleSets.AcceptVisitor(visitor);
            if ((visitor.CurrentLevel < visitor.MaxLevel) && (Sdgs.Count > 0))
                Sdgs.AcceptVisitor(visitor);
            visitor.CurrentLevel--;
        }  // AcceptVisitor

//---------------------------------------------------------------------------
// XML writer support
//---------------------------------------------------------------------------

        /// <summary>
        /// XML serialization support for class ContainerWorkflowType.
        /// </summary>
        /// <param name="xmlWriter">XML writer to be used.</param>
        public override void WriteAsXml (XmlWriter xmlWriter)
        {  // WriteAsXml
            // The order of these groups defines the element order in the file and must stay in
            // step with ReadFromXml. Empty collections produce no elements.
            if (SupportedAutosarVersions.Count > 0)
            {   // optional complex element 
              IEnumerator iterator = SupportedAutosarVersions.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  VersionInfo item = (VersionInfo)iterator.Current;			
                  xmlWriter.WriteStartElement("SupportedAutosarVersion", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
            if (ToolDefinitions.Count > 0)
            {   // optional complex element 
              IEnumerator iterator = ToolDefinitions.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  ToolDefinition item = (ToolDefinition)iterator.Current;			
                  xmlWriter.WriteStartElement("ToolDefinition", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
            if (MimeTypes.Count > 0)
            {   // optional complex element 
              IEnumerator iterator = MimeTypes.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  MimeType item = (MimeType)iterator.Current;			
                  xmlWriter.WriteStartElement("MimeType", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
            if (ContainerCategorys.Count > 0)
            {   // optional complex element 
              IEnumerator iterator = ContainerCategorys.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  ContainerCategory item = (ContainerCategory)iterator.Current;			
                  xmlWriter.WriteStartElement("ContainerCategory", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
            if (FileCategorys.Count > 0)
            {   // optional complex element 
              IEnumerator iterator = FileCategorys.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  FileCategory item = (FileCategory)iterator.Current;			
                  xmlWriter.WriteStartElement("FileCategory", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
            if (WorkflowRuleSets.Count > 0)
            {   // optional complex element 
              IEnumerator iterator = WorkflowRuleSets.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  WorkflowRuleSet item = (WorkflowRuleSet)iterator.Current;			
                  xmlWriter.WriteStartElement("WorkflowRuleSet", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
            if (Sdgs.Count > 0)
            {   // optional complex element 
              IEnumerator iterator = Sdgs.GetEnumerator();
              while (iterator.MoveNext())
              {  // while
                  Sdg item = (Sdg)iterator.Current;			
                  xmlWriter.WriteStartElement("SDG", XmlFormatHelpers.NamespaceUrl);
                  item.WriteAsXml(xmlWriter);
                  xmlWriter.WriteEndElement();
              }  // while
            }   // optional complex element
        }  // WriteAsXml

//---------------------------------------------------------------------------
// XML reader support
//---------------------------------------------------------------------------

        /// <summary>
        /// XML deserialization support for class ContainerWorkflowType.
        /// </summary>
        /// <param name="xmlReader">XmlReader to be used.</param>
        public override void ReadFromXml (XmlReader xmlReader)
        {  // ReadFromXml
            // This element reads no attributes. A self-closing root leaves every collection empty.
            if (xmlReader.IsEmptyElement)
            {  // if
                return;
            }  // if
            

            // Each loop consumes a run of elements with the same name. A group that appears after
            // a later group, or is split, is not read, and it ends in the EndElement error.
            xmlReader.Read();
            
            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SupportedAutosarVersion")
            {  // read nested complex element 'SupportedAutosarVersion' 
                VersionInfo item = new VersionInfo(this);
                SupportedAutosarVersions.Add(item);
                item.ReadFromXml(xmlReader);
                xmlReader.Read();
            }  // read nested complex element 'SupportedAutosarVersion'
            

            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "ToolDefinition")
            {  // read nested complex element 'ToolDefinition' 
                ToolDefinition item = new ToolDefinition(this);
                ToolDefinitions.Add(item);
                item.ReadFromXml(xmlReader);
                xmlReader.Read();
            }  // read nested complex element 'ToolDefinition'
            

            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "MimeType")
            {  // read nested complex element 'MimeType' 
                MimeType item = new MimeType(this);
                MimeTypes.Add(item);
                item.ReadFromXml(xmlReader);
                xmlReader.Read();
            }  // read nested complex element 'MimeType'
            

            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "ContainerCategory")
            {  // read nested complex element 'ContainerCategory' 
                ContainerCategory item = new ContainerCategory(this);
                ContainerCategorys.Add(item);
                item.ReadFromXml(xmlReader);
                xmlReader.Read();
            }  // read nested complex element 'ContainerCategory'
            

            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "FileCategory")
            {  // read nested complex element 'FileCategory' 
                FileCategory item = new FileCategory(this);
                FileCategorys.Add(item);
                item.ReadFromXml(xmlReader);
                xmlReader.Read();
            }  // read nested complex element 'FileCategory'
            

            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "WorkflowRuleSet")
            {  // read nested complex element 'WorkflowRuleSet' 
                WorkflowRuleSet item = new WorkflowRuleSet(this);
                WorkflowRuleSets.Add(item);
                item.ReadFromXml(xmlReader);
                xmlReader.Read();
            }  // read nested complex element 'WorkflowRuleSet'
            

            while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SDG")
            {  // read nested complex element 'SDG' 
                Sdg item = new Sdg(this);
                Sdgs.Add(item);
                item.ReadFromXml(xmlReader);
                xmlReader.Read();
            }  // read nested complex element 'SDG'

            if (xmlReader.NodeType != XmlNodeType.EndElement)
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
        }  // ReadFromXml

//---------------------------------------------------------------------------
// Workflow convenience methods
//---------------------------------------------------------------------------

        /// <summary>
        /// Validates the workflow model.
        /// </summary>
        public void Validate()
        {  // Validate
            // Validates the whole tree with the visitor's own depth limit. Any reporting is done
            // by ValidationVisitor.
            AcceptVisitor(new ValidationVisitor());
        }  // Validate

        /// <summary>
        /// Validates the workflow model using the given workflow definition file.
        /// </summary>
        /// <param name="workflowDefinitionFile">The path to the workflow definition file.</param>
        public void Validate(string workflowDefinitionFile)
        {  // Validate
            AcceptVisitor(new ValidationVisitor(workflowDefinitionFile));
        }  // Validate
    }  // ContainerWorkflowType

//---------------------------------------------------------------------------
// Class DirectoryConfiguration
//---------------------------------------------------------------------------

    /// <summary>
    /// Defines the type of a directory configuration tag. 
    /// </summary>
public class DirectoryConfiguration : ContainerWorkflowObject, IConditionalElement
    {  // DirectoryConfiguration

//---------------------------------------------------------------------------
// Standard type constructor
//---------------------------------------------------------------------------


        /// <summary>
        /// Standard type constructor.
        /// </summary>
        public DirectoryConfiguration()
        {  // DirectoryConfiguration
        }  // DirectoryConfiguration

//---------------------------------------------------------------------------
// Parent element constructor
//---------------------------------------------------------------------------


        /// <summary>
        /// Parent element constructor.
        /// </summary>
        /// <param name="parent">The parent of the created instance.</param>
        public DirectoryConfiguration(IContainerWorkflowObjectBase parent)
            : base(parent)
        {  // DirectoryConfiguration
        }  // DirectoryConfiguration


//---------------------------------------------------------------------------
// Properties: Condition1
//
// First condition under which the directory configuration applies.
//---------------------------------------------------------------------------

        private string _condition1;



        public string Condition1
        {  // Condition1
            get {return _condition1;}
            
            // This setter method will always throw an exception if some
            // internal consistency constraints are violated. Hence to
            // avoid corruption of the object model do not try to catch
            // this program error brigade of exceptions. Fix the underlying
            // program errors, instead.  
            set
            {  // Condition1

                // Set the value
                _condition1 = value;
            }  // Condition1
        }  // Condition1

//---------------------------------------------------------------------------
// Properties: Condition2
//
// Second condition under which the directory configuration applies.
//---------------------------------------------------------------------------

        private string _condition2;



        public string Condition2
        {  // Condition2
            get {return _condition2;}
            
            // This setter method will always throw an exception if some
            // internal consistency constraints are violated. Hence to
            // avoid corruption of the object model do not try to catch
            // this program error brigade of exceptions. Fix the underlying
            // program errors, instead.  
            set
            {  // Condition2

                // Set the value
                _condition2 = value;
            }  // Condition2
        }  // Condition2

//---------------------------------------------------------------------------
// Properties: Value
//
// The directory location. It may contain variable references of the form
// $(Name) that are resolved at evaluation time.
//---------------------------------------------------------------------------

        private string _value;



        public string Value
        {  // Value
            get {return _value;}
            
            // This setter method will always throw an exception if some
            // internal consistency constraints are violated. Hence to
            // avoid corruption of the object model do not try to catch
            // this program error brigade of exceptions. Fix the underlying
            // program errors, instead.  
            set
            {  // Value

                // Set the value
                _value = value;
            }  // Value
        }  // Value
        
        
//---------------------------------------------------------------------------
// XML writer support
//---------------------------------------------------------------------------

        /// <summary>
        /// XML serialization support for class DirectoryConfiguration.
        /// </summary>
        /// <param name="xmlWriter">XML writer to be used.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {  // WriteAsXml
            // A null condition is omitted. Initialize treats a missing or empty condition as
            // always true.
            if (Condition1 != null)
            {   // optional attribute
                xmlWriter.WriteStartAttribute("Condition1");
                xmlWriter.WriteString(Condition1);
                xmlWriter.WriteEndAttribute();
            }   // optional attribute
            if (Condition2 != null)
            {   // optional attribute
                xmlWriter.WriteStartAttribute("Condition2");
                xmlWriter.WriteString(Condition2);
                xmlWriter.WriteEndAttribute();
            }   // optional attribute
            // Value is written as the element's text content after the attributes.
            xmlWriter.WriteString(Value);
        }  // WriteAsXml

//---------------------------------------------------------------------------
// XML reader support
//---------------------------------------------------------------------------

        /// <summary>
        /// XML deserialization support for class DirectoryConfiguration.
        /// </summary>
        /// <param name="xmlReader">XmlReader to be used.</param>
        public override void ReadFromXml (XmlReader xmlReader)
        {  // ReadFromXml
            // Attributes other than the two conditions are ignored.
            while (xmlReader.MoveToNextAttribute())
            {  // while
                if (xmlReader.LocalName == "Condition1")
                    Condition1 = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "Condition2")
                    Condition2 = xmlReader.ReadContentAsString();
            }  // while
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {  // if
                return;
            }  // if
            
            xmlReader.Read();
            // Only a single text node is taken as Value. An element with no text leaves Value
            // null, and any other node type leads to the EndElement error.
            if ((xmlReader.NodeType == XmlNodeType.Text)&& (!xmlReader.IsEmptyElement))
            {  // Simple text node content
                Value = xmlReader.ReadContentAsString();
            }  // Simple text node content
            if (xmlReader.NodeType != XmlNodeType.EndElement)
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");            
        }  // ReadFromXml

//---------------------------------------------------------------------------
// Workflow convenience methods
//---------------------------------------------------------------------------


        /// <summary>
        /// Holds the condition parsed and translated into an <code>IExpression</code>.
        /// </summary>
        private IExpression _conditionExpression1;

        /// <summary>
        /// Holds the condition parsed and translated into an <code>IExpression</code>.
        /// </summary>
        public IExpression ConditionExpression1
        {  // Member
            get { return _conditionExpression1; }
            private set { _conditionExpression1 = value; }
        }  // Member


        /// <summary>
        /// Holds the condition parsed and translated into an <code>IExpression</code>.
        /// </summary>
        private IExpression _conditionExpression2;

        /// <summary>
        /// Holds the condition parsed and translated into an <code>IExpression</code>.
        /// </summary>
        public IExpression ConditionExpression2
        {  // Member
            get { return _conditionExpression2; }
            private set { _conditionExpression2 = value; }
        }  // Member


        /// <summary>
        /// Holds <code>VariableReferenceExpression</code> objects representing variables defined in the spec,
        /// the value of which have to be substituted in the value.
        /// </summary>
        private IList<VariableReferenceExpression> _variableReferenceExpressions;

        /// <summary>
        /// The list of variable references found the value.
        /// </summary>
        public IList<VariableReferenceExpression> VariableReferenceExpressions
        {  // Member
            get
            {  // Member
                if (_variableReferenceExpressions == null)
                {  // if
                    _variableReferenceExpressions = new List<VariableReferenceExpression>();
                }  // if

                return _variableReferenceExpressions;
            }  // Member
        }  // Member


        /// <summary>
        /// Evaluates the first condition and gets the result.
        /// </summary>
        /// <param name="context"> The context to use for runtime evaluation.</param>
        /// <returns>True if condition is met, false otherwise.</returns>
        /// <remarks> Resets the Context attribute of the <code>IExpression</code> object using the given context.</remarks>
        public bool EvaluateCondition1(IWorkflowContext context)
        {   // Member method        
            // The expression is shared, so the last context assigned stays attached to it. This is
            // null until Initialize has run, and it stays null when parsing failed.
            // Without an expression the condition is treated as not met.
            if (ConditionExpression1 == null)
                return false;
            ConditionExpression1.Context = context;

            return ConditionExpression1.ValueAsBool;
        }  // Member method

        /// <summary>
        /// Evaluates the second condition and gets the result.
        /// </summary>
        /// <param name="context"> The context to use for runtime evaluation.</param>
        /// <returns>True if condition is met, false otherwise.</returns>
        /// <remarks> Resets the Context attribute of the <code>IExpression</code> object using the given context.</remarks>
        public bool EvaluateCondition2(IWorkflowContext context)
        {   // Member method        
            if (ConditionExpression2 == null)
                return false;
            ConditionExpression2.Context = context;

            return ConditionExpression2.ValueAsBool;
        }  // Member method


        /// <summary>
        /// Evaluates the <code>Value</code> attribute of the spec.
        /// </summary>
        /// <param name="context"> The context to use for runtime evaluation.</param>
        /// <remarks>Resolves variables contained in the value.</remarks>
        public string EvaluateValueString(IWorkflowContext context)
        {   // Member method
            // Replaces every occurrence of each registered "$(Name)" with the variable's current
            // string value. For example, with Value "$(Root)/out/$(Root)" and Root = "C:", the
            // result is "C:/out/C:". References that were not registered by Initialize are left as
            // literal text.
            String evaluatedValue = Value;

            foreach (VariableReferenceExpression expression in VariableReferenceExpressions)
            {   // foreach
                expression.Context = context;

                string variableValue = expression.ValueAsString;
                // String.Replace replaces all occurrences, so a variable listed twice is a no-op
                // the second time. A null variableValue removes the reference.
                evaluatedValue = evaluatedValue.Replace("$(" + expression.Variable + ")", variableValue);
            }   // foreach

            return evaluatedValue;
        }   // Member method



        /// <summary>
        /// Initializes the data structures needed for evaluation.
        /// </summary>
        /// <remarks>Implementation should focus on preprocessing the data model
        /// spec exactly once.</remarks>
        public void Initialize()
        {   // Member method
            // Resets the state first, so calling Initialize again rebuilds from the current
            // property values instead of appending to the previous results.
            ConditionExpression1 = null;
            ConditionExpression2 = null;
            VariableReferenceExpressions.Clear();

            if (String.IsNullOrEmpty(Condition1))
            {
                // A missing or empty condition always evaluates to true.
                ConditionExpression1 = new PrimitiveValueExpression(true);
            }
            else
            {
                ConditionExpression1 = ExpressionBase.TryCreateExpression(Condition1);
                if (ConditionExpression1 == null)
                {
                    // A failed parse is reported and leaves the expression null. Initialize does
                    // not throw.
                    new ParseFailedMessage(Condition1, "Invalid or unsupported expression syntax.").Submit();
                }
            }

            if (String.IsNullOrEmpty(Condition2))
            {
                ConditionExpression2 = new PrimitiveValueExpression(true);
            }
            else
            {
                ConditionExpression2 = ExpressionBase.TryCreateExpression(Condition2);
                if (ConditionExpression2 == null)
                {
                    new ParseFailedMessage(Condition2, "Invalid or unsupported expression syntax.").Submit();
                }
            }

            // Scans left to right for "$(" ... ")" pairs. For example, "$(A)/x/$(B)" registers A,
            // then continues on "/x/$(B)" and registers B. A name is taken up to the first ")", so
            // nested parentheses are not supported.
            if (!String.IsNullOrEmpty(Value))
            {   // if
                string rest = Value;
                while (true)
                {   // while
                    // looking for start of variable
                    int startNamePos = rest.IndexOf("$(");
                    if (startNamePos < 0)
                    {   // exit while loop
                        break;
                    }

                    // looking for end of variable
                    string foundVarString = rest.Substring(startNamePos + 2);
                    int endNamePos = foundVarString.IndexOf(")");
                    if (endNamePos < 0)
                    {   // failed to find variable
                        // An unterminated reference stops the scan. References found before it
                        // remain registered.
                        new ParseFailedMessage(Value, "Incomplete variable name").Submit();
                        break;
                    }

                    // set up rest for next while cycle
                    rest = foundVarString.Substring(endNamePos + 1);
                    foundVarString = foundVarString.Substring(0, endNamePos);
                    // Scanning stops at the first unknown variable, so later references in the
                    // same value are not registered and stay unresolved in EvaluateValueString.
                    if (!FileSynchronizer.CheckVariableExists(foundVarString))
                    {   // variable does not exist
                        new ParseFailedMessage(Value, "Invalid or unsupported variable name: " + foundVarString).Submit();
                        break;
                    }

                    VariableReferenceExpressions.Add(new VariableReferenceExpression(foundVarString));
                }   // while
            }   // if
        }   // Member method
    }  // DirectoryConfiguration

//---------------------------------------------------------------------------
// DirectoryConfigurationCollection
//---------------------------------------------------------------------------


    /// <summary>
    /// Collection class for DirectoryConfiguration elements.
    /// </summary>
public class DirectoryConfigurationCollection : ContainerWorkflowObjectCollection<DirectoryConfiguration>, IDirectoryConfigurationCollection
    {  // DirectoryConfigurationCollection
        public DirectoryConfigurationCollection()
            : base()
        {  // DirectoryConfigurationCollection
        }  // DirectoryConfigurationCollection

    	public DirectoryConfigurationCollection(IContainerWorkflowObjectBase parent)
    		: base(parent)
    	{  // DirectoryConfigurationCollection
    	}  // DirectoryConfigurationCollection

        /// <summary>
    	/// Adds an instance of DirectoryConfiguration to the collection.
    	/// </summary>
        /// <param name="item">The item being added.</param>
        public void Add(DirectoryConfiguration item)
        {  // Add
            base.Add (item);
            // The parent is assigned after the base add, so the configuration's ParentElement is
            // this collection.
            item.ParentElement = this;
        }  // Add

    	/// <summary>
    	/// Adds an instance of DirectoryConfiguration to the collection using default configuration values.
    	/// </summary>
        /// <return>
        /// The new DirectoryConfiguration.
        /// </return>
        public DirectoryConfiguration AddNew()
        {  // AddNew
            // Created without a parent. The parent is assigned after it is added.
            DirectoryConfiguration newDirectoryConfiguration = new DirectoryConfiguration();
            base.Add (newDirectoryConfiguration);
            newDirectoryConfiguration.ParentElement = this;
            return newDirectoryConfiguration;
        }  // AddNew

    	/// <summary>
    	/// Inserts a DirectoryConfiguration to the collection at the given position.
    	/// </summary>
        /// <param name="index">Insert position.</param>
        /// <param name="item">The item being added.</param>
        public void Insert(int index, DirectoryConfiguration item)
        {  // Insert
            base.Insert (index, item);
            // The same parent assignment as in Add applies to inserted items.
            item.ParentElement = this;        
        }  // Insert

    }  // DirectoryConfigurationCollection
}
