#region Class Namespaces
using System;
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110
{
   /// <summary>
   /// class MimeCollection
   /// </summary>
   public class MimeCollection : ContainerWorkflowObjectCollection<MimeType>, IMimeCollection
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of MimeCollection with default property values.
      /// </summary>
      public MimeCollection()
      {
      }
      
      /// <summary>
      /// Constructs a new instance of MimeCollection with default property values.
      /// </summary>
      public MimeCollection(IContainerWorkflowObjectBase parent)
         : base(parent)
      {
      }
      #endregion
      #region Methods
    
      public new void Add(MimeType item)
      {
         base.Add(item);
         // The parent is set after the base add, so the item points to this collection, not to the
         // owning object.
         item.ParentElement = this;
      }
      
      /// <summary>
      /// Creates a new element and appends it to the collection.
      /// The parent object will be set properly. At least all mandatory 
      /// properties will be set to default values.
      /// </summary>
      public MimeType AddNew()
      {
         // Created without a parent; ParentElement is set once it is in the collection.
         var item = new MimeType();
         base.Add(item);
         item.ParentElement = this;
         return item;
      }

      /// <summary>
      /// Inserts an element into the collection at the specified index.
      /// </summary>
      public new void Insert(int index, MimeType item)
      {
         base.Insert(index, item);
         // The item's parent becomes this collection after the insert.
         item.ParentElement = this;
      }
      #endregion
   }

   /// <summary>
   /// class MimeType
   /// </summary>
   public class MimeType : ContainerWorkflowObject, IConditionalElement
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of MimeType with default property values.
      /// </summary>
      public MimeType()
      {
      }

      /// <summary>
      /// Constructs a new instance of <code>MimeType</code> with all required properties.
      /// </summary>
      public MimeType(IContainerWorkflowObjectBase parent)
         : base(parent)
      {
      }
      #endregion
      


      #region Methods
      
      /// <summary>
      /// Write the items in the class collection object to XMLWriter, creating a serialized version.
      /// </summary>
      public override void WriteAsXml(XmlWriter xmlWriter)
      {
         // If there's a value exists for Name
         // The attribute is decoration against the element node, which has to be written at first.
         if (Name != null)
         {
            // Attributes have to be written before any child element, so Name must stay first.
            xmlWriter.WriteStartAttribute("Name");
            xmlWriter.WriteString(Name);
            xmlWriter.WriteEndAttribute();
         }

         // If there's a value exists for Description
         if (_description != null)
         {
            xmlWriter.WriteStartElement("Description", XmlFormatHelpers.NamespaceUrl);
            xmlWriter.WriteString(Description);
            xmlWriter.WriteEndElement();
         }

         // If there's a value exists for Condition1
         if (_condition1 != null)
         {
            // The elements are written in the order ReadFromXml reads them; swapping them would
            // make written files unreadable here.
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
            if (xmlReader.LocalName == "Name")
            {
               // Unlike the other classes with a Name, this setter does no identifier check, so
               // any string is accepted.
               Name = xmlReader.ReadContentAsString();
            }
         }

         // Go back to the element node!
         xmlReader.MoveToElement();

         // If the node is empty!
         if (xmlReader.IsEmptyElement)
         {
            // A self-closing element carries only attributes and has no end node to read.
            return;
         }

         // Read the next node!
         xmlReader.Read();

        
         // find the Description element
         if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Description")
         {
            if (!xmlReader.IsEmptyElement)
            {
               // jump to the value, which exists between Description elements
               xmlReader.Read();

               // Check whether the value node exists
               if (xmlReader.NodeType != XmlNodeType.Text &&  xmlReader.NodeType != XmlNodeType.EndElement)
               {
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
         // is it one?
         if (xmlReader.NodeType != XmlNodeType.EndElement)
         {
            // Any element left here is unknown or out of order, because each one is read at most
            // once and in fixed order.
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
         // ConditionExpression1 is only set by Initialize and stays null if the condition failed
         // to parse.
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
         ConditionExpression1 = null;
         ConditionExpression2 = null;

         // A null or empty condition becomes a constant true, so the MIME type always applies.
         if (String.IsNullOrEmpty(Condition1))
         {
            // if any empty or missing then make condition expression 'always true'
            ConditionExpression1 = new PrimitiveValueExpression(true);
         }
         else
         {
            ConditionExpression1 = ExpressionBase.TryCreateExpression(Condition1);
            // A failed parse submits a message and leaves the expression null for later
            // evaluation.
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
}
