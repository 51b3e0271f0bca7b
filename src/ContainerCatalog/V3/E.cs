namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	/// <summary>
	/// Holds a run of text with an optional COLOR, FONT and TYPE, on top of the shared S, SI,
	/// SYSCOND, T, TI and VIEW attributes. The Font and Type setters accept only values from fixed
	/// lists unless DomainClassHelpers.DisableFacetChecking is true. ReadFromXml assigns attributes
	/// through those setters, so the check also applies while reading XML. WriteAsXml writes the
	/// three attributes only when they are set, then the text, inside the tag that the caller opens
	/// and closes.
	/// </summary>
	public class E : global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, global::System.IComparable, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		
		private string _color;

		/// <summary>
		/// These are the FONT values the Font setter accepts while facet checking is on.
		/// </summary>
		private static readonly global::System.Collections.Generic.IList<string> _fontEnumValues = new string[] {
			"DEFAULT"
			,"MONO"
		};

		private string _font;

		/// <summary>
		/// These are the TYPE values the Type setter accepts while facet checking is on.
		/// </summary>
		private static readonly global::System.Collections.Generic.IList<string> _typeEnumValues = new string[] {
			"BOLD"
			,"ITALIC"
			,"PLAIN"
			,"BOLDITALIC"
		};

		private string _type;

		private string _value;
		
		public E()
		{
		}
		
		public E(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		
		public string Color
		{
			get
			{
				return this._color;
			}
			set
			{
				this._color = value;
			}
		}
		
		public string Font
		{
			get
			{
				return this._font;
			}
			set
			{
				// Matching uses ordinary string equality, so it is case-sensitive: "MONO" passes
				// and "mono" throws. Null is not in the list either, so assigning null also throws
				// unless checking is disabled.
				if (global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.DomainClassHelpers.DisableFacetChecking == false && _fontEnumValues.Contains(value) == false)
				{
					throw new torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException("The value for property E.Font is invalid or out of range. Valid values are: {\"DEFAULT\", \"MONO\"}.");
				}
				this._font = value;
			}
		}
		
		public string Type
		{
			get
			{
				return this._type;
			}
			set
			{
				// As with Font, "BOLDITALIC" passes but "Bold" or null throws
				// CatalogArgumentOutOfRangeException while checking is on.
				if (global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.DomainClassHelpers.DisableFacetChecking == false && _typeEnumValues.Contains(value) == false)
				{
					throw new torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogArgumentOutOfRangeException("The value for property E.Type is invalid or out of range. Valid values are: {\"BOLD\", \"ITALIC\", \"PLAIN\", \"BOLDITALIC\"}.");
				}
				this._type = value;
			}
		}
		
		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		
		public override void WriteAsXml(global::System.Xml.XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			// Each attribute is written only when its property is non-null. All three come before
			// the text, because an XmlWriter cannot add attributes once content has been written.
			if (this.Color != null)
			{
				xmlWriter.WriteStartAttribute("COLOR");
				xmlWriter.WriteString(this.Color);
				xmlWriter.WriteEndAttribute();
			}
			if (this.Font != null)
			{
				xmlWriter.WriteStartAttribute("FONT");
				xmlWriter.WriteString(this.Font);
				xmlWriter.WriteEndAttribute();
			}
			if (this.Type != null)
			{
				xmlWriter.WriteStartAttribute("TYPE");
				xmlWriter.WriteString(this.Type);
				xmlWriter.WriteEndAttribute();
			}
			xmlWriter.WriteString(this.Value);
		}
		
		public override void ReadFromXml(global::System.Xml.XmlReader xmlReader)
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
				else if (xmlReader.LocalName == "COLOR")
				{
					// COLOR is stored exactly as read, with no check on its value.
					this.Color = xmlReader.ReadContentAsString();
				}
				else if (xmlReader.LocalName == "FONT")
				{
					// This goes through the Font setter. An attribute such as FONT="SERIF"
					// therefore throws in the middle of parsing unless facet checking is disabled.
					this.Font = xmlReader.ReadContentAsString();
				}
				else if (xmlReader.LocalName == "TYPE")
				{
					this.Type = xmlReader.ReadContentAsString();
				}
			}
			xmlReader.MoveToElement();
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			// Text is read the same way as in Domain. An open tag followed directly by its close
			// tag leaves Value unchanged, and any text is joined until the next non-text node.
			if ((xmlReader.NodeType == global::System.Xml.XmlNodeType.Text && xmlReader.IsEmptyElement == false))
			{
				this.Value = xmlReader.ReadContentAsString();
			}
			if (xmlReader.NodeType != global::System.Xml.XmlNodeType.EndElement)
			{
				torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
