namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;

    /// <summary>
    /// Helpers for XML file import and export (names and contants).
    /// </summary>
    public class XmlFormatHelpers
    {
        #region Private Fields

        private static string _namespacePrefix;

        private static string _namespaceUrl;
        
        private static string _rootElementName;
        
        private static string _schemaFile;

        private static Encoding _xmlEncoding;

        /// <summary>
        /// Static and shared by all documents. Entries are looked up by reader instance, so an
        /// entry that is never removed keeps its reader alive.
        /// </summary>
        private static readonly IDictionary<XmlReader, XmlTextReader> _xmlReaderMappings = new Dictionary<XmlReader, XmlTextReader>();

        #endregion

        #region Properties

        /// <summary>
        /// Returns the namespace prefix.
        /// </summary>
        public static string NamespacePrefix
        {
            // A null or empty value falls back to the default, so assigning null restores the
            // default. The same holds for the properties below.
            get { return string.IsNullOrEmpty(_namespacePrefix) ? "" : _namespacePrefix; }
            set { _namespacePrefix = value; }
        }

        /// <summary>
        /// Returns the namespace URL.
        /// </summary>
        public static string NamespaceUrl
        {
            get { return string.IsNullOrEmpty(_namespaceUrl) ? "http://www.tornetec.de/ContainerSet/1.0.0" : _namespaceUrl; }
            set { _namespaceUrl = value; }
        }

        /// <summary>
        /// Returns the root element name.
        /// </summary>
        public static string RootElementName
        {
            get { return string.IsNullOrEmpty(_rootElementName) ? "ContainerSet" : _rootElementName; }
            set { _rootElementName = value; }
        }

        /// <summary>
        /// Returns the name of the schema file to load.
        /// </summary>
        public static string SchemaFile
        {
            get { return string.IsNullOrEmpty(_schemaFile) ? "ContainerSet.V100.xsd" : _schemaFile; }
            set { _schemaFile = value; }
        }

        /// <summary>
        /// Direct access to the XML encoding that really is the encoding of the root XmlNode's OwnerDocument.
        /// Extracting this encoding ensures that we're reading the right encoding after e.g. a file copy operation.
        /// </summary>
        public static Encoding XmlEncoding
        {
            // Falls back to UTF-8 when nothing has been assigned.
            get { return (_xmlEncoding == null) ? Encoding.UTF8 : _xmlEncoding; }
            set { _xmlEncoding = value; }
        }

        /// <summary>
        /// Returns the dictionary used for mapping XmlReaders to XmlTextReaders.
        /// This dictionary is necessary to determine the line number, column number and other information for catched exceptions.
        /// </summary>
        public static IDictionary<XmlReader, XmlTextReader> XmlReaderMappings
        {
            get 
            {
              return _xmlReaderMappings;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method throws a exception which is a derived class of <see cref="ContainerSetXmlFormatException" /> 
        /// and is determined by the node type of the specified <see cref="XmlReader" />
        /// and the specified message.
        /// The thrown message depends on the mapping between XmlReader and XmlTextReader 
        /// which gets created in the constructor of the document class.
        /// In this case the full error information is printed (line number/column/name/type/etc. of the node).
        /// If for some unusual reason this mapping is not present default information is printed (name/type).
        /// </summary>
        /// <param name="xmlReader">The reader of the XML node resulted in the need to report an error.</param>
        /// <param name="message">Additional error message or <see langword="null"/>.</param>
        public static void HandleXmlFormatError(XmlReader xmlReader, string message)
        {
            string error;

            // do we have a mapping for the reader? (should be the case mostly otherwise it's a strange
            // coding mistake in the developer's code, that should never happen)
            if (XmlReaderMappings.ContainsKey(xmlReader))
            {
                // retrieve our text reader for further information...
                XmlTextReader textReader = XmlReaderMappings[xmlReader];

                // print as much information as we have
                // (without trailing \n to give a possible specified message the chance to link)
                error = string.Format("XML format error at {0} node '{1}' (Line {2}, Column {3}).", textReader.NodeType, textReader.Name, textReader.LineNumber, textReader.LinePosition);
            }
            else
            {
                error = string.Format("XML format error at {0} node '{1}'.", xmlReader.NodeType, xmlReader.Name);
            }
                
            if (!string.IsNullOrEmpty(message))
            {
                // The message goes on its own line after the location.
                error = error + System.Environment.NewLine + message;
            }

            // Always throws, so callers never continue after a format error.
            throw new ContainerSetXmlFormatException(error);
        }
        #endregion
    }
}
