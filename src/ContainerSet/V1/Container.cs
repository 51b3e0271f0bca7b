using System;
using System.Collections;
using System.IO;
using System.Xml;


using ContainerCatalogV3 = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using IVisitor = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation.IVisitor;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    /// <summary>
    /// Domain object implementation of the 'Container' element.
    /// </summary>
    public class Container : ContainerSetObject
    {
        #region Private object fields

        private ContainerCatalogXmlDocument _catalogXmlDocument;

        private String _uuid;
        private String _catalogFile;

        private IElementRefCollection _associatedElements;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the uuid of a container.
        /// </summary>
        public String Uuid
        {
            get
            {
                return _uuid; 
            }
            set
            {
                _uuid = value;
            }
        }

        /// <summary>
        /// Gets or sets the catalog file attribute. The catalog file returns the
        /// path of the actual container catalog as a relative path to the parents
        /// container set file container set.
        /// </summary>
        public String CatalogFile
        {
            get
            {
                return _catalogFile; 
            }
            set
            {
                _catalogFile = value;
            }
        }

        /// <summary>
        /// Returns the name of the container.
        /// </summary>
        public String Name
        {
            get 
            {
                if (!String.IsNullOrEmpty(CatalogFile))
                {
                    // The name is taken from the catalog file path with its last extension
                    // removed, so "sub\Engine.ctlg" gives "Engine" and "a.b.ctlg" gives "a.b".
                    FileInfo fileInfo = new FileInfo(CatalogFile);
                    String name = fileInfo.Name;

                    if (!String.IsNullOrEmpty(fileInfo.Extension))
                    {
                        // FileInfo.Extension includes the dot, so cutting its length also drops
                        // the dot.
                        name = name.Substring(0, name.Length - fileInfo.Extension.Length);
                    }

                    return name;
                }
                else
                {
                    // A container without a catalog file has an empty name, so all such containers
                    // match each other in name lookups on the container collection.
                    return String.Empty; 
                }
            }
        }

        /// <summary>
        /// Gets a list of all associated elements in the container. The container associates
        /// several entities. A process may be associated with a container and also a tools,
        /// data, models.
        /// </summary>
        public IElementRefCollection AssociatedElements
        {
            get
            {
                if (_associatedElements == null)
                {
                    // Created on first access, so reading this property is enough to make the
                    // collection exist; callers never see null.
                    _associatedElements = new ElementRefCollection(this);
                }

                return _associatedElements;
            }
        }

        /// <summary>
        /// Return the catalog document for the container.
        /// </summary>
        public ContainerCatalogXmlDocument CatalogXmlDocument
        {
            get
            {
                if (_catalogXmlDocument == null)
                {
                    // An empty catalog document is created on first access, so Catalog stays null
                    // until something loads a root element into it.
                    _catalogXmlDocument = new ContainerCatalogXmlDocument();
                }

                return _catalogXmlDocument;
            }
        }

        /// <summary>
        /// Returns the catalog object of the container or null if no catalog is available.
        /// </summary>
        public ContainerCatalogV3.Catalog Catalog
        {
            get
            {
                return CatalogXmlDocument.RootElement as ContainerCatalogV3.Catalog;
            }
        }

        #endregion
        
        #region Generic operations
        /// <summary>
        /// Copies the current container to the new container set.
        /// </summary>
        /// <param name="targetContainerSet">Container set to which the 
        /// container and all its content should be copied.</param>
        /// <returns></returns>
        public Container CopyTo(ContainerSetType targetContainerSet)
        {
            // The target is matched by name, which comes from the catalog file; a match merges
            // into that container instead of adding a second one.
            Container targetContainer = targetContainerSet.Containers[Name]; 
            if (targetContainer == null)
            {
                // With no match, a new empty container is appended, and MergeTo below then fills
                // it.
                targetContainer = targetContainerSet.Containers.AddNew();
            }
            
            MergeTo(targetContainer);
            return targetContainer;
        }

        /// <summary>
        /// Merges the information of a container to an other one.
        /// </summary>
        /// <param name="targetContainer">Container to which the 
        /// information of the current container should be transferred.</param>
        public void MergeTo(Container targetContainer)
        {
            // An existing catalog file on the target is kept; a file name is only made up when the
            // target has none and this container has a catalog.
            if (String.IsNullOrEmpty(targetContainer.CatalogFile) && Catalog != null)
            {
                // The new file name is the name plus ".ctlg", so a source catalog file
                // "x\Engine.ctlg" gives the target "Engine.ctlg" without the folder.
                targetContainer.CatalogFile = Name + ".ctlg";
            }

            // An empty source uuid leaves the target uuid as it is.
            if (!String.IsNullOrEmpty(Uuid))
            {
                targetContainer.Uuid = Uuid;
            }

            ElementRef targetContainerElementRef;
            foreach (ElementRef sourceContainerElementRef in AssociatedElements)
            {
                // Element references are matched by tool, so a target reference for the same tool
                // is overwritten rather than duplicated.
                targetContainerElementRef = targetContainer.AssociatedElements[sourceContainerElementRef.Tool];
                
                if (targetContainerElementRef == null)
                {
                    targetContainerElementRef = targetContainer.AssociatedElements.AddNew();
                }

                targetContainerElementRef.Uuid = sourceContainerElementRef.Uuid;
                targetContainerElementRef.Path = sourceContainerElementRef.Path;
                targetContainerElementRef.Tool = sourceContainerElementRef.Tool;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new container instance.
        /// </summary>
        public Container() : base()
        {
        }

        /// <summary>
        /// Creates a new container instance with a given parent object.
        /// </summary>
        public Container(IContainerSetObjectBase parent) : base(parent)
        {
        }
        #endregion

        #region Accept Visitor Method
        /// <summary>
        /// Accepts a visitor instance by passing it to all child elements
        /// that are of complex type.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            // The level is raised before the children are visited and lowered after, so the
            // visitor's level counter stays balanced for the caller.
            visitor.CurrentLevel++;

            // Children are only visited while the raised level is still below MaxLevel.
            if (visitor.CurrentLevel < visitor.MaxLevel && AssociatedElements.Count > 0)
            {
                AssociatedElements.AcceptVisitor(visitor);
            }

            visitor.CurrentLevel--;
        }
        #endregion

        #region Serialization/Deserialization Methods
        /// <summary>
        /// Writes the XML element as XML element.
        /// </summary>
        /// <param name="xmlWriter">XML writer to write to.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // The uuid is written as an attribute, so this must run before any child element is
            // started on the writer.
            if (Uuid != null)
            {
                xmlWriter.WriteStartAttribute("Uuid");
                xmlWriter.WriteString(Uuid);
                xmlWriter.WriteEndAttribute();
            }

            // The field is checked rather than the property so that only a set value is written;
            // an empty string still gives an element.
            if (_catalogFile != null)
            {
                xmlWriter.WriteStartElement("CatalogFile", XmlFormatHelpers.NamespaceUrl); 
                xmlWriter.WriteString(CatalogFile);
                xmlWriter.WriteEndElement();
            }

           
            if (AssociatedElements.Count > 0)
            {
                IEnumerator enumerator = AssociatedElements.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ElementRef elementRef = (ElementRef)enumerator.Current;
                    xmlWriter.WriteStartElement("AssociatedElement", XmlFormatHelpers.NamespaceUrl); 
                    elementRef.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Reads the XML element from an XML element.
        /// </summary>
        /// <param name="xmlReader">XML reader to read from.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Attributes other than Uuid are skipped without error.
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "Uuid")
                {
                    Uuid = xmlReader.ReadContentAsString();
                }
            }

            // Returns from the attributes to the element itself, so IsEmptyElement and the
            // following Read work on the element.
            xmlReader.MoveToElement();
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            
            // Moves onto the first child; the children must appear in the order CatalogFile, then
            // AssociatedElement, as written above.
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "CatalogFile")
            {
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    // An EndElement is accepted here, which allows an element written as a start
                    // and end tag with no text.
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }

                    CatalogFile = xmlReader.ReadContentAsString();
                }
                
                // Steps past the CatalogFile end tag, or past the empty element, to the next
                // sibling.
                xmlReader.Read();
            }

           
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "AssociatedElement")
            {
                // The reference is added to the collection before it reads itself, so its parent
                // chain is already in place while it reads.
                ElementRef newElementRef = new ElementRef(this);
                AssociatedElements.Add(newElementRef);
                newElementRef.ReadFromXml(xmlReader);
                // Each child's reader stops on its own end tag; this moves on to the next sibling.
                xmlReader.Read();
            }

            // Any element left over here is out of order or unknown and is reported as a format
            // error.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
