namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;

    /// <summary>
    /// Element <c>ADDRESS</c> defines the address where a specified software module is to be installed or loaded and executed. The address is specified in the form of a 32-bit hexadecimal number (like C4000EA0). Alternatively, a file can be integrated by means of an ECU linker (for example, by using <c>Microtec</c>). <c>ADDRESS</c> has no sub-elements.
    /// </summary>
    /// <remarks>
    /// The ECU integrator has the responsibility to specify element <c>ADDRESS</c> for the given ECU memory architecture.
    ///
    /// Only initially, an ECU subset does not contain the addresses in complete fitness to the actual physical ECU. In this case, any address can be supplied, and the inserter has to first adapt the ECU subset.
    /// </remarks>
    public class Address : CatalogObject, ICatalogObject, ICatalogObjectBase, IComparable, IXmlFormat
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public Address()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent of the address.</param>
        public Address(ICatalogObjectBase parent)
            : base(parent)
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Null until set or read. A self-closing ADDRESS element leaves it null.
        /// </summary>
        private string _value;
        #endregion

        #region Properties

        /// <summary>
        /// The Value.
        /// </summary>
        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes this Address element as XML.
        /// </summary>
        /// <param name="xmlWriter">The XmlWriter instance.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);

            // The address is written as the element's text exactly as stored. The value is not
            // checked against the 32-bit hexadecimal form.
            xmlWriter.WriteString(this.Value);
        }

        /// <summary>
        /// Reads this Address element from the XmlReader.
        /// </summary>
        /// <param name="xmlReader">The XmlReader instance.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Get the attributes of the element.
            while (xmlReader.MoveToNextAttribute())
            {
                // Get the attributes from the CatalogObject base class.
                if (xmlReader.LocalName == "S")
                {
                    this.S = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SI")
                {
                    this.Si = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "SYSCOND")
                {
                    this.Syscond = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "T")
                {
                    this.T = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "TI")
                {
                    this.Ti = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "VIEW")
                {
                    this.View = xmlReader.ReadContentAsString();
                }
            }

            xmlReader.MoveToElement();

            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            // Skip to the next element.
            xmlReader.Read();

            // Get the text of the element
            if ((xmlReader.NodeType == XmlNodeType.Text) && (!xmlReader.IsEmptyElement))
            {
                this.Value = xmlReader.ReadContentAsString();
            }

            // An element containing child elements instead of text ends up here.
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
