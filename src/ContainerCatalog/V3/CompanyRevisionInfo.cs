/*
 * Holds up to five single children: a company data reference, three revision labels and a state.
 * It reads them from XML and writes them back. ReadFromXml accepts the children only in the fixed
 * order COMPANY-DATA-REF, REVISION-LABEL, REVISION-LABEL-P1, REVISION-LABEL-P2, STATE, each at
 * most once. WriteAsXml writes them in that same order, so its output parses again. Every setter
 * points a non-null child's ParentElement back here. AcceptVisitor visits this object first and
 * then each non-null child, within the visitor's depth limit.
 */
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
	public class CompanyRevisionInfo: torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObject, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase, System.IComparable, torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IXmlFormat
	{
		private CompanyDataRef _companyDataRef;
		private RevisionLabel _revisionLabel;
		private RevisionLabelP1 _revisionLabelP1;
		private RevisionLabelP2 _revisionLabelP2;
		private State _state;
	
		public CompanyRevisionInfo()
		{
		}
		
		public CompanyRevisionInfo(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.ICatalogObjectBase parent) : 
				base(parent)
		{
		}
		
		/// <summary>
		/// All five child properties follow this pattern. Setting null only clears the field. A
		/// non-null value is re-parented to this object. A value that gets replaced keeps its old
		/// ParentElement.
		/// </summary>
		public torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.CompanyDataRef CompanyDataRef
		{
			get
			{
				return this._companyDataRef;
			}
			set
			{
				this._companyDataRef = value;
				if ((value != null))
				{
					value.ParentElement = this;
				}
			}
		}
		
		public torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabel RevisionLabel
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
		
		public torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabelP1 RevisionLabelP1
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
		
		public torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.RevisionLabelP2 RevisionLabelP2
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
		
		public torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.State State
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
		
		/// <summary>
		/// Replaces any existing label with a new one. Assigning through the property is what sets
		/// the new label's ParentElement.
		/// </summary>
		public RevisionLabel AddNewRevisionLabel()
		{
			this.RevisionLabel = new RevisionLabel();
			return this.RevisionLabel;
		}
		
		public RevisionLabelP1 AddNewRevisionLabelP1()
		{
			this.RevisionLabelP1 = new RevisionLabelP1();
			return this.RevisionLabelP1;
		}
		
		public RevisionLabelP2 AddNewRevisionLabelP2()
		{
			this.RevisionLabelP2 = new RevisionLabelP2();
			return this.RevisionLabelP2;
		}
		
		public State AddNewState()
		{
			this.State = new State();
			return this.State;
		}
		
		public override void AcceptVisitor(torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.IVisitor visitor)
		{
			visitor.Visit<CompanyRevisionInfo>(this);
			visitor.CurrentLevel = (visitor.CurrentLevel + 1);
			// The level is raised once before all children and lowered only after the last one, so
			// every child is checked against the same depth.
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.CompanyDataRef != null)))
			{
				this.CompanyDataRef.AcceptVisitor(visitor);
			}
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.RevisionLabel != null)))
			{
				this.RevisionLabel.AcceptVisitor(visitor);
			}
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.RevisionLabelP1 != null)))
			{
				this.RevisionLabelP1.AcceptVisitor(visitor);
			}
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.RevisionLabelP2 != null)))
			{
				this.RevisionLabelP2.AcceptVisitor(visitor);
			}
			if (((visitor.CurrentLevel < visitor.MaxLevel) 
						&& (this.State != null)))
			{
				this.State.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel = (visitor.CurrentLevel - 1);
		}
		
		public override void WriteAsXml(XmlWriter xmlWriter)
		{
			base.WriteAsXml(xmlWriter);
			// Unlike the other children, COMPANY-DATA-REF has no null check, so CompanyDataRef
			// must be set before this method is called.
			xmlWriter.WriteStartElement("COMPANY-DATA-REF", XmlFormatHelpers.NamespaceUrl);
			this.CompanyDataRef.WriteAsXml(xmlWriter);
			xmlWriter.WriteEndElement();
			if ((this.RevisionLabel != null))
			{
				xmlWriter.WriteStartElement("REVISION-LABEL", XmlFormatHelpers.NamespaceUrl);
				this.RevisionLabel.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if ((this.RevisionLabelP1 != null))
			{
				xmlWriter.WriteStartElement("REVISION-LABEL-P1", XmlFormatHelpers.NamespaceUrl);
				this.RevisionLabelP1.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if ((this.RevisionLabelP2 != null))
			{
				xmlWriter.WriteStartElement("REVISION-LABEL-P2", XmlFormatHelpers.NamespaceUrl);
				this.RevisionLabelP2.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if ((this.State != null))
			{
				xmlWriter.WriteStartElement("STATE", XmlFormatHelpers.NamespaceUrl);
				this.State.WriteAsXml(xmlWriter);
				xmlWriter.WriteEndElement();
			}
		}
		
		public override void ReadFromXml(XmlReader xmlReader)
		{
			// Attributes other than S, SI, SYSCOND, T, TI and VIEW are passed over without error.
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
			// Returns the cursor from the last attribute to the element, so that IsEmptyElement
			// and Read act on the element itself.
			xmlReader.MoveToElement();
			// A self-closing element has no end tag. The method returns with the reader still on
			// it and with existing children unchanged.
			if (xmlReader.IsEmptyElement)
			{
				return;
			}
			xmlReader.Read();
			// Each test looks at the node the previous Read landed on, so the children must come
			// in this order. Example: if STATE is followed by REVISION-LABEL, the first four tests
			// fail and STATE is read. The reader then sits on REVISION-LABEL, which leads to the
			// error call below.
			if (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "COMPANY-DATA-REF")))
			{
				// Created with the parameterless constructor. Assigning it through the property
				// sets ParentElement before the child parses itself.
				this.CompanyDataRef = new CompanyDataRef();
				this.CompanyDataRef.ReadFromXml(xmlReader);
				// Steps off the child's end tag, or off the child if it was self-closing, onto the
				// next sibling or this element's end tag.
				xmlReader.Read();
			}
			if (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "REVISION-LABEL")))
			{
				this.RevisionLabel = new RevisionLabel();
				this.RevisionLabel.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "REVISION-LABEL-P1")))
			{
				this.RevisionLabelP1 = new RevisionLabelP1();
				this.RevisionLabelP1.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "REVISION-LABEL-P2")))
			{
				this.RevisionLabelP2 = new RevisionLabelP2();
				this.RevisionLabelP2.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if (((xmlReader.NodeType == XmlNodeType.Element) 
						&& (xmlReader.LocalName == "STATE")))
			{
				this.State = new State();
				this.State.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// The reader must rest on this element's end tag, which the caller consumes. A
			// duplicate, misplaced or unknown child, or any other node, goes to
			// HandleXmlFormatError.
			if ((xmlReader.NodeType != XmlNodeType.EndElement))
			{
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}
	}
}
