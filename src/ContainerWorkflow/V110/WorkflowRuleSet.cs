/*
 * Groups two lists of WorkflowRule, container rules and file rules, under a description and two
 * conditions. The conditions are parsed and evaluated the same way as in WorkflowRule. The XML
 * holds Description, Condition1 and Condition2, then any number of ContainerRule elements, then
 * any number of FileRule elements, each wrapping one rule's children. AcceptVisitor visits the set
 * and then both lists one level deeper, within the visitor's MaxLevel.
 */
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110 {

	public class WorkflowRuleSet : Foundation.ContainerWorkflowObject, IConditionalElement {
		#region Member variables

		private string _description;
		private string _condition1;
		private string _condition2;
		private IWorkflowRuleCollection _containerRules;
		private IWorkflowRuleCollection _fileRules;

		#endregion
		#region Constructors

		public WorkflowRuleSet(): base() {}

		public WorkflowRuleSet(Foundation.IContainerWorkflowObjectBase parent): base(parent) {}

		#endregion
		#region Properties

		public string Description {
			get { return _description; }
			set { _description = value; }
		}

		public string Condition1 {
			get { return _condition1; }
			set { _condition1 = value; }
		}

		public string Condition2 {
			get { return _condition2; }
			set { _condition2 = value; }
		}

		/// <summary>
		/// Created on first read with this set as parent, so the property never returns null, and
		/// even a Count check leaves an empty collection behind.
		/// </summary>
		public IWorkflowRuleCollection ContainerRules {
			get {
				if(_containerRules == null) {
					_containerRules = new WorkflowRuleCollection(this);
				}
				return _containerRules;
			}
		}

		public IWorkflowRuleCollection FileRules {
			get {
				if(_fileRules == null) {
					_fileRules = new WorkflowRuleCollection(this);
				}
				return _fileRules;
			}
		}

		#endregion
		#region Methods

		/// <summary>
		/// Visits this set at the current level, then the lists at level plus one if that is still
		/// below MaxLevel. With MaxLevel 1 and CurrentLevel 0, the level becomes 1, 1 &lt; 1 fails
		/// and no rule is visited; the decrement at the end restores 0 for the caller's next
		/// sibling.
		/// </summary>
		public override void AcceptVisitor(IVisitor visitor) {
			visitor.Visit(this);
			visitor.CurrentLevel += 1;

			if((visitor.CurrentLevel < visitor.MaxLevel) && (ContainerRules.Count > 0)) {
				ContainerRules.AcceptVisitor(visitor);
			}
			if((visitor.CurrentLevel < visitor.MaxLevel) && (FileRules.Count > 0)) {
				FileRules.AcceptVisitor(visitor);
			}
			visitor.CurrentLevel -= 1;
		}

		override public void WriteAsXml(XmlWriter xmlWriter) {
			if(_description != null) {
				xmlWriter.WriteStartElement("Description", XmlFormatHelpers.NamespaceUrl);
				xmlWriter.WriteString(this.Description);
				xmlWriter.WriteEndElement();
			}
			if(_condition1 != null) {
				xmlWriter.WriteStartElement("Condition1", XmlFormatHelpers.NamespaceUrl);
				xmlWriter.WriteString(this.Condition1);
				xmlWriter.WriteEndElement();
			}
			if(_condition2 != null) {
				xmlWriter.WriteStartElement("Condition2", XmlFormatHelpers.NamespaceUrl);
				xmlWriter.WriteString(this.Condition2);
				xmlWriter.WriteEndElement();
			}
			// Each rule gets its wrapper element here, because WorkflowRule.WriteAsXml writes only
			// the children inside it.
			if(this.ContainerRules.Count > 0) {
				foreach(WorkflowRule item in ContainerRules) {
					xmlWriter.WriteStartElement("ContainerRule", XmlFormatHelpers.NamespaceUrl);
					item.WriteAsXml(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			if(this.FileRules.Count > 0) {
				foreach(WorkflowRule item in FileRules) {
					xmlWriter.WriteStartElement("FileRule", XmlFormatHelpers.NamespaceUrl);
					item.WriteAsXml(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Expects the reader on the set's start element; as in WorkflowRule, optional children
		/// must come in the written order.
		/// </summary>
		override public void ReadFromXml(XmlReader xmlReader) {
			if(xmlReader.IsEmptyElement) {
				return;
			}
			xmlReader.Read();
			
			if((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "Description")) {
				if(!xmlReader.IsEmptyElement) {
					xmlReader.Read();				
					if((xmlReader.NodeType != System.Xml.XmlNodeType.Text) && (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
						XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
					}
					this.Description = xmlReader.ReadContentAsString();
				}
				xmlReader.Read();
			}
			if((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "Condition1")) {
				if(!xmlReader.IsEmptyElement) {
					xmlReader.Read();				
					if((xmlReader.NodeType != System.Xml.XmlNodeType.Text) && (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
						XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
					}
					this.Condition1 = xmlReader.ReadContentAsString();
				}
				xmlReader.Read();
			}
			if((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "Condition2")) {
				if(!xmlReader.IsEmptyElement) {
					xmlReader.Read();				
					if((xmlReader.NodeType != System.Xml.XmlNodeType.Text) && (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
						XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
					}
					this.Condition2 = xmlReader.ReadContentAsString();
				}
				xmlReader.Read();
			}
			// Each rule is built with this set as parent and added before it reads itself.
			// WorkflowRule.ReadFromXml stops on the rule's EndElement, or on the start tag of an
			// empty <ContainerRule/>, and in both cases the Read here steps to the next sibling.
			while((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "ContainerRule")) {
				WorkflowRule newItem = new WorkflowRule(this);
				this.ContainerRules.Add(newItem);
				newItem.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			// FileRule elements are read only after all ContainerRule elements. In the order
			// ContainerRule, FileRule, ContainerRule, the last one is left unread and the
			// EndElement check below raises an error.
			while((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "FileRule")) {
				WorkflowRule newItem = new WorkflowRule(this);
				this.FileRules.Add(newItem);
				newItem.ReadFromXml(xmlReader);
				xmlReader.Read();
			}
			if(xmlReader.NodeType != XmlNodeType.EndElement) {
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}

	    /// <summary>
	    /// Parsed conditions; null until Initialize runs, or when parsing fails.
	    /// </summary>
	    private IExpression _conditionExpression1;
	    private IExpression _conditionExpression2;

	    #endregion

	    public IExpression ConditionExpression1
	    {
	        get { return _conditionExpression1; }
	        private set { _conditionExpression1 = value; }
	    }

	    public IExpression ConditionExpression2
	    {
	        get { return _conditionExpression2; }
	        private set { _conditionExpression2 = value; }
	    }

	    /// <summary>
	    /// Gives false if Initialize has not run or if the condition failed to parse.
	    /// </summary>
	    public bool EvaluateCondition1(IWorkflowContext context)
	    {
	        if (ConditionExpression1 == null)
	        {
	            return false;
	        }
	        // The context stays attached to the expression after evaluation.
	        ConditionExpression1.Context = context;
	        return ConditionExpression1.ValueAsBool;
	    }

	    /// <summary>
	    /// Same contract as EvaluateCondition1, applied to Condition2.
	    /// </summary>
	    public bool EvaluateCondition2(IWorkflowContext context)
	    {
	        if (ConditionExpression2 == null)
	        {
	            return false;
	        }
	        ConditionExpression2.Context = context;
	        return ConditionExpression2.ValueAsBool;
	    }

	    /// <summary>
	    /// Same rules as WorkflowRule.Initialize: an empty or null condition becomes constant true.
	    /// An unparsable one stays null and a ParseFailedMessage is submitted, so its evaluation
	    /// returns false. The rules in either list are not initialized here.
	    /// </summary>
	    public void Initialize()
	    {
	        ConditionExpression1 = null;
	        ConditionExpression2 = null;

	        if (string.IsNullOrEmpty(Condition1))
	        {
	            ConditionExpression1 = new PrimitiveValueExpression(true);
	        }
	        else
	        {
	            ConditionExpression1 = ExpressionBase.TryCreateExpression(Condition1);
	            if (ConditionExpression1 == null)
	            {
	                new ParseFailedMessage(Condition1, "Invalid or unsupported expression syntax.").Submit();
	            }
	        }

	        if (string.IsNullOrEmpty(Condition2))
	        {
	            ConditionExpression2 = new PrimitiveValueExpression(true);
	        }
	        else
	        {
	            ConditionExpression2 = ExpressionBase.TryCreateExpression(Condition2);
	            if (ConditionExpression2 == null)
	            {
	                new ParseFailedMessage(Condition2, "Invalid or unsupported expression syntax.").Submit();
	            }
	        }
	    }

		/// <summary>
		/// Covers only the set's own text fields, not its rules, and unlike WorkflowRule puts no
		/// newline after Condition2; with all three fields empty it returns an empty string.
		/// </summary>
		public override string ToString() {
			string newLine = System.Environment.NewLine;
			string toStr = string.Empty;
			
			if(!string.IsNullOrEmpty(this.Description)) {
				toStr += "Description: " + this.Description + newLine;
			}
			if(!string.IsNullOrEmpty(this.Condition1)) {
				toStr += "Condition1: " + this.Condition1 + newLine;
			}
			if(!string.IsNullOrEmpty(this.Condition2)) {
				toStr += "Condition2: " + this.Condition2;
			}
			return toStr;
		}
	}
}
