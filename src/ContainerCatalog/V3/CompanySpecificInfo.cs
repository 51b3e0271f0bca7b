/*
 * Holds two optional children, RelatedDocs and Sdgs, and converts them to and from RELATED-DOCS
 * and SDGS elements. Both the reader and the writer use the order RELATED-DOCS then SDGS, and each
 * child appears at most once. Setting either property points its ParentElement here. AcceptVisitor
 * visits this object and then whichever children exist, within the depth limit.
 */
using System;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class CompanySpecificInfo: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		private RelatedDocs _relatedDocs;
		private Sdgs _sdgs;
		
		public CompanySpecificInfo()
		{
		}
		
		public CompanySpecificInfo(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		/// <summary>
		/// A null value just clears the child. A non-null value gets this object as its parent. A
		/// child that is replaced keeps its old ParentElement.
		/// </summary>
		public RelatedDocs RelatedDocs
		{
			get
			{
				return _relatedDocs;
			}
			set
			{
				_relatedDocs = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public Sdgs Sdgs
		{
			get
			{
				return _sdgs;
			}
			set
			{
				_sdgs = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		/// <summary>
		/// Discards any current RelatedDocs in favour of a fresh, empty one. The setter links it to
		/// this object.
		/// </summary>
		public RelatedDocs AddNewRelatedDocs()
		{
			this.RelatedDocs = new RelatedDocs();
			return this.RelatedDocs;
		}
		
		public Sdgs AddNewSdgs()
		{
			this.Sdgs = new Sdgs();
			return this.Sdgs;
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit<CompanySpecificInfo>(this);
			// Raised once for both children and lowered after the second, so the caller sees its
			// level unchanged.
			visitor.CurrentLevel = (visitor.CurrentLevel + 1);
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.RelatedDocs != null)))
			{
				this.RelatedDocs.AcceptVisitor(visitor);
			}
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.Sdgs != null)))
			{
				this.Sdgs.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel = (visitor.CurrentLevel - 1);
		}
		
		public override void WriteAsXml(XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			// Each child is optional. A null child writes no element at all, not an empty one.
			if ((this.RelatedDocs != null))
			{
				xmlWriter.WriteStartElement("RELATED-DOCS", XmlFormatHelpers.NamespaceUrl);
				RelatedDocs.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if ((this.Sdgs != null))
			{
				xmlWriter.WriteStartElement("SDGS", XmlFormatHelpers.NamespaceUrl);
				Sdgs.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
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
			xmlReader.Read();
			// The node after each Read is tested once, in fixed order. Example: if SDGS comes
			// before RELATED-DOCS, SDGS is read, and RELATED-DOCS is then left under the cursor
			// and triggers the error below.
			if (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "RELATED-DOCS")))
			{
				// Assigning through the property links the new child to this object before it
				// reads its own content.
				RelatedDocs = new RelatedDocs();
				RelatedDocs.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "SDGS")))
			{
				Sdgs = new Sdgs();
				Sdgs.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// The reader must stand on this element's end tag, which is left for the caller to
			// consume. Anything else, including a repeated child, goes to HandleXmlFormatError.
			if ((xmlReader.NodeType != XmlNodeType.EndElement))
			{
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
