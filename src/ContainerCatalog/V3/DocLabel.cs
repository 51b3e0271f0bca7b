/*
 * Holds a catalog node made of the shared S, SI, SYSCOND, T, TI and VIEW attributes and a list of
 * L-10 children, kept in document order. The parent opens and closes this node's tag around
 * WriteAsXml, which adds one L-10 element per child. ReadFromXml expects the reader on the start
 * tag and leaves it on the matching end tag. AcceptVisitor reports this node and then hands the
 * visitor to the children while the depth limit allows.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class DocLabel : global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, global::System.IComparable, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		private IL10Collection _l10s;
		
		public DocLabel()
		{
		}
		
		public DocLabel(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		/// <summary>
		/// The collection is created lazily with this label as its parent, so callers can add to it
		/// at once.
		/// </summary>
		public IL10Collection L10s
		{
			get
			{
				if (_l10s == null)
				{
					_l10s = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L10Collection(this);
				}
				return _l10s;
			}
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit(this);
			// Children are only walked while the raised level stays under MaxLevel. With MaxLevel
			// 3 and CurrentLevel 1 on entry, the level becomes 2 and the L-10 list is visited. The
			// decrement restores 1 for the caller.
			visitor.CurrentLevel++;			
			if (visitor.CurrentLevel < visitor.MaxLevel && L10s.Count > 0)
			{
				L10s.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel--;
		}
		
		public override void WriteAsXml(global::System.Xml.XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			// An empty list adds nothing, so the caller's tag holds only what base.WriteAsXml
			// wrote.
			if (L10s.Count > 0)
			{
				foreach (global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L10 l10 in L10s)
				{
					xmlWriter.WriteStartElement("L-10", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
					l10.WriteAsXml(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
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
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			// This reads any run of L-10 siblings. Each new item is added to the list and then
			// fills itself from the reader. The first node that is not an L-10 element ends the
			// loop.
			while (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "L-10"))
			{
					global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L10 l10 = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L10(this);
					L10s.Add(l10);
					l10.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// A stray element or leftover text here goes to HandleXmlFormatError instead of being
			// skipped.
			if (xmlReader.NodeType != global::System.Xml.XmlNodeType.EndElement)
			{
				torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
