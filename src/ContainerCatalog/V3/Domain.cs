namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	/// <summary>
	/// Holds a single text value together with the shared S, SI, SYSCOND, T, TI and VIEW
	/// attributes. WriteAsXml writes the value as text inside a tag that the caller opens and
	/// closes. ReadFromXml reads the attributes, then takes one run of text and expects the end tag
	/// straight after it.
	/// </summary>
	public class Domain : global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, global::System.IComparable, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		
		private string _value;
		
		public Domain()
		{
		}
		
		public Domain(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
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
			// Text is written after whatever base.WriteAsXml produced, because an XmlWriter does
			// not accept attributes once content has started.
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
			}
			xmlReader.MoveToElement();
			// For a self-closing element, Value keeps its current value, which is null on a new
			// object.
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			// For an open tag followed directly by its close tag, the reader lands on the
			// EndElement and Value is left unchanged. Otherwise ReadContentAsString joins the text
			// and moves to the next non-text node, which must be the end tag.
			if ((xmlReader.NodeType == global::System.Xml.XmlNodeType.Text && xmlReader.IsEmptyElement == false))
			{
				this.Value = xmlReader.ReadContentAsString();
			}
			// A child element inside the value, for example, leaves the reader on an element
			// rather than on the end tag, and this is reported through HandleXmlFormatError.
			if (xmlReader.NodeType != global::System.Xml.XmlNodeType.EndElement)
			{
				torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
