/*
 * Keeps a single string as the text content of its element and reads and writes it along with the
 * shared attributes S, SI, SYSCOND, T, TI and VIEW.
 */
using System;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class Date1: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		private string _value;
		
		public Date1()
		{
		}
		
		public Date1(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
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
			// XmlWriter escapes markup characters in the text, so Value can hold characters such
			// as an ampersand or angle brackets.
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
			// A self-closing element returns here, with the reader still on it and Value
			// unchanged.
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			// An element with start and end tags but no text goes straight to its end tag, so this
			// test fails and Value keeps its previous content.
			if (((xmlReader.NodeType == XmlNodeType.Text) 
						&& !xmlReader.IsEmptyElement))
			{
				// On a text node, ReadContentAsString joins the adjacent text and moves to the
				// next node that is not content, here the end tag checked below.
				Value = xmlReader.ReadContentAsString();
			}
			if ((xmlReader.NodeType != XmlNodeType.EndElement))
			{
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
