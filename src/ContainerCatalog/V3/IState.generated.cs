using System.Xml;
using System.Collections;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <summary>
    /// This class is is used to hold objects of the type State.
    /// 
    /// </summary>
    public class State : CatalogObject
    {
        #region FieldVariables
        /// <summary>
        /// Field variable for the value of the L10s property.
        /// </summary>
        /// <seealso cref="L10s"/>
        private IL10Collection _l10s;
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="State"/> class.
        /// </summary>
        public State()
                : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="State"/> class.
        /// </summary>
        /// <param name="parent">The parent of the object.</param>
        public State(ICatalogObjectBase parent)
                : base(parent) { }

        /// <summary>
        /// Gets the value of the L10s property.
        /// </summary>
        public IL10Collection L10s
        {
            get
            {
                if (_l10s == null)
                {
                    // Created on first access, so L10s is never null.
                    _l10s = new L10Collection(this);
                }
                return _l10s;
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
                // An empty list is not passed to the visitor.
                if (L10s.Count > 0)
                {
                    L10s.AcceptVisitor(visitor);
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
            if (L10s.Count > 0)
            {
                IEnumerator enumerator = L10s.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The cast relies on L10s holding only L10 items; any other item would throw
                    // here.
                    L10 l = (L10)enumerator.Current;
                    xmlWriter.WriteStartElement("L-10", XmlFormatHelpers.NamespaceUrl);
                    l.WriteAsXml(xmlWriter);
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

            // Only L-10 children are accepted, in document order; the first other node must be the
            // end tag.
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "L-10")
            {
                // The L10 is added before its content is read, so it already has its place in the
                // list.
                L10 l = new L10(this);
                L10s.Add(l);
                l.ReadFromXml(xmlReader);
                xmlReader.Read();
            }
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
