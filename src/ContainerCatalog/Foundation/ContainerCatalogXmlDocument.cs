using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Properties;
using File = System.IO.File;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation
{
    /// <summary>
    /// Class ContainerCatalogXmlDocument
    /// </summary>
    public class ContainerCatalogXmlDocument
    {
        #region Members

        /// <summary>
        /// Created by ManageSettings from the namespace found in the file. WriteXmlFile writes
        /// nothing unless this is a Catalog.
        /// </summary>
        private ICatalogRootElement _rootElement;
        private string _schemaResource;
        private string _schemaFolder;
        /// <summary>
        /// Starts empty rather than null, so the XmlFile setter and the ValidationLogFile default
        /// see a string.
        /// </summary>
        private string _xmlFile = string.Empty;

        private string _namespacePrefix = XmlFormatHelpers.NamespacePrefix;
        private string _namespaceUrl = XmlFormatHelpers.NamespaceUrl;
        private readonly IList<string> _comments = new List<string>();
        /// <summary>
        /// Sorted by instruction name, so WriteXmlFile writes them in name order, not file order. A
        /// repeated name makes PreLoadXmlFile's Add throw.
        /// </summary>
        private readonly IDictionary<string, string> _processingInstructions = new SortedDictionary<string, string>();

        private Encoding _xmlEncoding = XmlFormatHelpers.XmlEncoding;
        private string _rootElementName = XmlFormatHelpers.RootElementName;
        private string _schemaFile = XmlFormatHelpers.SchemaFile;
        private bool _useValidation = true;
        /// <summary>
        /// Shared by loading, saving and validation. Each public entry point clears it first, so it
        /// only holds the last operation's results.
        /// </summary>
        private readonly IList<IRawMessage> _messages = new List<IRawMessage>();
        private string _validationLogFile = string.Empty;

        #endregion

        #region Ctor
        /// <summary>
        /// Empty constructor to avoid the C# compilier generating the default constructor
        /// </summary>
        public ContainerCatalogXmlDocument()
        { }

        /// <summary>
        /// Ctor with XML file name
        /// </summary>
        /// <param name="xmlFile"></param>
        public ContainerCatalogXmlDocument(string xmlFile)
        {
            XmlFile = xmlFile;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the XML file name
        /// </summary>
        public string XmlFile
        {
            get { return _xmlFile; }
            set
            {
                // The value is stored first and then extended. A null or empty value is kept
                // unchanged and gets no extension.
                _xmlFile = value;
                if (!string.IsNullOrEmpty(_xmlFile))
                {
                    // Add extension for catalog file if missing
                    string extension = Path.GetExtension(_xmlFile);
                    // The comparison ignores case. "cat" becomes "cat.ctlg", "cat.xml" becomes
                    // "cat.xml.ctlg", and "cat.CTLG" stays as it is.
                    if (string.IsNullOrEmpty(extension) || extension.ToLower() != ".ctlg")
                        _xmlFile += ".ctlg";
                }
            }
        }

        /// <summary>
        /// Gets or sets the XML namespace alias
        /// </summary>
        public string NamespacePrefix
        {
            get { return _namespacePrefix; }
            set { _namespacePrefix = value; }
        }

        /// <summary>
        /// Gets or sets the xml namespace URL
        /// </summary>
        public string NamespaceUrl
        {
            get { return _namespaceUrl; }
            set { _namespaceUrl = value; }
        }

        /// <summary>
        /// Gets a list of comments
        /// </summary>
        public IList<string> Comments
        {
            get { return _comments; }
        }

        /// <summary>
        /// Gets a list of processing instructions for the file.
        /// </summary>
        public IDictionary<string, string> ProcessingInstructions
        {
            get { return _processingInstructions; }
        }

        /// <summary>
        /// Gets or sets the encoding.
        /// </summary>
        /// <value>The encoding.</value>
        public Encoding XmlEncoding
        {
            get { return _xmlEncoding; }
            set { _xmlEncoding = value; }
        }

        /// <summary>
        /// Gets or sets the root element
        /// </summary>
        public ICatalogRootElement RootElement
        {
            get { return _rootElement; }
            set { _rootElement = value; }
        }

        /// <summary>
        /// Gets or sets the entry element name.
        /// </summary>
        /// <value>The entry element name.</value>
        public string RootElementName
        {
            get { return _rootElementName; }
            set { _rootElementName = value; }
        }

        /// <summary>
        /// Gets or sets the id of the schema (typically from resources file).
        /// </summary>
        /// <value>The name of the schema.</value>
        public string SchemaResource
        {
            get { return _schemaResource; }
            set { _schemaResource = value; }
        }

        /// <summary>
        /// Gets or sets the filename of the xml schema
        /// </summary>
        /// <value>The name of the schema.</value>
        public string SchemaFile
        {
            get { return _schemaFile; }
            set { _schemaFile = value; }
        }

        /// <summary>
        /// Gets or sets the folder of the XSD schema used for validation.
        /// </summary>
        public string SchemaFolder
        {
            get { return _schemaFolder; }
            set { _schemaFolder = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the XML file should be checked against the existing 
        /// XML schema.
        /// </summary>
        /// <value><c>true</c> if the use the validation; otherwise, <c>false</c>.</value>
        public bool UseValidation
        {
            get { return _useValidation; }
            set { _useValidation = value; }
        }

        /// <summary>
        /// Gets a list of warning and error messages occured during validation
        /// </summary>
        public IList<IRawMessage> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// Gets a value indicating whether a warning was found.
        /// </summary>
        /// <value><c>true</c> if any warning exists; otherwise, <c>false</c>.</value>
        public bool AnyWarning
        {
            // Errors count as warnings here, so this is true whenever AnyError is true. It is the
            // test for "anything to report".
            get
            {
                foreach (IRawMessage m in Messages)
                    if (m.Severity == Severity.Warning || m.Severity == Severity.Error
                        || m.Severity == Severity.SevereError || m.Severity == Severity.SystemError)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an error was found.
        /// </summary>
        /// <value><c>true</c> if any error exists; otherwise, <c>false</c>.</value>
        public bool AnyError
        {
            // Only Error, SevereError and SystemError count. Warnings alone leave this false, so
            // loading goes on to the next stage.
            get
            {
                foreach (IRawMessage m in Messages)
                    if (m.Severity == Severity.Error
                        || m.Severity == Severity.SevereError || m.Severity == Severity.SystemError)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Gets the log file for validation messages.
        /// </summary>
        public string ValidationLogFile
        {
            get
            {
                // The default applies only when the value is exactly empty. "cat.ctlg" gives
                // "cat.ctlg.log". A null set here is returned as null.
                if (_validationLogFile == string.Empty)
                    return XmlFile + ".log";
                return _validationLogFile;
            }
            set { _validationLogFile = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Check if the given XML file exists
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckExists()
        {
            if (File.Exists(XmlFile))
                return true;
            // The failure is recorded in Messages as well as submitted, so AnyError sees it.
            IRawMessage msg = new FileNotFoundMessage(XmlFile);
            Messages.Add(msg);
            msg.Submit();
            return false;
        }

        /// <summary>
        /// Manages the settings.
        /// </summary>
        /// <exception cref="FormatException">XML-Format of the file {0} cannot be supported</exception>
        public void ManageSettings()
        {
            // Must run before the switch. It reads NamespaceUrl (and the encoding, comments and
            // instructions) from the file, and the switch decides on that value.
            PreLoadXmlFile();

            //Create RootElement and decide if container catalog xml can be supported based out of namespaceURL
            switch (NamespaceUrl)
            {
                case "http://www.tornetec.de/AsamContainerCatalog/3.0.0":
                    RootElement = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.Catalog();
                    SchemaResource = global::torneTec.SystemDesk.ContainerManager.ContainerApi.Properties.Resources.Catalog_V3_0_0_sl_ComplexTypes;
                    break;
                default:
                    // Without validation, an unknown namespace is still read as a V3 catalog.
                    // SchemaResource is null, so ReadXmlFile skips schema checks.
                    if (UseValidation)
                        throw new FormatException(string.Concat("Unsupported XML schema namespace: ", NamespaceUrl));
                    RootElement = new global::torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3.Catalog();
                    SchemaResource = null;
                    break;
            }
        }

        /// <summary>
        /// Writes the XML file.
        /// </summary>
        public void WriteXmlFile()
        {
            XmlTextWriter xmlWriter = null;

            string previousNamespaceUrl;

            if (RootElement is Catalog)
            {
                // Element writers read the shared XmlFormatHelpers.NamespaceUrl. It is switched to
                // this document's namespace for the write and restored in the finally block.
                previousNamespaceUrl = XmlFormatHelpers.NamespaceUrl;
                XmlFormatHelpers.NamespaceUrl = NamespaceUrl;
            }
            else
            {
                // Only Catalog roots are written. For any other root, the existing file is left
                // untouched.
                return;
            }

            try
            {
                // The target folder is created on demand. FileMode.Create then truncates any
                // existing file.
                string directoryName = Path.GetDirectoryName(XmlFile);
                if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
                    Directory.CreateDirectory(directoryName);

                FileStream xmlStream = new FileStream(XmlFile, FileMode.Create, FileAccess.Write);
                xmlWriter = new XmlTextWriter(xmlStream, XmlEncoding);
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.Indentation = 2;
                xmlWriter.QuoteChar = '\"';
                // Order in the output: declaration, top-level comments, processing instructions,
                // then the root element. PreLoadXmlFile reads them back in this order.
                xmlWriter.WriteStartDocument();

                //write comments if there are 
                foreach (string comment in Comments)
                    xmlWriter.WriteComment(comment);

                //write processing instructions if available
                foreach (KeyValuePair<string, string> i in ProcessingInstructions)
                    xmlWriter.WriteProcessingInstruction(i.Key, i.Value);

                xmlWriter.WriteStartElement(NamespacePrefix, RootElementName, NamespaceUrl);
                // Written as "namespace schemafile" with one blank. PreLoadXmlFile splits at the
                // first blank to recover both parts.
                xmlWriter.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                    NamespaceUrl + " " + SchemaFile);

                RootElement.WriteAsXml(xmlWriter);

                xmlWriter.WriteEndElement();
            }
            finally
            {
                // Closing the writer also closes the file stream. No separate handle is kept for
                // the stream.
                if (xmlWriter != null)
                    xmlWriter.Close();

                if (RootElement is Catalog)
                    XmlFormatHelpers.NamespaceUrl = previousNamespaceUrl;
            }
        }

        /// <summary>
        /// Creates the a XML string to your given catalog object and element name (used for clipboard action)
        /// </summary>
        /// <param name="element">The catalog object.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <returns></returns>
        public static string WriteXmlString(ICatalogObject element, string elementName)
        {
            // Uses the shared prefix and namespace from XmlFormatHelpers, not a document's own,
            // and writes no XML declaration. The string is a fragment.
            StringBuilder builder = new StringBuilder();
            XmlWriter writer = null;

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                writer = XmlWriter.Create(builder, settings);
                writer.WriteStartElement(XmlFormatHelpers.NamespacePrefix, elementName, XmlFormatHelpers.NamespaceUrl);
                element.WriteAsXml(writer);
                writer.WriteEndElement();
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads the XML file content.
        /// </summary>
        public void ReadXmlFile()
        {
            // With validation on, a missing schema is rejected before the file is opened.
            XmlReader xmlReader = null;

            // Validation without XSD file
            if (UseValidation && string.IsNullOrEmpty(SchemaResource))
                throw new FormatException("Cannot validate the XML document. " +
                                          "No XML schema found for namespace: " + NamespaceUrl);

            // Delete existing log files
            if (!string.IsNullOrEmpty(ValidationLogFile) && File.Exists(ValidationLogFile))
                File.Delete(ValidationLogFile);

            // The old log is deleted first, so any log present afterwards belongs to this read.
            try
            {
                FileStream xmlStream = new FileStream(XmlFile, FileMode.Open, FileAccess.Read);
                XmlTextReader reader = new XmlTextReader(xmlStream);	// don't reference explicitly: must be preserved until read
                // External entities and DTDs are not resolved while reading.
                reader.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                settings.IgnoreWhitespace = true;
                settings.CloseInput = true;
                if (UseValidation)
                {
                    XmlTextReader schemaReader = new XmlTextReader(new StringReader(SchemaResource));
                    // Schema compile problems go to SchemaValidationCallback and document problems
                    // to XmlFileValidationCallback. Both throw FormatException on errors.
                    settings.Schemas.Add(null, schemaReader);
                    settings.Schemas.ValidationEventHandler += SchemaValidationCallback;
                    settings.ValidationType = ValidationType.Schema;
                    settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    settings.ValidationEventHandler += XmlFileValidationCallback;
                }

                // The wrapping reader carries the validation events. The mapping lets element code
                // find the underlying text reader for a given reader, and it is removed again in
                // finally.
                xmlReader = XmlReader.Create(reader, settings); // don't use XmlTextReader because validation events will not work
                XmlFormatHelpers.XmlReaderMappings.Add(xmlReader, reader);
                // Move browser to the first element
                xmlReader.Read();
                // Skips the declaration and any leading nodes. An empty document reaches EOF, and
                // RootElement is not read.
                while (!xmlReader.EOF && xmlReader.NodeType != XmlNodeType.Element)
                {
                    xmlReader.Read();
                }

                // Read the document
                if (!xmlReader.EOF && xmlReader.NodeType == XmlNodeType.Element)
                {
                    RootElement.ReadFromXml(xmlReader);
                }

                // The tool id is cleared so that a later save gives consumers a fresh value.
                if (RootElement is Catalog)
                {
                    ((Catalog)RootElement).FCmToolId = null;  // ASAP 10.3.6.2 Make sure that if we save the catalog new file consumers get a 'new' FCmToolId value
                }
            }
            catch (Exception ex)
            {
                // Check for XML validation errors
                if ((UseValidation && ex is XmlException) || ex is FormatException)
                {
                    ValidateXmlFile();
                    if (!AnyError)
                        throw;
                }
                else
                    throw;
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                    XmlFormatHelpers.XmlReaderMappings.Remove(xmlReader);
                }
            }
        }

        /// <summary>
        /// Loads the XML file content.
        /// </summary>
        public void LoadXmlFile()
        {
            // Each stage runs only if the previous one left no error. A thrown exception becomes
            // one failure message rather than escaping.
            Messages.Clear();
            IMessageContext ctx = new StartContextMessageWithFileName("Reading container catalog ", XmlFile).Submit();
            try
            {
                ManageSettings();
                if (!AnyError)
                {
                    ReadXmlFile();
                    if(!AnyError)
                    {
                        ValidateData();
                    }
                }
            }
            catch (Exception ex)
            {
                IRawMessage msg = ReadingXmlFileFailedMessage.Create(XmlFile, ex.Message, ValidationLogFile);
                Messages.Add(msg);
                msg.Submit();
                return;
            }

            // Warnings submitted under this context add a summary message that points at the log
            // file.
            if (ctx.AnyWarning)
            {
                IRawMessage msg = ReadingXmlFileFailedMessage.Create(XmlFile, ValidationLogFile);
                Messages.Add(msg);
                msg.Submit();
            }
        }

        /// <summary>
        /// Loads the XML method of the catalog.
        /// </summary>
        public void LoadXmlFileWithoutExtendedValidation()
        {
            // Same as LoadXmlFile without the ValidateData step on the catalog content.
            Messages.Clear();
            IMessageContext ctx = new StartContextMessageWithFileName("Reading container catalog ", XmlFile).Submit();
            try
            {
                ManageSettings();
                if (!AnyError)
                    ReadXmlFile();
            }
            catch (Exception ex)
            {
                IRawMessage msg = ReadingXmlFileFailedMessage.Create(XmlFile, ex.Message, ValidationLogFile);
                Messages.Add(msg);
                msg.Submit();
                return;
            }

            if (ctx.AnyWarning)
            {
                IRawMessage msg = ReadingXmlFileFailedMessage.Create(XmlFile, ValidationLogFile);
                Messages.Add(msg);
                msg.Submit();
            }
        }

        /// <summary>
        /// Saves the XML file.
        /// </summary>
        public void SaveXmlFile()
        {
            Messages.Clear();
            IMessageContext ctx = new StartContextMessageWithFileName("Writing container catalog ", XmlFile).Submit();
            // If the write produces no messages, the context entry is dropped.
            ctx.RemoveIfEmpty = true;
            try
            {
                WriteXmlFile();
            }
            catch (Exception ex)
            {
                IRawMessage msg = new WritingXmlFileFailedMessage(XmlFile, ex.Message);
                Messages.Add(msg);
                msg.Submit();
                return;
            }

            if (ctx.AnyWarning)
            {
                IRawMessage msg = ReadingXmlFileFailedMessage.Create(XmlFile, ValidationLogFile);
                Messages.Add(msg);
                msg.Submit();
            }
        }

        /// <summary>
        /// Validates the XML file against the specified container catalog schema file.
        /// </summary>
        /// <returns></returns>
        public bool ValidateXmlFile()
        {
            // Clears Messages and reads the whole file to the end. ValidationCallback only records
            // events, so all warnings and errors are collected instead of the first.
            bool success = true;

            XmlReader reader = null;
            XmlTextReader xmlReader = null;

            // Delete existing log files
            Messages.Clear();
            if (!string.IsNullOrEmpty(ValidationLogFile) && File.Exists(ValidationLogFile))
                File.Delete(ValidationLogFile);

            try
            {
                FileStream xmlStream = new FileStream(XmlFile, FileMode.Open, FileAccess.Read);
                xmlReader = new XmlTextReader(xmlStream);
                xmlReader.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                settings.IgnoreWhitespace = true;
                settings.CloseInput = true;
                if (!string.IsNullOrEmpty(SchemaResource))
                {
                    XmlTextReader schemaReader = new XmlTextReader(new StringReader(SchemaResource));
                    settings.Schemas.Add(null, schemaReader);
                    settings.Schemas.ValidationEventHandler += ValidationCallback;
                    settings.ValidationType = ValidationType.Schema;
                    settings.ValidationFlags = settings.ValidationFlags | XmlSchemaValidationFlags.ReportValidationWarnings;
                    settings.ValidationEventHandler += ValidationCallback;
                }

                reader = XmlReader.Create(xmlReader, settings);
                reader.Read();
                while (!reader.EOF)
                {
                    reader.Read();
                }
            }
            catch (Exception exception)
            {
                // The position comes from the text reader underneath, and is zero if the file
                // could not even be opened.
                int lineNumber = xmlReader != null ? xmlReader.LineNumber : 0;
                int linePosition = xmlReader != null ? xmlReader.LinePosition : 0;
                XmlValidationMessage msg = new XmlValidationMessage(exception, lineNumber, linePosition);
                Messages.Add(msg);
                msg.Submit();
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            // Write output to log file
            if (!string.IsNullOrEmpty(ValidationLogFile) && AnyWarning)
            {
                success = false;
                SaveValidationLogfile(ValidationLogFile);
            }

            return success;
        }

        /// <summary>
        /// Validates data of catalog
        /// </summary>
        public void ValidateData()
        {
            if (RootElement is Catalog)
                ((Catalog)RootElement).Validate(XmlFile);
        }

        #region Deserialization HelperMethods
        /// <summary>
        /// Reads some information from the XML element to deserialize the document element.
        /// </summary>
        public void PreLoadXmlFile()
        {
            XmlReader xmlReader = null;
            Comments.Clear();
            ProcessingInstructions.Clear();
            try
            {
                //seek xml element
                //read xml declaration and comments
                //read (additional) namespaces

                FileStream xmlStream = new FileStream(XmlFile, FileMode.Open, FileAccess.Read);
                XmlTextReader reader = new XmlTextReader(xmlStream);
                reader.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = false;
                settings.IgnoreProcessingInstructions = false;
                settings.IgnoreWhitespace = true;
                settings.CloseInput = true;

                xmlReader = XmlReader.Create(reader, settings);

                //Try to read xml declaration
                if (xmlReader.Read()
                    && !xmlReader.EOF && xmlReader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    // Matches only double-quoted names, compared in lower case. Later checks win,
                    // and an unlisted encoding keeps the current value.
                    string xmlDecl = xmlReader.Value.ToLower();
                    if (xmlDecl.Contains("\"utf-8\"")) XmlEncoding = Encoding.UTF8;
                    if (xmlDecl.Contains("\"utf-16\"")) XmlEncoding = Encoding.Unicode;
                    if (xmlDecl.Contains("\"utf-32\"")) XmlEncoding = Encoding.UTF32;
                }

                // Move browser to first element
                // Read comments/processing instructions
                while (!xmlReader.EOF && xmlReader.NodeType != XmlNodeType.Element)
                {
                    xmlReader.Read();

                    if (xmlReader.NodeType == XmlNodeType.Comment)
                        Comments.Add(xmlReader.Value);
                    else if (xmlReader.NodeType == XmlNodeType.ProcessingInstruction)
                        ProcessingInstructions.Add(xmlReader.Name, xmlReader.Value);
                }

                //Try to read namespace and schemaLocation of element
                if (!xmlReader.EOF && xmlReader.NodeType == XmlNodeType.Element)
                {
                    // Assumes the "xsi" prefix until a schemaLocation attribute shows the actual
                    // prefix. That namespace declaration is then skipped if it comes later.
                    string schemaLocationNamespace = "xsi";
                    while (xmlReader.MoveToNextAttribute())
                    {
                        if (xmlReader.LocalName == "schemaLocation")
                        {
                            schemaLocationNamespace = xmlReader.Prefix;
                            string locations = xmlReader.ReadContentAsString();
                            // "ns file.xsd" gives NamespaceUrl "ns" and SchemaFile "file.xsd".
                            // With no blank, or a blank at position 0, the whole value is taken as
                            // the namespace.
                            int blank = locations.IndexOf(' ');
                            if (blank > 0)
                            {
                                NamespaceUrl = locations.Substring(0, blank);
                                SchemaFile = locations.Substring(blank + 1);
                            }
                            else
                            {
                                NamespaceUrl = locations;
                            }
                        }
                        else if (xmlReader.Prefix == "xmlns" && xmlReader.LocalName == schemaLocationNamespace)
                        {
                            //ignore that namespace, we know it from schemaLocation
                        }
                        else if (xmlReader.Name == "xmlns")
                        {
                            //set standard namespace with no prefix
                            NamespacePrefix = string.Empty;
                            // Attributes are handled in document order, so a later xmlns
                            // declaration overwrites a namespace taken from schemaLocation.
                            NamespaceUrl = xmlReader.ReadContentAsString();
                        }
                        else if (xmlReader.Name.StartsWith("xmlns"))
                        {
                            //set namespace with prefix
                            NamespacePrefix = xmlReader.LocalName;
                            NamespaceUrl = xmlReader.ReadContentAsString();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Check for XML validation errors
                if ((UseValidation && exception is XmlException) || exception is FormatException)
                    ValidateXmlFile();
                else
                    throw;
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Close();
            }
        }

        /// <summary>
        /// Records and submits every event and never throws, so ValidateXmlFile can keep reading
        /// past errors.
        /// </summary>
        private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            XmlValidationMessage msg = new XmlValidationMessage(args);
            Messages.Add(msg);
            msg.Submit();
        }

        private void XmlFileValidationCallback(object sender, ValidationEventArgs args)
        {
            XmlReader reader = sender as XmlReader;
            // All events on F-CM-TOOL-ID are ignored, so older catalogs load even though the
            // schema pattern rejects their value.
            if ((reader != null) && (reader.Name == "F-CM-TOOL-ID"))
            {
                // Workaround: There was a bug in the Python XSD generator that generated a (wrong) restriction fixup,
                // resulting in a non-matching regular expression. This is corrected with XSD v3.0.2, but the change is
                // not compatible with previously generated ctlg files (attribute name "F-CM-TOOL-ID" shouldn't be used
                // in SystemDesk).
                return;
            }

            // Warnings - do not mind
            if (args.Severity == XmlSeverityType.Warning)
            {
                XmlValidationMessage msg = new XmlValidationMessage(args);
                Messages.Add(msg);
                // Warnings are always recorded. They are submitted only when validation is off.
                if (!UseValidation)
                {
                    msg.Submit();
                }
            }
            // Error/Fatal - throw exception
            else
            {
                string message = string.Format("Error while reading XML file {0} (line={1},col={2}):" + Environment.NewLine + "{3}",
                    XmlFile, args.Exception.LineNumber, args.Exception.LinePosition, args.Message);
                // Aborts the read. ReadXmlFile catches this and hands over to ValidateXmlFile.
                throw new FormatException(message);
            }
        }

        private void SchemaValidationCallback(object sender, ValidationEventArgs args)
        {
            // Warnings - do not mind
            if (args.Severity == XmlSeverityType.Warning)
            {
                XmlValidationMessage msg = new XmlValidationMessage(args);
                Messages.Add(msg);
                if (!UseValidation)
                {
                    msg.Submit();
                }
            }
            // Error/Fatal - throw exception
            else
            {
                string message = string.Format("Error while compiling XML schema {0} (line={1},col={2}):" + Environment.NewLine + "{3}",
                    XmlFile, args.Exception.LineNumber, args.Exception.LinePosition, args.Message);
                // Same pattern as for document errors, applied to problems while compiling the
                // bundled schema.
                throw new FormatException(message);
            }
        }

        /// <summary>
        /// Gets a concatenated string of error/warning messages for this document.
        /// </summary>
        /// <returns></returns>
        public string GetValidationMessages()
        {
            if (Messages.Count == 0) return string.Empty;

            // At most 10 messages are listed. With 13 messages, 10 lines are followed by " ... 3
            // more warnings skipped ...".
            int maxWarnings = 10;

            StringBuilder sb = new StringBuilder();
            sb.Append("Error while reading XML file " + XmlFile + Environment.NewLine);
            int i;
            for (i = 0; (i < maxWarnings) && (i < Messages.Count); i++)
                sb.Append(Messages[i].TlMessageText + Environment.NewLine);
            if (Messages.Count > i)
                sb.Append(" ... " + (Messages.Count - i) + " more warnings skipped ..." + Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Saves the validation logfile.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        public void SaveValidationLogfile(string logFile)
        {
            if (Messages.Count == 0) return;

            DateTime dt = DateTime.Now;

            StringBuilder sb = new StringBuilder();
            sb.Append("Validation failed for XML file " + XmlFile + Environment.NewLine);
            // The timestamp is local time as yyyy.MM.dd HH:mm:ss.
            sb.Append("(" + string.Format("{0}.{1}.{2} {3}:{4}:{5}", dt.Year.ToString("0000"), dt.Month.ToString("00"),
                             dt.Day.ToString("00")
                             , dt.Hour.ToString("00"), dt.Minute.ToString("00"), dt.Second.ToString("00")) + ")");
            sb.Append(Environment.NewLine + Environment.NewLine);
            foreach (XmlValidationMessage m in Messages)
                sb.Append(m.TlMessageText + Environment.NewLine);

            try
            {
                File.WriteAllText(logFile, sb.ToString());
            }
            catch (Exception ex)
            {
                // A failed write is reported as a message and not thrown, so validation results
                // are still returned.
                new WritingLogFileFailedMessage(logFile, ex.Message).Submit();
            }
        }
        #endregion
        #endregion
    }
}
