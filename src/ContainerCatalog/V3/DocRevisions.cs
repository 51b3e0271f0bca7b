namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	/// <summary>
	/// Wraps a list of DOC-REVISION elements together with the shared S, SI, SYSCOND, T, TI and
	/// VIEW attributes. The list is a DocRevisionCollection, created lazily with this object as its
	/// parent. WriteAsXml emits one DOC-REVISION element per item in list order, and ReadFromXml
	/// rebuilds the list in document order. Writing leaves this object's own tag to the caller, and
	/// reading leaves the reader on that tag's end. AcceptVisitor passes the visitor to the whole
	/// list when the depth limit allows.
	/// </summary>
	public class DocRevisions : global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, global::System.IComparable, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		private IDocRevisionCollection _docRevisionCollection;
		
		public DocRevisions()
		{
		}
		
		public DocRevisions(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		/// <summary>
		/// Built on first access, so reading Count on a fresh object gives 0 instead of failing.
		/// </summary>
		public IDocRevisionCollection DocRevisionCollection
		{
			get
			{
				if (this._docRevisionCollection == null)
				{
					this._docRevisionCollection = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.DocRevisionCollection(this);
				}
				return this._docRevisionCollection;
			}
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit(this);
			visitor.CurrentLevel++;			
			// An empty list is not visited at all, even when the depth limit would allow it.
			if (visitor.CurrentLevel < visitor.MaxLevel && this.DocRevisionCollection.Count > 0)
			{
				this.DocRevisionCollection.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel--;
		}
		
		public override void WriteAsXml(global::System.Xml.XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			if (this.DocRevisionCollection.Count > 0)
			{
				foreach (global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.DocRevision docRevision in this.DocRevisionCollection)
				{
					// Each revision gets its tag here, and DocRevision.WriteAsXml writes only its
					// contents inside that tag.
					xmlWriter.WriteStartElement("DOC-REVISION", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
					docRevision.WriteAsXml(xmlWriter);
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
			// Any number of DOC-REVISION siblings is accepted. For example, three in a row give
			// Count 3 in document order, and the first node with another name ends the loop.
			while (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "DOC-REVISION"))
			{
					global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.DocRevision docRevision = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.DocRevision(this);
					// The revision joins the list before its contents are read, so it stays in the
					// list even if its read hits a format error.
					this.DocRevisionCollection.Add(docRevision);
					docRevision.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// Only the closing tag may follow the revisions. Any other element or text is passed
			// to HandleXmlFormatError.
			if (xmlReader.NodeType != global::System.Xml.XmlNodeType.EndElement)
			{
				torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
