#region Class Namespaces
using System;
using System.Xml;
using System.ComponentModel;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110
{
   /// <summary>
   /// class FileCategory
   /// </summary>
   public class FileCategory : ContainerWorkflowObject, IConditionalElement
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of FileCategory with default property values.
      /// </summary>
      public FileCategory()
      {
      }

      /// <summary>
      /// Constructs a new instance of <code>FileCategory</code> with all required properties.
      /// </summary>
      public FileCategory(IContainerWorkflowObjectBase parent)
         : base(parent)
      {
      }
      #endregion
      
      #region Methods
      /// <summary>
      /// Lets the visitor visit this instance and, within the visitor's maximum level,
      /// the elements below it.
      /// </summary>
      /// <param name="visitor">Visitor to accept</param>
      public override void AcceptVisitor(IVisitor visitor)
      {
         // The visitor sees this element before its children, so the visit order is parent first,
         // then each DefaultDirectory.
         visitor.Visit(this);
         // CurrentLevel is raised before the MaxLevel test, so with MaxLevel 1 only this element
         // is visited and with MaxLevel 2 the directories are visited too.
         visitor.CurrentLevel = visitor.CurrentLevel+1;
         if (visitor.CurrentLevel < visitor.MaxLevel)
         {
            // Call accept visitor to each element if the DefaultDirectorys is not empty
            if (DefaultDirectorys.Count > 0)
               DefaultDirectorys.AcceptVisitor(visitor);
         }
         // Restoring the level keeps the visitor's depth balanced for the siblings visited after
         // this element.
         visitor.CurrentLevel = visitor.CurrentLevel-1;
      }
      
      /// <summary>
      /// Write the items in the class collection object to XMLWriter, creating a serialized version.
      /// </summary>
      public override void WriteAsXml(XmlWriter xmlWriter)
      {
         // If there's a value exists for Name
         // The attribute is decoration against the element node, which has to be written at first.
         if (Name != null)
         {
            // Attributes must be written before any child element, so Name has to stay the first
            // thing written.
            xmlWriter.WriteStartAttribute("Name");
            xmlWriter.WriteString(Name);
            xmlWriter.WriteEndAttribute();
         }

         // If there's a value exists for Description
         if (_description != null)
         {
            // The null check is on the field, so an empty Description is still written as an empty
            // element, while a null one is left out.
            xmlWriter.WriteStartElement("Description", XmlFormatHelpers.NamespaceUrl);
            xmlWriter.WriteString(Description);
            xmlWriter.WriteEndElement();
         }

         // If there's a value exists for Condition1
         if (_condition1 != null)
         {
            xmlWriter.WriteStartElement("Condition1", XmlFormatHelpers.NamespaceUrl);
            xmlWriter.WriteString(Condition1);
            xmlWriter.WriteEndElement();
         }

         // If there's a value exists for Condition2
         if (_condition2 != null)
         {
            xmlWriter.WriteStartElement("Condition2", XmlFormatHelpers.NamespaceUrl);
            xmlWriter.WriteString(Condition2);
            xmlWriter.WriteEndElement();
         }

         // Scope is only written when it has been assigned, since its getter throws otherwise.
         if (HasScope)
         {
            xmlWriter.WriteStartElement("Scope", XmlFormatHelpers.NamespaceUrl);
            xmlWriter.WriteString(Scope.ToString());
            xmlWriter.WriteEndElement();
         }

         // The children are written in the same order ReadFromXml expects them; reordering these
         // blocks would make a written file unreadable by this class.
         foreach (DirectoryConfiguration item in DefaultDirectorys)
         {
            xmlWriter.WriteStartElement("DefaultDirectory", XmlFormatHelpers.NamespaceUrl);
            item.WriteAsXml(xmlWriter);
            xmlWriter.WriteEndElement();
         }

         // When the flag was never set, the element is left out, and reading the file back gives
         // the default true again.
         if (HasEnableExistenceCheck)
         {
            xmlWriter.WriteStartElement("EnableExistenceCheck", XmlFormatHelpers.NamespaceUrl);
            xmlWriter.WriteValue(EnableExistenceCheck);
            xmlWriter.WriteEndElement();
         }
         
         if (HasEnableCopy)
         {
            xmlWriter.WriteStartElement("EnableCopy", XmlFormatHelpers.NamespaceUrl);
            xmlWriter.WriteValue(EnableCopy);
            xmlWriter.WriteEndElement();
         }
      }

      /// <summary>
      /// Read assigns serialized values from XMLReader to the class collection object, overwriting existing values.
      /// </summary>
      /// <param name="xmlReader">Adapted XML reader</param>
      public override void ReadFromXml(XmlReader xmlReader)
      {

         // read the attribute and fill the values in the corresponding property!
         while (xmlReader.MoveToNextAttribute())
         {
            // Attributes other than Name are skipped without an error.
            if (xmlReader.LocalName == "Name")
            {
               // This goes through the Name setter, so a Name failing the identifier check throws
               // while reading.
               Name = xmlReader.ReadContentAsString();
            }
         }

         // Go back to the element node!
         xmlReader.MoveToElement();

         // If the node is empty!
         if (xmlReader.IsEmptyElement)
         {
            // A self-closing element has no children and no end node, so reading stops here with
            // only the attributes filled.
            return;
         }

         // Read the next node!
         xmlReader.Read();

        
         // find the Description element
         if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Description")
         {
            // For an empty Description element the reader is already on the only node, so the
            // single Read below moves past it.
            if (!xmlReader.IsEmptyElement)
            {
               // jump to the value, which exists between Description elements
               xmlReader.Read();

               // Check whether the value node exists
               if (xmlReader.NodeType != XmlNodeType.Text &&  xmlReader.NodeType != XmlNodeType.EndElement)
               {
                  // A Text node or an immediate end tag is accepted; anything else, such as a
                  // nested element, is reported as a format error.
                  XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
               }

               // read the content of the value node and fill in to the property
               Description = xmlReader.ReadContentAsString();
            }

            // Read out the next node, which should be the end node
            xmlReader.Read();
         }
         
         // find the Condition1 element
         if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Condition1")
         {
            if (!xmlReader.IsEmptyElement)
            {
               // jump to the value, which exists between Condition1 elements
               xmlReader.Read();

               // Check whether the value node exists
               if (xmlReader.NodeType != XmlNodeType.Text &&  xmlReader.NodeType != XmlNodeType.EndElement)
               {
                  XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
               }

               // read the content of the value node and fill in to the property
               Condition1 = xmlReader.ReadContentAsString();
            }

            // Read out the next node, which should be the end node
            xmlReader.Read();
         }
         
         // find the Condition2 element
         if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Condition2")
         {
            if (!xmlReader.IsEmptyElement)
            {
               // jump to the value, which exists between Condition2 elements
               xmlReader.Read();

               // Check whether the value node exists
               if (xmlReader.NodeType != XmlNodeType.Text &&  xmlReader.NodeType != XmlNodeType.EndElement)
               {
                  XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
               }

               // read the content of the value node and fill in to the property
               Condition2 = xmlReader.ReadContentAsString();
            }

            // Read out the next node, which should be the end node
            xmlReader.Read();
         }
         
         // find the Scope element
         if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Scope")
         {
            // Scope is parsed by enum name and is case sensitive; an unknown name makes Enum.Parse
            // throw instead of reporting a format error.
            if (!xmlReader.IsEmptyElement)
            {
               // jump to the value, which exists between Scope elements
               xmlReader.Read();

               // Check whether the value node exists
               if (xmlReader.NodeType != XmlNodeType.Text &&  xmlReader.NodeType != XmlNodeType.EndElement)
               {
                  XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
               }

               // read the content of the value node and fill in to the property
               Scope = (ScopeEnum)Enum.Parse(typeof(ScopeEnum), xmlReader.ReadContentAsString());
            }

            // Read out the next node, which should be the end node
            xmlReader.Read();
         }
         
         // find the DefaultDirectory element
         while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "DefaultDirectory")
         {
            // create a new instance and append it to the collection!
            DirectoryConfiguration anonymousType = new DirectoryConfiguration(this);
            // The item is added before it is read, so it already has its parent while its own
            // content is read.
            DefaultDirectorys.Add(anonymousType);
            // After ReadFromXml the reader is on the end tag of the DefaultDirectory, so the Read
            // below steps to the next sibling.
            anonymousType.ReadFromXml(xmlReader);

            // Read out the next node, which should be potentially another DefaultDirectory
            xmlReader.Read();
         }

         // find the EnableExistenceCheck element
         if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "EnableExistenceCheck")
         {
            // An empty element leaves the flag unset, so the value keeps reading as the default
            // true.
            if (!xmlReader.IsEmptyElement)
            {
               // jump to the value, which exists between EnableExistenceCheck elements
               xmlReader.Read();

               // Check whether the value node exists
               if (xmlReader.NodeType != XmlNodeType.Text &&  xmlReader.NodeType != XmlNodeType.EndElement)
               {
                  XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
               }

               // read the content of the value node and fill in to the property
               EnableExistenceCheck = xmlReader.ReadContentAsBoolean();
            }

            // Read out the next node, which should be the end node
            xmlReader.Read();
         }

         // find the EnableCopy element
         if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "EnableCopy")
         {
            if (!xmlReader.IsEmptyElement)
            {
               // jump to the value, which exists between EnableCopy elements
               xmlReader.Read();

               // Check whether the value node exists
               if (xmlReader.NodeType != XmlNodeType.Text &&  xmlReader.NodeType != XmlNodeType.EndElement)
               {
                  XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
               }

               // read the content of the value node and fill in to the property
               EnableCopy = xmlReader.ReadContentAsBoolean();
            }

            // Read out the next node, which should be the end node
            xmlReader.Read();
         }
         // is it one?
         if (xmlReader.NodeType != XmlNodeType.EndElement)
         {
            // Any element left here is unknown or out of order, because each optional element is
            // looked for only once, in the fixed order above.
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
         }
      }
      
      #endregion


   
   #region Properties
      private string _name;
      /// <summary>
      /// Gets or sets the value for the property <code>Name</code>.
      /// </summary>
      public string Name
      {
         get
         {
            return _name;
         }

         set
         {
            // Null is passed to the identifier check too, so whether Name may be reset to null
            // depends on that check.
            if (!DomainClassHelpers.CheckIdentifierFacets(value))
               throw new ContainerWorkflowArgumentOutOfRangeException("The value for property FileCategory.Name is invalid or out of range.");
            _name = value;
         }
      }

      private string _description;
      /// <summary>
      /// Gets or sets the value for the property <code>Description</code>.
      /// </summary>
      public string Description
      {
         get
         {
            return _description;
         }

         set
         {
            _description = value;
         }
      }

      private string _condition1;
      /// <summary>
      /// Gets or sets the value for the property <code>Condition1</code>.
      /// </summary>
      public string Condition1
      {
         get
         {
            return _condition1;
         }

         set
         {
            _condition1 = value;
         }
      }

      private string _condition2;
      /// <summary>
      /// Gets or sets the value for the property <code>Condition2</code>.
      /// </summary>
      public string Condition2
      {
         get
         {
            return _condition2;
         }

         set
         {
            _condition2 = value;
         }
      }

      private ScopeEnum _scope;
      private bool _hasScope = false;
      /// <summary>
      /// Gets or sets the value for the optional property <code>Scope</code>.
      /// The property <code>HasScope</code> will be set 
      /// to <code>true</code> if a valid value is assigned.
      /// </summary>
      public ScopeEnum Scope
      {
         get
         {
            // Reading Scope before it is set throws, so callers should test HasScope first.
            if (!HasScope)
               throw new ContainerWorkflowPropertyValueNotSetException("Getter for optional property 'FileCategory.Scope' failed. A value must be assigned first.");
            return _scope;
         }

         set
         {
            _scope = value;
            // Assigning any value, even the enum default, marks Scope as present and makes it
            // appear in the XML.
            HasScope = true;
         }
      }
      
      /// <summary>
      /// HasScope indicates whether the property <code>Scope</code> is set or not.
      ///    If <code>true</code>, the value can be accessed via <code>Scope</code>
      ///    If <code>false</code>, the value is missing and an exception will raised when someone tries to access it.
      /// </summary>
      public bool HasScope
      {
         get
         {
            return _hasScope;
         }

         set
         {
            // Setting this to false hides a previously assigned Scope without clearing it;
            // assigning true exposes whatever value the field holds.
            _hasScope = value;
         }
      }

      IDirectoryConfigurationCollection _defaultDirectorys;
      /// <summary>
      /// Gets the collection <code>FileCategory.DefaultDirectorys</code>.
      /// </summary>
      public IDirectoryConfigurationCollection DefaultDirectorys
      {
         get
         {
            if (_defaultDirectorys == null)
            {
               // The collection is created on first access, so Count is 0 rather than null for a
               // category without directories.
               _defaultDirectorys = new DirectoryConfigurationCollection(this);
            }

            return _defaultDirectorys;
         }
      }

      private bool _enableExistenceCheck;
      private bool _hasEnableExistenceCheck = false;
      /// <summary>
      /// Gets or sets the value for the optional property <code>EnableExistenceCheck</code>.
      /// The property <code>HasEnableExistenceCheck</code> will be set 
      /// to <code>true</code> if a valid value is assigned.
      /// </summary>
      public bool EnableExistenceCheck
      {
         get
         {
            if (!HasEnableExistenceCheck)
            {
               // An unset existence check counts as enabled.
               return true;
            }

            return _enableExistenceCheck;
         }

         set
         {
            _enableExistenceCheck = value;
            HasEnableExistenceCheck = true;
         }
      }
      
      /// <summary>
      /// HasEnableExistenceCheck indicates whether the property <code>EnableExistenceCheck</code> is set or not.
      ///    If <code>true</code>, the value can be accessed via <code>EnableExistenceCheck</code>
      ///    If <code>false</code>, the value is missing and <code>EnableExistenceCheck</code> returns the default value <code>true</code>.
      /// </summary>
      public bool HasEnableExistenceCheck
      {
         get
         {
            return _hasEnableExistenceCheck;
         }

         set
         {
            _hasEnableExistenceCheck = value;
         }
      }

      private bool _enableCopy;
      private bool _hasEnableCopy = false;
      /// <summary>
      /// Gets or sets the value for the optional property <code>EnableCopy</code>.
      /// The property <code>HasEnableCopy</code> will be set 
      /// to <code>true</code> if a valid value is assigned.
      /// </summary>
      public bool EnableCopy
      {
         get
         {
            if (!HasEnableCopy)
            {
               // An unset copy flag counts as enabled.
               return true;
            }

            return _enableCopy;
         }

         set
         {
            _enableCopy = value;
            HasEnableCopy = true;
         }
      }
      
      /// <summary>
      /// HasEnableCopy indicates whether the property <code>EnableCopy</code> is set or not.
      ///    If <code>true</code>, the value can be accessed via <code>EnableCopy</code>
      ///    If <code>false</code>, the value is missing and <code>EnableCopy</code> returns the default value <code>true</code>.
      /// </summary>
      public bool HasEnableCopy
      {
         get
         {
            return _hasEnableCopy;
         }

         set
         {
            _hasEnableCopy = value;
         }
      }
      #endregion attributes



   #region Interface level properties
    
      /// <summary>
      /// Holds the parsed expression from the <code>Condition1</code> property.
      /// </summary>
      public IExpression ConditionExpression1
      {
         get { return _conditionExpression1; }
         private set { _conditionExpression1 = value; }
      }
      private IExpression _conditionExpression1;

      /// <summary>
      /// Holds the parsed expression from the <code>Condition2</code> property.
      /// </summary>
      public IExpression ConditionExpression2
      {
         get { return _conditionExpression2; }
         private set { _conditionExpression2 = value; }
      }
      private IExpression _conditionExpression2;
      #endregion



   #region Interface level methods

      /// <summary>
      /// Evaluates the <code>Condition1</code> expression in the context of the object.
      /// </summary>
      public bool EvaluateCondition1(IWorkflowContext context)
      {
         // The expression is only built by Initialize; calling this earlier, or after a failed
         // parse, finds ConditionExpression1 null, and the condition is not met.
         if (ConditionExpression1 == null)
         {
            return false;
         }
         ConditionExpression1.Context = context;
         return ConditionExpression1.ValueAsBool;
      }

      /// <summary>
      /// Evaluates the <code>Condition2</code> expression in the context of the object.
      /// </summary>
      public bool EvaluateCondition2(IWorkflowContext context)
      {
         if (ConditionExpression2 == null)
         {
            return false;
         }
         ConditionExpression2.Context = context;
         return ConditionExpression2.ValueAsBool;
      }

      /// <summary>
      /// Resets a workflow to a logical initial state. This is to be called after successfully reading a workflow from disk or paving created a workflow in memory.
      /// </summary>
      public void Initialize()
      {
         // Both expressions are cleared first so that no old expression survives a Condition
         // change.
         ConditionExpression1 = null;
         ConditionExpression2 = null;
   
         // A null or empty condition evaluates to true, so the element applies unconditionally.
         if (String.IsNullOrEmpty(Condition1))
         {
            // if any empty or missing then make condition expression 'always true'
            ConditionExpression1 = new PrimitiveValueExpression(true);
         }
         else
         {
            ConditionExpression1 = ExpressionBase.TryCreateExpression(Condition1);
            // A failed parse only submits a message and leaves the expression null; evaluating
            // that condition later will fail.
            if (ConditionExpression1 == null)
            {
               ParseFailedMessage msg = new ParseFailedMessage(Condition1, "Invalid or unsupported expression syntax.");
               msg.Submit();
            }
         }

         if (String.IsNullOrEmpty(Condition2))
         {
            // if any empty or missing then make condition expression 'always true'
            ConditionExpression2 = new PrimitiveValueExpression(true);
         }
         else
         {
            ConditionExpression2 = ExpressionBase.TryCreateExpression(Condition2);
            if (ConditionExpression2 == null)
            {
               ParseFailedMessage msg = new ParseFailedMessage(Condition2, "Invalid or unsupported expression syntax.");
               msg.Submit();
            }
         }
      }
      #endregion
   }

   /// <summary>
   /// class FileCategoryCollection
   /// </summary>
   public class FileCategoryCollection : ContainerWorkflowObjectCollection<FileCategory>, IFileCategoryCollection
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of FileCategoryCollection with default property values.
      /// </summary>
      public FileCategoryCollection()
      {
      }
      
      /// <summary>
      /// Constructs a new instance of FileCategoryCollection with default property values.
      /// </summary>
      public FileCategoryCollection(IContainerWorkflowObjectBase parent)
         : base(parent)
      {
      }
      #endregion
      #region Methods
    
      public new void Add(FileCategory item)
      {
         base.Add(item);
         // The parent is set to the collection, not to the object that owns the collection.
         item.ParentElement = this;
      }
      
      /// <summary>
      /// Creates a new element and appends it to the collection.
      /// The parent object will be set properly. At least all mandatory 
      /// properties will be set to default values.
      /// </summary>
      public FileCategory AddNew()
      {
         // Built without a parent, then linked through ParentElement once it is added.
         var item = new FileCategory();
         base.Add(item);
         item.ParentElement = this;
         return item;
      }

      /// <summary>
      /// Inserts an element into the collection at the specified index.
      /// </summary>
      public new void Insert(int index, FileCategory item)
      {
         // The item's parent is switched to this collection after the insert, whatever it was
         // before.
         base.Insert(index, item);
         item.ParentElement = this;
      }
      #endregion
   }
}
