/*
 * Holds a text value with an optional IsDefault flag and maps it to one XML element, with the flag
 * as an attribute and the value as text. HasIsDefault records whether the flag was given, so an
 * unset flag is left out on write and reads as false.
 */
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110 {
	public class VersionInfo : Foundation.ContainerWorkflowObject {
		#region Member variables

		private bool _isDefault;
		private bool _hasIsDefault;
		private string _value;

		#endregion
		#region Constructors

		public VersionInfo(): base() {}

		public VersionInfo(Foundation.IContainerWorkflowObjectBase parent): base(parent) {}

		#endregion
		#region Properties

		public bool IsDefault {
			get {
				return HasIsDefault ? _isDefault : false;
			}
			set {
				_isDefault = value;
				HasIsDefault = true;
			}
		}

		public bool HasIsDefault {
			get { return _hasIsDefault; }
			set { _hasIsDefault = value; }
		}

		public string Value {
			get { return _value; }
			set { _value = value; }
		}

		#endregion
		#region Methods

		/// <summary>
		/// The caller's start tag must still be open, because the attribute has to come before the
		/// text.
		/// </summary>
		public override void WriteAsXml(XmlWriter xmlWriter) {
			if (HasIsDefault) {
				xmlWriter.WriteStartAttribute("IsDefault");
				xmlWriter.WriteValue(this.IsDefault);
				xmlWriter.WriteEndAttribute();
							
			}
			xmlWriter.WriteString(this.Value);
		}

		public override void ReadFromXml(XmlReader xmlReader) {
			while(xmlReader.MoveToNextAttribute()) {
				if(xmlReader.LocalName == "IsDefault") {
					this.IsDefault = xmlReader.ReadContentAsBoolean();
				}
			}
			// Returns from the attributes to the element, where IsEmptyElement applies.
			xmlReader.MoveToElement();
			if(xmlReader.IsEmptyElement) {
				return;
			}
			xmlReader.Read();
						
			if(xmlReader.NodeType == System.Xml.XmlNodeType.Text) {
				if(!xmlReader.IsEmptyElement) {
					this.Value = xmlReader.ReadContentAsString();
				}
			}
			// Ends on this element's EndElement; with no text, as in <V></V>, Value stays null.
			if(xmlReader.NodeType != System.Xml.XmlNodeType.EndElement) {
				XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
			}	
		}

		#endregion
	}
}
