using System.Xml;
using System.Collections;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This class is is used to hold objects of the type Sdgs.
    /// 
    /// For detailed information about this catalog entry, refer to '19_part1.pdf' in the package catalog description.
    /// </summary>
    public class Sdgs : CatalogObject
    {
        #region FieldVariables
        /// <summary>
        /// Field variable for the value of the SdgCollection property.
        /// </summary>
        /// <seealso cref="SdgCollection"/>
        private ISdgCollection _sdgCollection;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="Sdgs"/> class.
        /// </summary>
        public Sdgs()
                : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Sdgs"/> class.
        /// </summary>
        /// <param name="parent">The parent of the object.</param>
        public Sdgs(ICatalogObjectBase parent)
                : base(parent) { }

        /// <summary>
        /// Gets the value of the SdgCollection property.
        /// </summary>
        public ISdgCollection SdgCollection
        {
            get
            {
                if (_sdgCollection == null)
                {
                    // Created on first access, so SdgCollection is never null.
                    _sdgCollection = new SdgCollection(this);
                }
                return _sdgCollection;
            }
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            visitor.Visit(this);
            visitor.CurrentLevel++;
            if (visitor.CurrentLevel < visitor.MaxLevel)
            {
                // An empty collection is not passed to the visitor.
                if (SdgCollection.Count > 0)
                {
                    SdgCollection.AcceptVisitor(visitor);
                }
            }
            visitor.CurrentLevel--;
        }

        /// <summary>
        /// Write the data of this object as Xml to the specified writer.
        /// </summary>
        /// <param name="xmlWriter">Xml writer to be used.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            if (SdgCollection.Count > 0)
            {
                IEnumerator enumerator = SdgCollection.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The cast holds because SdgCollection holds only Sdg items.
                    Sdg sdg = (Sdg)enumerator.Current;
                    xmlWriter.WriteStartElement("SDG", XmlFormatHelpers.NamespaceUrl);
                    sdg.WriteAsXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Configures the object based on an Xml input.
        /// </summary>
        /// <param name="xmlReader">The Xml reader to be used.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "S")
                {
                    S = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SI")
                {
                    Si = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SYSCOND")
                {
                    Syscond = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "T")
                {
                    T = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "TI")
                {
                    Ti = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VIEW")
                {
                    View = xmlReader.ReadContentAsString();
                }
            }
            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }
            xmlReader.Read();

            // Only SDG children are accepted; the first other node ends the loop and must be the
            // end tag.
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "SDG")
            {
                // The Sdg is built with this Sdgs as parent, then Add re-parents it to the
                // collection.
                Sdg sdg = new Sdg(this);
                SdgCollection.Add(sdg);
                sdg.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
