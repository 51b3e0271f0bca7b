/*
 * Keeps process-wide XML settings for this format as static properties whose getters fall back to
 * built-in defaults when unset or empty. It also turns read failures into exceptions. Since the
 * fields are static, a setter changes the value seen by every reader and writer in the process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110 {
	public class XmlFormatHelpers {
		private static string _namespacePrefix;
		private static string _namespaceUrl;
		private static string _rootElementName;
		private static string _schemaFile;
		/// <summary>
		/// A reader registered here as a key gets line and column in its error message; the map is
		/// static, so an entry stays until it is removed.
		/// </summary>
		private static readonly IDictionary<XmlReader, XmlTextReader> _xmlReaderMappings = new Dictionary<XmlReader, XmlTextReader>();
		private static Encoding _xmlEncoding;

		public static string NamespacePrefix {
			get {
				return string.IsNullOrEmpty(_namespacePrefix) ? "" : _namespacePrefix;
			}
			set { _namespacePrefix = value; }
		}

		public static string NamespaceUrl {
			get {
				return string.IsNullOrEmpty(_namespaceUrl) ? "http://www.tornetec.de/ContainerWorkflow/1.1.0" : _namespaceUrl;
			}
			set { _namespaceUrl = value; }
		}

		public static string RootElementName {
			get {
				return string.IsNullOrEmpty(_rootElementName) ? "ContainerWorkflow" : _rootElementName;
			}
			set { _rootElementName = value; }
		}

		public static string SchemaFile {
			get {
				return string.IsNullOrEmpty(_schemaFile) ? "ContainerWorkflow.V110.xsd" : _schemaFile;
			}
			set { _schemaFile = value; }
		}

		public static Encoding XmlEncoding {
			get {
				return _xmlEncoding == null ? Encoding.UTF8 : _xmlEncoding;
			}
			set { _xmlEncoding = value; }
		}

		public static IDictionary<XmlReader, XmlTextReader> XmlReaderMappings {
			get { return _xmlReaderMappings; }
		}

		/// <summary>
		/// Never returns normally: it always throws ContainerWorkflowXmlFormatException. For an
		/// unmapped reader on element Foo with message "EndElement node expected.", the text is
		/// "XML format error at Element node 'Foo'." followed by a newline and that message.
		/// </summary>
		public static void HandleXmlFormatError(XmlReader xmlReader, string message) {
			string msg;
			if(XmlReaderMappings.ContainsKey(xmlReader)) {
				XmlTextReader textReader = XmlReaderMappings[xmlReader];
				msg = string.Format("XML format error at {0} node '{1}' (Line {2}, Column {3}).", textReader.NodeType.ToString(), textReader.Name, textReader.LineNumber, textReader.LinePosition);
			} else {
				msg = string.Format("XML format error at {0} node '{1}'.", xmlReader.NodeType.ToString(), xmlReader.Name);
			}
			if(!string.IsNullOrEmpty(message)) {
				msg += Environment.NewLine + message;
			}
			throw new Foundation.ContainerWorkflowXmlFormatException(msg);
		}
	}
}
