/*
 * Holds one document revision as nine optional child elements, from REVISION-LABEL through
 * MODIFICATIONS, each kept in its own field and null when absent. Every property setter links a
 * non-null child back to this revision, and each AddNew method builds an empty child through that
 * setter. WriteAsXml, ReadFromXml and AcceptVisitor all go through the children in the same fixed
 * order. Reading therefore only accepts each element once and in that order, and what WriteAsXml
 * produces can be read back. As elsewhere in the catalog, the parent writes this revision's own
 * tag and the reader is left on its end tag.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class DocRevision : global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, global::System.IComparable, global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		/// <summary>
		/// Each field holds at most one child. Null means that element is not written and not
		/// visited.
		/// </summary>
		private RevisionLabel _revisionLabel;
		private RevisionLabelP1 _revisionLabelP1;
		private RevisionLabelP2 _revisionLabelP2;
		private State _state;
		private IssuedBy _issuedBy;
		private TeamMemberRef _teamMemberRef;
		private Date _date;
		private CompanyRevisionInfos _companyRevisionInfos;
		private Modifications _modifications;
		
		public DocRevision()
		{
		}
		
		public DocRevision(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		
		
		/// <summary>
		/// Assigning a non-null child makes this revision its ParentElement, and every setter in
		/// this class follows the same rule. Assigning null clears the field but does not touch the
		/// former child's parent link.
		/// </summary>
		public RevisionLabel RevisionLabel
		{
			get
			{
				return this._revisionLabel;
			}
			set
			{
				this._revisionLabel = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public RevisionLabelP1 RevisionLabelP1
		{
			get
			{
				return this._revisionLabelP1;
			}
			set
			{
				this._revisionLabelP1 = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public RevisionLabelP2 RevisionLabelP2
		{
			get
			{
				return this._revisionLabelP2;
			}
			set
			{
				this._revisionLabelP2 = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public State State
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public IssuedBy IssuedBy
		{
			get
			{
				return this._issuedBy;
			}
			set
			{
				this._issuedBy = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public TeamMemberRef TeamMemberRef
		{
			get
			{
				return this._teamMemberRef;
			}
			set
			{
				this._teamMemberRef = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public Date Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public CompanyRevisionInfos CompanyRevisionInfos
		{
			get
			{
				return this._companyRevisionInfos;
			}
			set
			{
				this._companyRevisionInfos = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public Modifications Modifications
		{
			get
			{
				return this._modifications;
			}
			set
			{
				this._modifications = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		/// <summary>
		/// This replaces any existing label with a new empty one, linked to this revision through
		/// the setter, and returns it to be filled in. Every AddNew method below works the same way
		/// for its own child.
		/// </summary>
		public RevisionLabel AddNewRevisionLabel()
		{
			this.RevisionLabel = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabel();
			return this.RevisionLabel;
		}
		
		public RevisionLabelP1 AddNewRevisionLabelP1()
		{
			this.RevisionLabelP1 = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabelP1();
			return this.RevisionLabelP1;
		}
		
		public RevisionLabelP2 AddNewRevisionLabelP2()
		{
			this.RevisionLabelP2 = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabelP2();
			return this.RevisionLabelP2;
		}
		
		public State AddNewState()
		{
			this.State = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.State();
			return this.State;
		}
		
		public IssuedBy AddNewIssuedBy()
		{
			this.IssuedBy = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.IssuedBy();
			return this.IssuedBy;
		}
		
		public TeamMemberRef AddNewTeamMemberRef()
		{
			this.TeamMemberRef = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.TeamMemberRef();
			return this.TeamMemberRef;
		}
		
		public Date AddNewDate()
		{
			this.Date = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.Date();
			return this.Date;
		}
		
		public CompanyRevisionInfos AddNewCompanyRevisionInfos()
		{
			this.CompanyRevisionInfos = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.CompanyRevisionInfos();
			return this.CompanyRevisionInfos;
		}
		
		public Modifications AddNewModifications()
		{
			this.Modifications = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.Modifications();
			return this.Modifications;
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit(this);
			// All nine depth tests read the raised level. With CurrentLevel 1 and MaxLevel 2 on
			// entry, the level becomes 2 and the first test fails. Nothing runs before the next
			// test, so all nine fail and no child is visited.
			visitor.CurrentLevel++;			
			// Children are visited in the order they are written to XML, and a null child is
			// skipped.
			if (visitor.CurrentLevel < visitor.MaxLevel && this.RevisionLabel != null)
			{
				this.RevisionLabel.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.RevisionLabelP1 != null)
			{
				this.RevisionLabelP1.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.RevisionLabelP2 != null)
			{
				this.RevisionLabelP2.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.State != null)
			{
				this.State.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.IssuedBy != null)
			{
				this.IssuedBy.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.TeamMemberRef != null)
			{
				this.TeamMemberRef.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.Date != null)
			{
				this.Date.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.CompanyRevisionInfos != null)
			{
				this.CompanyRevisionInfos.AcceptVisitor(visitor);
			}
			if (visitor.CurrentLevel < visitor.MaxLevel && this.Modifications != null)
			{
				this.Modifications.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel--;
		}
		
		public override void WriteAsXml(global::System.Xml.XmlWriter xmlWriter)
		{
			// The base output comes first, then the child elements in the order ReadFromXml
			// expects. Each child is given its tag here and writes only its contents inside it.
			base.WriteAsXml(xmlWriter);
			if (this.RevisionLabel != null)
			{
				xmlWriter.WriteStartElement("REVISION-LABEL", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.RevisionLabel.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.RevisionLabelP1 != null)
			{
				xmlWriter.WriteStartElement("REVISION-LABEL-P1", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.RevisionLabelP1.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.RevisionLabelP2 != null)
			{
				xmlWriter.WriteStartElement("REVISION-LABEL-P2", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.RevisionLabelP2.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.State != null)
			{
				xmlWriter.WriteStartElement("STATE", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.State.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.IssuedBy != null)
			{
				xmlWriter.WriteStartElement("ISSUED-BY", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.IssuedBy.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.TeamMemberRef != null)
			{
				xmlWriter.WriteStartElement("TEAM-MEMBER-REF", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.TeamMemberRef.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.Date != null)
			{
				xmlWriter.WriteStartElement("DATE", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.Date.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.CompanyRevisionInfos != null)
			{
				xmlWriter.WriteStartElement("COMPANY-REVISION-INFOS", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.CompanyRevisionInfos.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.Modifications != null)
			{
				xmlWriter.WriteStartElement("MODIFICATIONS", global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.NamespaceUrl);
				this.Modifications.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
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
			// This moves into the content. The reader now sits on the first child element, or on
			// the end tag when there are no children.
			xmlReader.Read();
			// These are sequential tests, not a loop, so each child may appear at most once and
			// only in this order. For example, DATE followed by STATE reads DATE and then stops on
			// STATE, because STATE's test has already passed. The final check then reports a
			// format error.
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "REVISION-LABEL"))
			{
				// The child is built without a parent argument, and the setter sets ParentElement
				// before the child reads its contents.
				this.RevisionLabel = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabel();
				this.RevisionLabel.ReadFromXml(xmlReader);
				// The ReadFromXml methods in these files leave the reader on their element's end
				// tag, or on a self-closing tag. This Read moves on to the next sibling before the
				// next test.
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "REVISION-LABEL-P1"))
			{
				this.RevisionLabelP1 = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabelP1();
				this.RevisionLabelP1.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "REVISION-LABEL-P2"))
			{
				this.RevisionLabelP2 = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabelP2();
				this.RevisionLabelP2.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "STATE"))
			{
				this.State = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.State();
				this.State.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "ISSUED-BY"))
			{
				this.IssuedBy = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.IssuedBy();
				this.IssuedBy.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "TEAM-MEMBER-REF"))
			{
				this.TeamMemberRef = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.TeamMemberRef();
				this.TeamMemberRef.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "DATE"))
			{
				this.Date = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.Date();
				this.Date.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "COMPANY-REVISION-INFOS"))
			{
				this.CompanyRevisionInfos = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.CompanyRevisionInfos();
				this.CompanyRevisionInfos.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (xmlReader.NodeType == global::System.Xml.XmlNodeType.Element && (xmlReader.LocalName == "MODIFICATIONS"))
			{
				this.Modifications = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.Modifications();
				this.Modifications.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// Anything other than the closing tag here, such as an unknown, repeated or
			// out-of-order element, is passed to HandleXmlFormatError.
			if (xmlReader.NodeType != global::System.Xml.XmlNodeType.EndElement)
			{
				torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
