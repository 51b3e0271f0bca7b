/*
 * Stores one string as the text content of its element. It writes the base output followed by that
 * text, and it reads the shared attributes S, SI, SYSCOND, T, TI and VIEW before the text.
 */
using System;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class Department: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		private string _value;
		
		public Department()
		{
		}
		
		public Department(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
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
		
		public override void WriteAsXml(XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			// The text is written after the base output. XmlWriter escapes any markup characters
			// in Value.
			xmlWriter.WriteString(Value);
		}
		
		public override void ReadFromXml(XmlReader xmlReader)
		{
			while (xmlReader.MoveToNextAttribute())
			{
				if ((xmlReader.LocalName == "S"))
				{
					S = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "SI"))
				{
					Si = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "SYSCOND"))
				{
					Syscond = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "T"))
				{
					T = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "TI"))
				{
					Ti = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "VIEW"))
				{
					View = xmlReader.ReadContentAsString();
				}
			}
			xmlReader.MoveToElement();
			// Self-closing input ends the read here. The reader stays on the element and Value is
			// not touched.
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			// Only a text node directly after the start tag is taken as Value. An end tag found
			// right away leaves Value as it was.
			if (((xmlReader.NodeType == XmlNodeType.Text) 
						&& !xmlReader.IsEmptyElement))
			{
				// Reads all adjacent text and leaves the reader on the following node, which must
				// be this element's end tag.
				Value = xmlReader.ReadContentAsString();
			}
			// The end tag is not consumed here, because the caller's Read moves past it. Any other
			// node, such as a child element, goes to HandleXmlFormatError.
			if ((xmlReader.NodeType != XmlNodeType.EndElement))
			{
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
