/*
 * Holds one catalog node that carries the shared S, SI, SYSCOND, T, TI and VIEW attributes and an
 * ordered list of L-2 children, and moves that node to and from XML. WriteAsXml writes only this
 * node's contents. The parent has already opened the node's tag and closes it afterwards, so each
 * child here is wrapped in its own L-2 tag. ReadFromXml starts on this node's start tag and stops
 * on its end tag, so the caller's next Read steps past it. AcceptVisitor walks the same children
 * one level deeper, limited by the visitor's MaxLevel.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class Desc : global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, global::System.IComparable, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		private IL2Collection _l2s;
		
		public Desc()
		{
		}
		
		public Desc(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		
		/// <summary>
		/// The collection is built on first access, so Count and enumeration never meet a null
		/// reference.
		/// </summary>
		public IL2Collection L2s
		{
			get
			{
				if (_l2s == null)
				{
					_l2s = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L2Collection(this);
				}
				return _l2s;
			}
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit(this);
			// The level rises before the depth test and falls afterwards, so sibling nodes see the
			// same depth. With CurrentLevel 0 and MaxLevel 1 on entry, this node is visited but
			// its L-2 children are not.
			visitor.CurrentLevel++;			
			if (visitor.CurrentLevel < visitor.MaxLevel && L2s.Count > 0)
			{
				L2s.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel--;
		}
		
		public override void WriteAsXml(global::System.Xml.XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			if (L2s.Count > 0)
			{
				foreach (global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L2 l2 in L2s)
				{
					xmlWriter.WriteStartElement("L-2", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
					l2.WriteAsXml(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}
		
		public override void ReadFromXml(global::System.Xml.XmlReader xmlReader)
		{
			while (xmlReader.MoveToNextAttribute())
			{
				// Attributes with any other local name are passed over without effect.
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
			// This returns the reader from the last attribute to the element. IsEmptyElement then
			// describes the tag itself, and a self-closing tag has no end node to wait for.
			xmlReader.MoveToElement();
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			while (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "L-2"))
			{
					global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L2 l2 = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.L2(this);
					L2s.Add(l2);
					l2.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType != global::System.Xml.XmlNodeType.EndElement)
			{
				torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
