/*
 * Keeps a list of CompanyRevisionInfo children and maps it to and from consecutive
 * COMPANY-REVISION-INFO elements. Reading fills the collection in document order, and writing
 * emits the items in collection order, so the two sides round-trip. The visitor reaches the
 * collection only while CurrentLevel stays below MaxLevel.
 */
using System;
using System.Collections;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class CompanyRevisionInfos: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		/// <summary>
		/// Created on the first read of CompanyRevisionInfoCollection, so it is never null once
		/// that getter has run, even for an object without items.
		/// </summary>
		private ICompanyRevisionInfoCollection _companyRevisionInfoCollection;
		
		public CompanyRevisionInfos()
		{
		}
		
		public CompanyRevisionInfos(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}

		public ICompanyRevisionInfoCollection CompanyRevisionInfoCollection
		{
			get
			{
				if ((this._companyRevisionInfoCollection == null))
				{
					this._companyRevisionInfoCollection = new CompanyRevisionInfoCollection(this);
				}
				return this._companyRevisionInfoCollection;
			}
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit<CompanyRevisionInfos>(this);
			visitor.CurrentLevel = (visitor.CurrentLevel + 1);
			// With MaxLevel 1 and this object visited at level 0, the level becomes 1 and 1 < 1
			// fails, so only this object is visited. The decrement afterwards puts the level back.
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.CompanyRevisionInfoCollection.Count > 0)))
			{
				this.CompanyRevisionInfoCollection.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel = (visitor.CurrentLevel - 1);
		}
		
		public override void WriteAsXml(XmlWriter xmlWriter)
		{
			// The base output goes first. Each item is wrapped in its own COMPANY-REVISION-INFO
			// element here, because the item's WriteAsXml writes only its content.
			base.WriteAsXml(xmlWriter);
			if ((this.CompanyRevisionInfoCollection.Count > 0))
			{
				System.Collections.IEnumerator enumerator = this.CompanyRevisionInfoCollection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					CompanyRevisionInfo temp = ((CompanyRevisionInfo)(enumerator.Current));
					xmlWriter.WriteStartElement("COMPANY-REVISION-INFO", XmlFormatHelpers.NamespaceUrl);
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
					this.Si = xmlReader.ReadContentAsString();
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
			// Moves off the start tag to the first child node. A self-closing element has already
			// returned above, with the reader left on it.
			xmlReader.Read();
			while (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "COMPANY-REVISION-INFO")))
			{
				// The item is added to the collection before it parses itself, so it is already in
				// the list while its own children are read.
				CompanyRevisionInfo companyRevisionInfo = new CompanyRevisionInfo(this);
				this.CompanyRevisionInfoCollection.Add(companyRevisionInfo);
				companyRevisionInfo.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// The reader must end on this element's end tag, which the caller steps past. An
			// element of another name, or any other node, goes to HandleXmlFormatError.
			if ((xmlReader.NodeType != XmlNodeType.EndElement))
			{
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
