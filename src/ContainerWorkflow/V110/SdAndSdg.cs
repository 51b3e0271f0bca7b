#region Class Namespaces
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110
{
   /// <summary>
   /// class Sd
   /// </summary>
   public class Sd : ContainerWorkflowObject
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of Sd with default property values.
      /// </summary>
      public Sd()
      {
      }

      /// <summary>
      /// Constructs a new instance of <code>Sd</code> with all required properties.
      /// </summary>
      public Sd(IContainerWorkflowObjectBase parent)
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
         // If there's a value exists for Gid
         // The attribute is decoration against the element node, which has to be written at first.
         if (Gid != null)
         {
            // The attribute name is "GID" in upper case, while the property is Gid; reading
            // matches the same spelling.
            xmlWriter.WriteStartAttribute("GID");
            xmlWriter.WriteString(Gid);
            xmlWriter.WriteEndAttribute();
         }

         // The value is written as the text of the element itself, so the caller must already have
         // opened the SD element.
         xmlWriter.WriteString(Value);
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
            if (xmlReader.LocalName == "GID")
            {
               Gid = xmlReader.ReadContentAsString();
            }
         }

         // Go back to the element node!
         xmlReader.MoveToElement();

         // If the node is empty!
         if (xmlReader.IsEmptyElement)
         {
            // An empty SD element leaves Value unchanged rather than clearing it.
            return;
         }

         // Read the next node!
         xmlReader.Read();

         // is it a mixed type?
         if (xmlReader.NodeType  == XmlNodeType.Text && !xmlReader.IsEmptyElement)
         {
            // After ReadContentAsString the reader sits on the end tag, which the check below
            // relies on.
            Value = xmlReader.ReadContentAsString();
         }
         // is it one?
         if (xmlReader.NodeType != XmlNodeType.EndElement)
         {
            // A child element inside SD, or text followed by another node, is reported here.
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
         }
      }
      #endregion


   
   #region Properties
      private string _gid;
      /// <summary>
      /// Gets or sets the value for the property <code>Gid</code>.
      /// </summary>
      public string Gid
      {
         get
         {
            return _gid;
         }

         set
         {
            _gid = value;
         }
      }

      private string _value;
      /// <summary>
      /// Gets or sets the value for the property <code>Value</code>.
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
      #endregion attributes


   }

   /// <summary>
   /// class SdCollection
   /// </summary>
   public class SdCollection : ContainerWorkflowObjectCollection<Sd>, ISdCollection
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of SdCollection with default property values.
      /// </summary>
      public SdCollection()
      {
      }
      
      /// <summary>
      /// Constructs a new instance of SdCollection with default property values.
      /// </summary>
      public SdCollection(IContainerWorkflowObjectBase parent)
         : base(parent)
      {
      }
      #endregion
      #region Methods
    
      public new void Add(Sd item)
      {
         base.Add(item);
         item.ParentElement = this;
      }
      
      /// <summary>
      /// Creates a new element and appends it to the collection.
      /// The parent object will be set properly. At least all mandatory 
      /// properties will be set to default values.
      /// </summary>
      public Sd AddNew()
      {
         var item = new Sd();
         base.Add(item);
         item.ParentElement = this;
         return item;
      }

      /// <summary>
      /// Inserts an element into the collection at the specified index.
      /// </summary>
      public new void Insert(int index, Sd item)
      {
         base.Insert(index, item);
         item.ParentElement = this;
      }
      #endregion
   }

   /// <summary>
   /// class Sdg
   /// </summary>
   public class Sdg : ContainerWorkflowObject
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of Sdg with default property values.
      /// </summary>
      public Sdg()
      {
      }

      /// <summary>
      /// Constructs a new instance of <code>Sdg</code> with all required properties.
      /// </summary>
      public Sdg(IContainerWorkflowObjectBase parent)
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
         // The group is visited before its SD entries.
         visitor.Visit(this);
         // With MaxLevel 1 only the group is visited; with MaxLevel 2 its SD entries are visited
         // too.
         visitor.CurrentLevel = visitor.CurrentLevel+1;
         if (visitor.CurrentLevel < visitor.MaxLevel)
         {
            // Call accept visitor to each element if the Sds is not empty
            if (Sds.Count > 0)
               Sds.AcceptVisitor(visitor);
         }
         visitor.CurrentLevel = visitor.CurrentLevel-1;
      }
      
      /// <summary>
      /// Write the items in the class collection object to XMLWriter, creating a serialized version.
      /// </summary>
      public override void WriteAsXml(XmlWriter xmlWriter)
      {
         // If there's a value exists for Gid
         // The attribute is decoration against the element node, which has to be written at first.
         if (Gid != null)
         {
            xmlWriter.WriteStartAttribute("GID");
            xmlWriter.WriteString(Gid);
            xmlWriter.WriteEndAttribute();
         }

         foreach (Sd item in Sds)
         {
            // Each SD is wrapped in its own element here, because Sd.WriteAsXml writes only its
            // attribute and text.
            xmlWriter.WriteStartElement("SD", XmlFormatHelpers.NamespaceUrl);
            item.WriteAsXml(xmlWriter);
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
            if (xmlReader.LocalName == "GID")
            {
               Gid = xmlReader.ReadContentAsString();
            }
         }

         // Go back to the element node!
         xmlReader.MoveToElement();

         // If the node is empty!
         if (xmlReader.IsEmptyElement)
         {
            return;
         }

         // Read the next node!
         xmlReader.Read();

         // find the SD element
         while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SD")
         {
            // create a new instance and append it to the collection!
            Sd anonymousType = new Sd(this);
            // The item is added before it is read, so it has its parent while reading.
            Sds.Add(anonymousType);
            // Sd.ReadFromXml leaves the reader on the SD end tag (or the empty element), so the
            // Read below moves to the next sibling.
            anonymousType.ReadFromXml(xmlReader);

            // Read out the next node, which should be potentially another SD
            xmlReader.Read();
         }
         // is it one?
         if (xmlReader.NodeType != XmlNodeType.EndElement)
         {
            // Any element other than SD inside the group ends up here as a format error.
            XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
         }
      }
      
      #endregion


   
   #region Properties
      private string _gid;
      /// <summary>
      /// Gets or sets the value for the property <code>Gid</code>.
      /// </summary>
      public string Gid
      {
         get
         {
            return _gid;
         }

         set
         {
            _gid = value;
         }
      }

      ISdCollection _sds;
      /// <summary>
      /// Gets the collection <code>Sdg.Sds</code>.
      /// </summary>
      public ISdCollection Sds
      {
         get
         {
            if (_sds == null)
            {
               // Created on first access so that Sds is never null and the visit check can use
               // Count.
               _sds = new SdCollection(this);
            }

            return _sds;
         }
      }
      #endregion attributes


   }

   /// <summary>
   /// class SdgCollection
   /// </summary>
   public class SdgCollection : ContainerWorkflowObjectCollection<Sdg>, ISdgCollection
   {
   #region Constructors
      /// <summary>
      /// Constructs a new instance of SdgCollection with default property values.
      /// </summary>
      public SdgCollection()
      {
      }
      
      /// <summary>
      /// Constructs a new instance of SdgCollection with default property values.
      /// </summary>
      public SdgCollection(IContainerWorkflowObjectBase parent)
         : base(parent)
      {
      }
      #endregion
      #region Methods
    
      public new void Add(Sdg item)
      {
         base.Add(item);
         // The item's parent is this collection, not the object that owns it.
         item.ParentElement = this;
      }
      
      /// <summary>
      /// Creates a new element and appends it to the collection.
      /// The parent object will be set properly. At least all mandatory 
      /// properties will be set to default values.
      /// </summary>
      public Sdg AddNew()
      {
         // Created without a parent and linked once it is in the collection.
         var item = new Sdg();
         base.Add(item);
         item.ParentElement = this;
         return item;
      }

      /// <summary>
      /// Inserts an element into the collection at the specified index.
      /// </summary>
      public new void Insert(int index, Sdg item)
      {
         base.Insert(index, item);
         item.ParentElement = this;
      }
      #endregion
   }
}
