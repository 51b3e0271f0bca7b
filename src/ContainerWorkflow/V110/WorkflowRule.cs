/*
 * Represents one rule with a description, two condition strings and an optional Operation, written
 * as child elements in the fixed order Description, Condition1, Condition2, Operation. Reading
 * expects that same order: an absent child is simply skipped, but a child out of order is never
 * consumed and ends in a format error. Before evaluation, Initialize must turn the condition
 * strings into expressions. EvaluateCondition1 and EvaluateCondition2 then put the context on the
 * stored expression and read its boolean value.
 */
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using System;
using System.Xml;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110 {
	public class WorkflowRule : Foundation.ContainerWorkflowObject, IConditionalElement {
		#region Member variables

		private string _description;
		private string _condition1;
		private string _condition2;
		private OperationEnum _operation;
		/// <summary>
		/// Tells an Operation that was never set apart from one set to None; only a set value is
		/// written to XML.
		/// </summary>
		private bool _hasOperation;

		#endregion
		#region Constructors

		public WorkflowRule(): base() {}

		public WorkflowRule(Foundation.IContainerWorkflowObjectBase parent): base(parent) {}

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

		public OperationEnum Operation {
			get {
				return HasOperation ? _operation : OperationEnum.None;
			}
			set {
				_operation = value;
				HasOperation = true;
			}
		}

		public bool HasOperation {
			get { return _hasOperation; }
			set { _hasOperation = value; }
		}

		#endregion
		#region Methods

		override public void WriteAsXml(XmlWriter xmlWriter) {
			// The backing fields are tested, so a null property writes no element at all.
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
			if(HasOperation) {
				xmlWriter.WriteStartElement("Operation", XmlFormatHelpers.NamespaceUrl);
				// The enum member name is written as text and parsed back by name in ReadFromXml.
				xmlWriter.WriteString(this.Operation.ToString());
				xmlWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Expects the reader on the rule's start element and its children in the written order;
		/// one out of order stays unread and trips the final EndElement check.
		/// </summary>
		override public void ReadFromXml(XmlReader xmlReader) {
			if(xmlReader.IsEmptyElement) {
				return;
			}
			xmlReader.Read();
			
			if((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "Description")) {
				if(!xmlReader.IsEmptyElement) {
					xmlReader.Read();				
					// EndElement is accepted for a child like <Description></Description>, where
					// ReadContentAsString returns an empty string without moving; after text it
					// stops on the child's EndElement, and the Read below steps to the next
					// sibling.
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
			if((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && (xmlReader.LocalName == "Operation")) {
				if(!xmlReader.IsEmptyElement) {
					xmlReader.Read();				
					if((xmlReader.NodeType != System.Xml.XmlNodeType.Text) && (xmlReader.NodeType != System.Xml.XmlNodeType.EndElement)) {
						XmlFormatHelpers.HandleXmlFormatError(xmlReader, "Text node expected.");
					}
					// Enum.Parse throws ArgumentException when the text is not an OperationEnum
					// member name.
					this.Operation = (OperationEnum)Enum.Parse(typeof(OperationEnum), xmlReader.ReadContentAsString());
				}
				xmlReader.Read();
			}
			// On success the reader is left on the rule's own EndElement, and the caller must Read
			// past it.
			if(xmlReader.NodeType != XmlNodeType.EndElement) {
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}
		}

	    /// <summary>
	    /// Parsed forms of Condition1 and Condition2, filled only by Initialize.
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
	    /// Gives false if Initialize has not run or if the condition failed to parse, because
	    /// ConditionExpression1 is then null.
	    /// </summary>
	    public bool EvaluateCondition1(IWorkflowContext context)
	    {
	        if (ConditionExpression1 == null)
	        {
	            return false;
	        }
	        // The context is stored on the expression before ValueAsBool is read, so the result
	        // reflects this call's context, and that context stays attached afterwards.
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
	    /// Must run after the condition strings are set and before evaluation. A null or empty
	    /// condition becomes a constant true expression, so that condition always evaluates true.
	    /// If TryCreateExpression cannot parse the text, the expression stays null, a
	    /// ParseFailedMessage is submitted and the matching Evaluate call returns false.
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
	                new Messages.ParseFailedMessage(Condition1, "Invalid or unsupported expression syntax.").Submit();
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
	                new Messages.ParseFailedMessage(Condition2, "Invalid or unsupported expression syntax.").Submit();
	            }
	        }
	    }

		/// <summary>
		/// Lists only non-empty text fields and always ends with Operation, showing None when it is
		/// unset; with Description "Copy" and nothing else it gives two lines, "Description: Copy"
		/// and "Operation: None".
		/// </summary>
		public override string ToString() {
			string newLine = Environment.NewLine;
			string toStr = string.Empty;
			
			if(!string.IsNullOrEmpty(this.Description)) {
				toStr += "Description: " + this.Description + newLine;
			}
			if(!string.IsNullOrEmpty(this.Condition1)) {
				toStr += "Condition1: " + this.Condition1 + newLine;
			}
			if(!string.IsNullOrEmpty(this.Condition2)) {
				toStr += "Condition2: " + this.Condition2 + newLine;
			}
			toStr += "Operation: " + this.Operation.ToString();
			return toStr;
		}
	}
}
