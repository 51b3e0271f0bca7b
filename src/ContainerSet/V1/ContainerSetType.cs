using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    /// <summary>
    /// Domain object implementation of the 'ContainerSetType' domain class.
    /// </summary>
    public class ContainerSetType : ContainerSetObject, IContainerSetRootElement
    {
        #region Private object fields

        private String _owner;

        private IContainerCollection _containers;

        private IList<String> _associatedContainerSets;

        private ISdgCollection _sdgs;
        #endregion

        /// <summary>
        /// Inserts associated container set to associated container set list. The
        /// last four container sets which are added will be presented. The name of last selected
        /// container set file will be on the list.
        /// </summary>
        /// <param name="associatedContainerSetFile">Associated container set file.</param>
        public Boolean InsertAssociatedContainerSetFile(String associatedContainerSetFile)
        {
            // Returns true only when the list was changed.
            if (String.IsNullOrEmpty(associatedContainerSetFile))
            {
                // no container set file so do nothing.
                return false;
            }

            // Make sure no '/' are in the container set file
            associatedContainerSetFile = associatedContainerSetFile.Replace('/', '\\');

            int index = 0;
            int alreadyUsedIndex = -1;
            foreach (String associatedContainerSet in AssociatedContainerSets)
            {
                // Paths compare without regard to case or slash style, so "A/b.set" and "a\B.set"
                // are the same entry.
                if (associatedContainerSet.Replace('/', '\\').ToLower() == associatedContainerSetFile.ToLower())
                {
                    // Container set file is already in list. Move it to the front of the list
                    // but keep the other items still there.
                    alreadyUsedIndex = index;
                    if (alreadyUsedIndex == 0)
                    {
                        // already at the front of the list, nothing to do.
                        return false;
                    }

                    break;
                }

                index++;
            }

            // The old entry is removed before the insert, so a moved entry is not kept twice.
            if (alreadyUsedIndex > 0)
            {
                AssociatedContainerSets.RemoveAt(alreadyUsedIndex);
            }

            AssociatedContainerSets.Insert(0, associatedContainerSetFile);
            // At most four entries are kept; the oldest ones at the end are dropped, so with four
            // entries a new one pushes out the fourth.
            while (AssociatedContainerSets.Count > 4)
            {
                AssociatedContainerSets.RemoveAt(4);
            }

            return true;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the string value of the Owner element.
        /// </summary>
        /// <exception cref="ContainerSetArgumentOutOfRangeException">
        /// Exception is thrown, when setting a value where the range is exceeded or a wrong format is used.
        /// </exception>
        public String Owner
        {
            get
            {
                return _owner; 
            }
            set
            {
                // The check runs before the field is set, so a rejected value leaves the owner
                // unchanged.
                if (!DomainClassHelpers.CheckIdentifierFacets(value))
                {
                    throw new ContainerSetArgumentOutOfRangeException("The value for property ContainerSetType.Owner is invalid or out of range.");
                }
                
                _owner = value;
            }
        }

        /// <summary>
        /// Gets a list of containers. A container is a physical subset
        /// of a container set.
        /// </summary>
        public IContainerCollection Containers
        {
            get
            {
                // Created on first access, so reading this property is enough to make the
                // collection exist; callers never see null.
                if (_containers == null)
                {
                    _containers = new ContainerCollection(this);
                }

                return _containers; 
            }
        }

        /// <summary>
        /// Gets a list of associated containers. Each associated container is a reference
        /// (path) to container collection file. The default or first container entry will be the last container set 
        /// file which has been selected by container manager.
        /// </summary>
        public IList<String> AssociatedContainerSets
        {
            get
            {
                if (_associatedContainerSets == null)
                {
                    _associatedContainerSets = new List<String>(); 
                }
                
                return _associatedContainerSets; 
            }
        }

        /// <summary>
        /// Gets a sip data group references list. The references contains
        /// a SIP instance reference and an uuid values for vaiants of the SIP if
        /// a SIP is parameterized.
        /// </summary>
        public ISdgCollection Sdgs
        {
            get
            {
                if (_sdgs == null)
                {
                    _sdgs = new SdgCollection(this);
                }
                
                return _sdgs; 
            }
        }
        #endregion
        
        #region Validator
        /// <summary>
        /// Validates the container set entity.
        /// </summary>
        public void Validate()
        {
            AcceptVisitor(new ValidationVisitor());
        }

        /// <summary>
        /// Validates the container set entity.
        /// </summary>
        /// <param name="containerSetFile">Container set file or empty, if there is no container set file.</param>
        public void Validate(String containerSetFile)
        {
            AcceptVisitor(new ValidationVisitor(containerSetFile));
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new container set instance.
        /// </summary>
        public ContainerSetType() : base()
        {
        }

        /// <summary>
        /// Creates a new container set instance with a given parent object.
        /// </summary>
        public ContainerSetType(IContainerSetObjectBase parent) : base(parent)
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
            visitor.CurrentLevel++;

            // Containers and SDGs are visited at the same raised level.
            if (visitor.CurrentLevel < visitor.MaxLevel && Containers.Count > 0)
            {
                Containers.AcceptVisitor(visitor);
            }

            if (visitor.CurrentLevel < visitor.MaxLevel && Sdgs.Count > 0)
            {
                Sdgs.AcceptVisitor(visitor);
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
            // The field is checked so that an owner that was never set writes no element.
            if (_owner != null)
            {
                xmlWriter.WriteStartElement("Owner", XmlFormatHelpers.NamespaceUrl); 
                xmlWriter.WriteString(Owner);
                xmlWriter.WriteEndElement();
            }

           
            if (Containers.Count > 0)
            {
                IEnumerator enumerator = Containers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Container container = (Container)enumerator.Current;
                    xmlWriter.WriteStartElement("Container", XmlFormatHelpers.NamespaceUrl); 
                    container.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }

           
            if (AssociatedContainerSets.Count > 0)
            {
                IEnumerator enumerator = AssociatedContainerSets.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    String item = (String)enumerator.Current;
                    xmlWriter.WriteStartElement("AssociatedContainerSet", XmlFormatHelpers.NamespaceUrl); 
                    xmlWriter.WriteString(item);
                    xmlWriter.WriteEndElement();
                }
            }

           
            if (Sdgs.Count > 0)
            {
                IEnumerator enumerator = Sdgs.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Sdg sdg = (Sdg)enumerator.Current;
                    xmlWriter.WriteStartElement("SDG", XmlFormatHelpers.NamespaceUrl); 
                    sdg.WriteAsXml(xmlWriter);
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
            // A set read from an empty element keeps its defaults.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            
            // Children must appear in the order Owner, Container, AssociatedContainerSet, SDG,
            // matching WriteAsXml; anything out of order reaches the end check.
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Owner")
            {
                if (!xmlReader.IsEmptyElement)
                {
                    xmlReader.Read();
                    if (xmlReader.NodeType != XmlNodeType.Text && xmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
                    }

                    // The owner goes through the property setter, so an invalid owner in the file
                    // throws ContainerSetArgumentOutOfRangeException during reading.
                    Owner = xmlReader.ReadContentAsString();
                }
                
                xmlReader.Read();
            }

           
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "Container")
            {
                Container newContainer = new Container(this);
                Containers.Add(newContainer);
                newContainer.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

           
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "AssociatedContainerSet")
            {
                // Moves onto the text of the entry; an empty AssociatedContainerSet element is not
                // handled as such here.
                xmlReader.Read();
                String newEntry = xmlReader.ReadContentAsString(); 
                AssociatedContainerSets.Add(newEntry);
                // Steps past the end tag to the next sibling.
                xmlReader.Read();
            }

           
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SDG")
            {
                Sdg newSdg = new Sdg(this);
                Sdgs.Add(newSdg);
                newSdg.ReadFromXml(xmlReader);
                xmlReader.Read();
            }

            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
