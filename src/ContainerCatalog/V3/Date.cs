/*
 * Holds a list of L10 children and maps them to and from consecutive L-10 elements. ReadFromXml
 * copies the shared attributes into base properties and then appends one L10 per element, in
 * document order. WriteAsXml writes them back in collection order. AcceptVisitor descends into the
 * list only while the visitor's depth allows.
 */
using System;
using System.Collections;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class Date: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		/// <summary>
		/// Created by the L10s getter on first access, so the Count checks below already create an
		/// empty collection.
		/// </summary>
		private IL10Collection _l10s;
		
		public Date()
		{
		}
		
		public Date(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		public IL10Collection L10s
		{
			get
			{
				if ((this._l10s == null))
				{
					this._l10s = new L10Collection(this);
				}
				return this._l10s;
			}
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit<Date>(this);
			visitor.CurrentLevel = (visitor.CurrentLevel + 1);
			// Children are reached only when the raised level is still below MaxLevel. The
			// decrement afterwards restores the caller's level.
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (L10s.Count > 0)))
			{
				L10s.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel = (visitor.CurrentLevel - 1);
		}
		
		public override void WriteAsXml(XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			if ((L10s.Count > 0))
			{
				System.Collections.IEnumerator enumerator = L10s.GetEnumerator();
				while (enumerator.MoveNext())
				{
					L10 temp = ((L10)(enumerator.Current));
					xmlWriter.WriteStartElement("L-10", XmlFormatHelpers.NamespaceUrl);
					temp.WriteAsXml(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}
		
		public override void ReadFromXml(XmlReader xmlReader)
		{
			while (xmlReader.MoveToNextAttribute())
			{
				if ((xmlReader.LocalName == "S"))
				{
					this.S = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "SI"))
				{
					Si = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "SYSCOND"))
				{
					this.Syscond = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "T"))
				{
					this.T = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "TI"))
				{
					this.Ti = xmlReader.ReadContentAsString();
				}
				else if ((xmlReader.LocalName == "VIEW"))
				{
					this.View = xmlReader.ReadContentAsString();
				}
			}
			xmlReader.MoveToElement();
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			// Each L10 is built with this object as parent and added before it parses itself. The
			// Read after the parse steps off that item's end tag to the next sibling.
			while (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "L-10")))
			{
				L10 l10 = new L10(this);
				L10s.Add(l10);
				l10.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// The loop has to stop on this element's end tag, which the caller consumes. Any other
			// node ends up in HandleXmlFormatError.
			if ((xmlReader.NodeType != XmlNodeType.EndElement))
			{
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
