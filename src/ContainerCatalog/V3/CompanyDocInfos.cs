/*
 * Keeps a list of CompanyDocInfo children and moves it between the object tree and XML.
 * ReadFromXml copies the shared attributes into base properties and then parses consecutive
 * COMPANY-DOC-INFO elements into the collection. WriteAsXml emits one COMPANY-DOC-INFO element per
 * item, in collection order, so the output reads back the same way. AcceptVisitor hands the
 * visitor down to the collection while the depth limit allows.
 */
using System;
using System.Collections;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class CompanyDocInfos: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		/// <summary>
		/// Built on first read of CompanyDocInfoCollection, so even a Count check in WriteAsXml or
		/// AcceptVisitor creates an empty collection.
		/// </summary>
		private ICompanyDocInfoCollection _companyDocInfoCollection;
		
		public CompanyDocInfos()
		{
		}
		
		public CompanyDocInfos(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}

		public ICompanyDocInfoCollection CompanyDocInfoCollection
		{
			get
			{
				if ((this._companyDocInfoCollection == null))
				{
					this._companyDocInfoCollection = new CompanyDocInfoCollection(this);
				}
				return this._companyDocInfoCollection;
			}
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit<CompanyDocInfos>(this);
			visitor.CurrentLevel = (visitor.CurrentLevel + 1);
			// Depth guard: with MaxLevel 2 and this object visited at level 1, the level becomes
			// 2, 2 < 2 fails, and the items are skipped. The decrement afterwards restores the
			// level for the caller.
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.CompanyDocInfoCollection.Count > 0)))
			{
				this.CompanyDocInfoCollection.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel = (visitor.CurrentLevel - 1);
		}
		
		public override void WriteAsXml(XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			if ((this.CompanyDocInfoCollection.Count > 0))
			{
				System.Collections.IEnumerator enumerator = this.CompanyDocInfoCollection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					CompanyDocInfo temp = ((CompanyDocInfo)(enumerator.Current));
					xmlWriter.WriteStartElement("COMPANY-DOC-INFO", XmlFormatHelpers.NamespaceUrl);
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
			// Moves to the first child node. Each item's ReadFromXml leaves the reader on that
			// item's end tag, or on the item itself if it was self-closing, and the Read after it
			// steps to the next sibling.
			xmlReader.Read();
			while (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "COMPANY-DOC-INFO")))
			{
				CompanyDocInfo companyDocInfo = new CompanyDocInfo(this);
				this.CompanyDocInfoCollection.Add(companyDocInfo);
				companyDocInfo.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// The loop must stop on this element's own end tag, which is left for the caller to
			// step past. Any other node, such as an element with a different name, goes to
			// HandleXmlFormatError.
			if ((xmlReader.NodeType != XmlNodeType.EndElement))
			{
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
