using System;
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    /// <product>HighLevelApi</product>
    /// <productVersion>1.0.0.0</productVersion>
    public class Tt : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject
    {
        /// <summary>
        /// Initializes a new instance of the Tt class.
        /// </summary>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public Tt()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the Tt class with the given parent object.
        /// </summary>
        /// <param name="parent">The parent object in the catalog tree.</param>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public Tt(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent)
            : base(parent)
        {
        }

        #region Properties

        private string _type;

        /// <summary>
        /// Type accepts only these names, compared by exact case-sensitive match.
        /// </summary>
        private static readonly IList<string> _typeEnumValues = new[]
            {
                "SGML-ATTRIBUTE", 
                "STATE", 
                "ORGANISATION", 
                "PRM", 
                "VARIABLE", 
                "TOOL", 
                "SGMLTAG", 
                "CODE", 
                "MATERIAL", 
                "PRODUCT", 
                "CONTROL-ELEMENT", 
                "OTHER"
            };

        /// <summary>
        /// Optional; written only when not null.
        /// </summary>
        private string _userDefinedType;

        private string _value;

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Unless facet checking is turned off, any value outside the list is rejected,
                // null included, so a Tt can only get a null Type while checking is off or before
                // Type is set.
                if (!DomainClassHelpers.DisableFacetChecking && !_typeEnumValues.Contains(value))
                {
                    // The message repeats the list above, so the two must change together.
                    throw new torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException("The value for property Tt.Type is invalid or out of range. Valid values are: {\"SGML-ATTRIBUTE\", \"STATE\", \"ORGANISATION\", \"PRM\", \"VARIABLE\", \"TOOL\", \"SGMLTAG\", \"CODE\", \"MATERIAL\", \"PRODUCT\", \"CONTROL-ELEMENT\", \"OTHER\"}.");
                }
                _type = value;
            }
        }

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public string UserDefinedType
        {
            get
            {
                return _userDefinedType;
            }
            set
            {
                _userDefinedType = value;
            }
        }

        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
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

        #endregion

        #region XML Serialization/Deserialization

        /// <summary>
        /// Writes the current catalog object to the XML writer.
        /// </summary>
        /// <param name="xmlWriter">The XML writer.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogXmlSerializationException">
        /// The current object is not valid. For example, a mandatory property is not set.
        /// </exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public override void WriteAsXml(System.Xml.XmlWriter xmlWriter)
        {
            base.WriteAsXml(xmlWriter);
            // TYPE is mandatory: a null Type is reported, unlike the optional
            // attributes, which are skipped when null.
            if (this.Type == null)
            {
                throw new torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogPropertyValueNotSetException("The mandatory property Tt.Type is not set.");
            }
            xmlWriter.WriteStartAttribute("TYPE");
            xmlWriter.WriteString(this.Type);
            xmlWriter.WriteEndAttribute();
            if (this.UserDefinedType != null)
            {
                xmlWriter.WriteStartAttribute("USER-DEFINED-TYPE");
                xmlWriter.WriteString(this.UserDefinedType);
                xmlWriter.WriteEndAttribute();
            }

            // The text is written last, after every attribute.
            xmlWriter.WriteString(this.Value);
        }


        /// <summary>
        /// Initializes the current empty catalog object from the given XML reader. An exception is thrown, if the 
        /// current object is not empty.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <exception cref="torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogXmlDeserializationException">
        /// The current object is not valid. For example, required XML attributes are missing.
        /// </exception>
        /// <product>HighLevelApi</product>
        /// <productVersion>1.0.0.0</productVersion>
        public override void ReadFromXml(System.Xml.XmlReader xmlReader)
        {
            while (xmlReader.MoveToNextAttribute())
            {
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
                else if (xmlReader.LocalName == "TYPE")
                {
                    // Values read from XML go through the same check as other assignments, so a
                    // name outside the list stops reading with an exception unless checking is
                    // off.
                    this.Type = xmlReader.ReadContentAsString();
                }
                else if (xmlReader.LocalName == "USER-DEFINED-TYPE")
                {
                    this.UserDefinedType = xmlReader.ReadContentAsString();
                }
            }

            xmlReader.MoveToElement();

            // A self-closing element leaves Value as it was.
            if (xmlReader.IsEmptyElement)
            {
                return;
            }

            xmlReader.Read();

            // An element with no text leaves Value unchanged.
            if (xmlReader.NodeType == System.Xml.XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                this.Value = xmlReader.ReadContentAsString();
            }

            // Only the end tag may follow the text; anything else is reported as a format error.
            if (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
        #endregion
    }
}
