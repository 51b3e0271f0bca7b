#region Class Namespaces
using System.Xml;
using System.ComponentModel;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110
{
   /// <summary>
   /// class ToolDefinition
   /// </summary>
   public class ToolDefinition : ContainerWorkflowObject
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of ToolDefinition with default property values.
      /// </summary>
      public ToolDefinition()
      {
      }

      /// <summary>
      /// Constructs a new instance of <code>ToolDefinition</code> with all required properties.
      /// </summary>
      public ToolDefinition(IContainerWorkflowObjectBase parent)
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
            // Attributes have to be written before the Description element, so Name must stay
            // first.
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
               // This goes through the Name setter, so an invalid identifier throws while reading.
               Name = xmlReader.ReadContentAsString();
            }
         }

         // Go back to the element node!
         xmlReader.MoveToElement();

         // If the node is empty!
         if (xmlReader.IsEmptyElement)
         {
            // A self-closing tool element has only its attributes and no end node.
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
                  // Only a Text node or an immediate end tag is accepted as the Description
                  // content.
                  XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
               }

               // read the content of the value node and fill in to the property
               Description = xmlReader.ReadContentAsString();
            }

            // Read out the next node, which should be the end node
            xmlReader.Read();
         }
         // is it one?
         if (xmlReader.NodeType != XmlNodeType.EndElement)
         {
            // Anything after Description, or an unknown element, is reported as a format error.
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
            // The identifier check also sees null, so resetting Name to null depends on that
            // check.
            if (!DomainClassHelpers.CheckIdentifierFacets(value))
               throw new ContainerWorkflowArgumentOutOfRangeException("The value for property ToolDefinition.Name is invalid or out of range.");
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
      #endregion attributes


   }
}
