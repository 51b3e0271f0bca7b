/*
 * Loads, validates and saves a container workflow definition file through System.Xml, and collects
 * every problem as IRawMessage entries in Messages instead of throwing to the caller. LoadXmlFile
 * runs three steps in a fixed order. PreLoadXmlFile scans the file prolog and root attributes to
 * learn the encoding, comments, processing instructions and namespace. ManageSettings maps that
 * namespace to a root element and embedded schema text. ReadXmlFile then parses the data into
 * RootElement, with optional schema validation, before ValidateData checks its content.
 * SaveXmlFile writes the same prolog, root element and data back. ValidateXmlFile re-reads the
 * whole file to turn a failed parse into line-numbered messages and a log file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Properties;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation
{
    /// <summary>
    /// Holds the per-file settings that PreLoadXmlFile discovers and WriteXmlFile reproduces.
    /// Because of this, a document loaded and then saved keeps its namespace prefix, namespace URL,
    /// schema file name, encoding, leading comments and processing instructions.
    /// </summary>
    public class ContainerWorkflowXmlDocument
    {
        private IContainerWorkflowRootElement _rootElement;
        private string _schemaResource;
        /// <summary>
        /// Stays null unless a caller sets SchemaFolder; nothing in this class reads it.
        /// </summary>
        private string _schemaFolder = null;
        /// <summary>
        /// Always ends in ".ctw" once set to a non-empty value, because the XmlFile setter appends
        /// the extension.
        /// </summary>
        private string _xmlFile = string.Empty;
        private string _namespacePrefix = XmlFormatHelpers.NamespacePrefix;
        private string _namespaceUrl = XmlFormatHelpers.NamespaceUrl;
        private readonly IList<string> _comments = new List<string>();
        /// <summary>
        /// A sorted dictionary, so processing instructions are written back in key order rather
        /// than in file order, and each target name can appear only once.
        /// </summary>
        private readonly IDictionary<string, string> _processingInstructions = new SortedDictionary<string, string>();
        private Encoding _xmlEncoding = XmlFormatHelpers.XmlEncoding;
        private string _rootElementName = XmlFormatHelpers.RootElementName;
        private string _schemaFile = XmlFormatHelpers.SchemaFile;
        /// <summary>
        /// When true, reading requires a known namespace and a schema resource; parse and
        /// validation errors become FormatExceptions that are turned into messages.
        /// </summary>
        private bool _useValidation = true;
        /// <summary>
        /// Shared by every load, save and validate call; LoadXmlFile, SaveXmlFile and
        /// ValidateXmlFile each clear it at the start.
        /// </summary>
        private readonly IList<IRawMessage> _messages = new List<IRawMessage>();
        /// <summary>
        /// Empty means "derive from XmlFile" in the ValidationLogFile getter.
        /// </summary>
        private string _validationLogFile = string.Empty;

        public ContainerWorkflowXmlDocument()
        {
        }

        public ContainerWorkflowXmlDocument(string xmlFile)
        {
            XmlFile = xmlFile;
        }

        public string XmlFile
        {
            get { return _xmlFile; }
            set
            {
                _xmlFile = value;

                // append the default file extension, if required
                if (!String.IsNullOrEmpty(_xmlFile))
                {
                    // The comparison is case-insensitive, so "flow.CTW" is kept as it is, while
                    // "flow" becomes "flow.ctw" and "flow.xml" becomes "flow.xml.ctw".
                    string fileExtension = Path.GetExtension(_xmlFile);
                    if (string.IsNullOrEmpty(fileExtension) || fileExtension.ToLower() != ".ctw")
                    {
                        _xmlFile += ".ctw";
                    }
                }
            }
        }

        public string NamespacePrefix
        {
            get { return _namespacePrefix; }
            set { _namespacePrefix = value; }
        }

        public string NamespaceUrl
        {
            get { return _namespaceUrl; }
            set { _namespaceUrl = value; }
        }

        public IList<string> Comments
        {
            get { return _comments; }
        }

        public IDictionary<string, string> ProcessingInstructions
        {
            get { return _processingInstructions; }
        }

        public Encoding XmlEncoding
        {
            get { return _xmlEncoding; }
            set { _xmlEncoding = value; }
        }

        public IContainerWorkflowRootElement RootElement
        {
            get { return _rootElement; }
            set { _rootElement = value; }
        }

        public string RootElementName
        {
            get { return _rootElementName; }
            set { _rootElementName = value; }
        }

        public string SchemaResource
        {
            get { return _schemaResource; }
            set { _schemaResource = value; }
        }

        public string SchemaFile
        {
            get { return _schemaFile; }
            set { _schemaFile = value; }
        }

        public string SchemaFolder
        {
            get { return _schemaFolder; }
            set { _schemaFolder = value; }
        }

        public bool UseValidation
        {
            get { return _useValidation; }
            set { _useValidation = value; }
        }

        public IList<IRawMessage> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// True for any message of severity Warning or worse, so it is also true whenever AnyError
        /// is true.
        /// </summary>
        public bool AnyWarning
        {
            get
            {
                foreach (IRawMessage message in Messages)
                {
                    if (message.Severity == Severity.Warning || message.Severity == Severity.Error
                        || message.Severity == Severity.SevereError || message.Severity == Severity.SystemError)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True only for Error, SevereError or SystemError messages; warnings alone leave it false,
        /// and an empty Messages list gives false.
        /// </summary>
        public bool AnyError
        {
            get
            {
                foreach (IRawMessage message in Messages)
                {
                    if (message.Severity == Severity.Error
                        || message.Severity == Severity.SevereError || message.Severity == Severity.SystemError)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public string ValidationLogFile
        {
            get
            {
                // Only the exact empty string selects the default; for example XmlFile "flow.ctw"
                // gives "flow.ctw.log", while an explicitly set null is returned unchanged.
                if (_validationLogFile == string.Empty)
                {
                    return XmlFile + ".log";
                }
                return _validationLogFile;
            }
            set { _validationLogFile = value; }
        }

        /// <summary>
        /// Reports a missing file as a submitted FileNotFoundMessage in Messages as well as through
        /// the false result.
        /// </summary>
        public virtual bool CheckExists()
        {
            if (File.Exists(XmlFile))
            {
                return true;
            }

            IRawMessage message = new FileNotFoundMessage(XmlFile);
            Messages.Add(message);
            message.Submit();
            return false;
        }

        public void ManageSettings()
        {
            // do not access the RootElement before completion of this method!

            // load xml file (determine namespace URL, and schema resource only)
            PreLoadXmlFile();

            // NamespaceUrl was filled by PreLoadXmlFile from the root element's xmlns or
            // schemaLocation attributes. Both known versions use the same root type and differ
            // only in the schema text used for validation; only version 1.1.0 also sets the shared
            // WorkflowManager flag.
            switch (NamespaceUrl)
            {
                case "http://www.tornetec.de/ContainerWorkflow/1.1.0":
                    RootElement = new ContainerWorkflowType();
                    SchemaResource = Resources.ContainerWorkflow_V110;
                    WorkflowManager.NeedsV110Schema = true;
                    return;
                case "http://www.tornetec.de/ContainerWorkflow/1.0.0":
                    RootElement = new ContainerWorkflowType();
                    SchemaResource = Resources.ContainerWorkflow_V100;
                    return;
            }

            // An unknown namespace is fatal only when validating. Otherwise the default root type
            // is used and SchemaResource is cleared, so ReadXmlFile parses without a schema.
            if (UseValidation)
            {
                throw new FormatException("Unsupported XML schema namespace: " + NamespaceUrl);
            }

            // no validation: take default
            RootElement = new ContainerWorkflowType();
            SchemaResource = null;
        }

        public void WriteXmlFile()
        {
            // temporarily allow version switching
            XmlTextWriter writer = null;
            string saveNamespaceUrl;
            // XmlFormatHelpers.NamespaceUrl is static and shared. It is replaced with this
            // document's namespace for the duration of the write and restored in the finally
            // block. Any root type other than ContainerWorkflowType returns here without creating
            // a file.
            if (RootElement is ContainerWorkflowType)
            {
                saveNamespaceUrl = XmlFormatHelpers.NamespaceUrl;
                XmlFormatHelpers.NamespaceUrl = NamespaceUrl;
            }
            else
            {
                // unsupported data format version
                return;
            }

            try
            {
                // create or overwrite the output file
                DirectoryInfo fileDirectory = new DirectoryInfo(Path.GetDirectoryName(Path.GetFullPath(XmlFile)));
                // GetFullPath makes a relative XmlFile resolve against the current directory, so
                // GetDirectoryName yields a real folder that can be created when missing.
                if (!fileDirectory.Exists)
                {
                    fileDirectory.Create();
                }

                // FileMode.Create truncates an existing file, so a failure part way through leaves
                // a partial file behind.
                FileStream file = new FileStream(XmlFile, FileMode.Create, FileAccess.Write);
                writer = new XmlTextWriter(file, XmlEncoding);

                // initialize the output
                writer.Formatting = Formatting.Indented; // pretty format
                writer.Indentation = 2; // indentation in spaces
                writer.QuoteChar = '\"'; // via ASCII these are the quotes '"'

                // write the xml document
                writer.WriteStartDocument();

                // write the comments
                foreach (string comment in Comments)
                {
                    writer.WriteComment(comment);
                }

                // write the processing instructions
                foreach (KeyValuePair<string, string> item in ProcessingInstructions)
                {
                    writer.WriteProcessingInstruction(item.Key, item.Value);
                }

                // write the root element
                writer.WriteStartElement(NamespacePrefix, RootElementName, NamespaceUrl);
                // Writes "namespace schemaFile" as a single space-separated pair. PreLoadXmlFile
                // splits this pair at its first space when the file is read back.
                writer.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", NamespaceUrl + " " + SchemaFile);

                // write the data
                RootElement.WriteAsXml(writer);

                // write the root element end tag
                writer.WriteEndElement();
            }
            finally
            {
                // Closing the writer also flushes and closes the FileStream it wraps, which is why
                // the stream has no separate Close.
                if (writer != null)
                {
                    writer.Close();
                }
                // reset version switching
                if (RootElement is ContainerWorkflowType)
                {
                    XmlFormatHelpers.NamespaceUrl = saveNamespaceUrl;
                }
            }
        }

        // Creates an XML snippet string for an object
        public static string WriteXmlString(IContainerWorkflowObject element, string elementName)
        {
            // Uses the static XmlFormatHelpers prefix and namespace rather than any document's
            // settings. Because the declaration is omitted, the result is a bare element, for
            // example "<p:name ...>...</p:name>" with p as the shared prefix.
            StringBuilder xmlString = new StringBuilder();
            XmlWriter writer = null;
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                writer = XmlWriter.Create(xmlString, settings);

                writer.WriteStartElement(XmlFormatHelpers.NamespacePrefix, elementName, XmlFormatHelpers.NamespaceUrl);
                element.WriteAsXml(writer);
                writer.WriteEndElement();
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return xmlString.ToString();
        }

        public void ReadXmlFile()
        {
            XmlReader reader = null;
            // Validation needs the schema text chosen by ManageSettings, so ManageSettings must
            // run before this method.
            if (UseValidation && string.IsNullOrEmpty(SchemaResource))
            {
                throw new FormatException("Cannot validate the XML document. No XML schema found for namespace: " + NamespaceUrl);
            }

            // remove old validation log file
            if (!string.IsNullOrEmpty(ValidationLogFile) && File.Exists(ValidationLogFile))
            {
                File.Delete(ValidationLogFile);
            }
            try
            {
                FileStream file = new FileStream(XmlFile, FileMode.Open, FileAccess.Read);
                XmlTextReader textReader = new XmlTextReader(file);
                // A null resolver stops external DTDs and entities from being fetched while the
                // file is parsed.
                textReader.XmlResolver = null;

                // initialize the reader
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                settings.IgnoreWhitespace = true;
                settings.CloseInput = true;

                if (UseValidation)
                {
                    // set up validation
                    XmlTextReader schemaReader = new XmlTextReader(new StringReader(SchemaResource));
                    // SchemaResource holds the schema text itself, not a path, so it is read
                    // through a StringReader. Errors while compiling the schema reach
                    // SchemaValidationCallback; errors in the document reach
                    // XmlFileValidationCallback.
                    settings.Schemas.Add(null, schemaReader);
                    settings.Schemas.ValidationEventHandler += new ValidationEventHandler(SchemaValidationCallback);
                    settings.ValidationType = ValidationType.Schema;
                    settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    settings.ValidationEventHandler += new ValidationEventHandler(XmlFileValidationCallback);
                }

                reader = XmlReader.Create(textReader, settings);
                // Registers the wrapping reader with its underlying XmlTextReader in the shared
                // map for the duration of the parse; the finally block removes the entry again.
                XmlFormatHelpers.XmlReaderMappings.Add(reader, textReader);

                // locate the root element
                reader.Read();
                // Skips the declaration and any other leading nodes, so RootElement.ReadFromXml
                // always starts on the root element. An empty file reaches EOF and leaves
                // RootElement unread.
                while (!reader.EOF && reader.NodeType != XmlNodeType.Element)
                {
                    // read the next xml node
                    reader.Read();
                }

                // read and parse the data
                if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    RootElement.ReadFromXml(reader);
                }
            }
            catch (Exception exception)
            {
                // Validation callbacks throw FormatException. In that case the file is re-read by
                // ValidateXmlFile, which clears Messages and records each problem with its
                // position. If that run finds errors, the exception is swallowed and the messages
                // carry the detail. If it finds none, the original exception is rethrown.
                if ((UseValidation && exception is XmlException) || exception is FormatException)
                {
                    // validate and perform some preliminary checks
                    ValidateXmlFile();
                    if (!AnyError)
                    {
                        // pass the exception to the caller
                        throw;
                    }
                }
                else
                {
                    // pass the exception to the caller
                    throw;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    XmlFormatHelpers.XmlReaderMappings.Remove(reader);
                }
            }
        }

        public void LoadXmlFile()
        {
            // Clears earlier results so that the AnyError checks below only see problems from this
            // load.
            Messages.Clear();
            IMessageContext messageContext = new StartContextMessageWithFileName("Reading container workflow definition ", XmlFile).Submit();

            try
            {
                ManageSettings(); // do not move into ReadXmlFile !!!

                // Each step runs only if the previous one recorded no error. For example, a
                // malformed root found by PreLoadXmlFile produces validation errors and stops
                // ReadXmlFile from running.
                if (!AnyError)
                {
                    ReadXmlFile();
                    if (!AnyError)
                    {
                        ValidateData();
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception, including an unsupported namespace from ManageSettings, becomes a
                // submitted message, and the method returns normally. Callers must inspect
                // Messages or AnyError rather than catch exceptions.
                IRawMessage message =
                    ReadingXmlFileFailedMessage.Create(XmlFile, exception.Message, ValidationLogFile);
                Messages.Add(message);
                message.Submit();
                return;
            }
            // Warnings submitted while the context was open add one more message that points at
            // the validation log file.
            if (messageContext.AnyWarning)
            {
                IRawMessage message = ReadingXmlFileFailedMessage.Create(XmlFile, ValidationLogFile);
                Messages.Add(message);
                message.Submit();
            }
        }

        public void SaveXmlFile()
        {
            Messages.Clear();
            IMessageContext messageContext = new StartContextMessageWithFileName("Writing container workflow definition ", XmlFile).Submit();
            // The writing context is dropped again if no message is submitted inside it.
            messageContext.RemoveIfEmpty = true;
            try
            {
                WriteXmlFile();
            }
            catch (Exception exception)
            {
                IRawMessage message = new WritingXmlFileFailedMessage(XmlFile, exception.Message);
                Messages.Add(message);
                message.Submit();
                return;
            }
            if (messageContext.AnyWarning)
            {
                IRawMessage message = ReadingXmlFileFailedMessage.Create(XmlFile, ValidationLogFile);
                Messages.Add(message);
                message.Submit();
            }
        }

        public bool ValidateXmlFile()
        {
            bool validationSucceeded = true;
            XmlReader reader = null;
            XmlTextReader textReader = null;

            // Clears Messages, so when called from ReadXmlFile or PreLoadXmlFile it discards
            // anything collected earlier in the same load.
            Messages.Clear();

            // remove old validation log file
            if (!string.IsNullOrEmpty(ValidationLogFile) && File.Exists(ValidationLogFile))
            {
                File.Delete(ValidationLogFile);
            }

            try
            {
                FileStream file = new FileStream(XmlFile, FileMode.Open, FileAccess.Read);
                textReader = new XmlTextReader(file);
                textReader.XmlResolver = null;

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                settings.IgnoreWhitespace = true;
                settings.CloseInput = true;

                // Without a schema the loop below checks only that the XML is well formed. The
                // same callback records both schema-compile and document problems without
                // throwing, so the read can continue past warnings.
                if (!string.IsNullOrEmpty(SchemaResource))
                {
                    // select the XML schema to be used
                    XmlTextReader schemaReader = new XmlTextReader(new StringReader(SchemaResource));
                    settings.Schemas.Add(null, schemaReader);
                    settings.Schemas.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);
                    settings.ValidationType = ValidationType.Schema;
                    settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallback);
                }
                reader = XmlReader.Create(textReader, settings);

                // read the entire XML file with validation
                reader.Read();
                // Reads to the end only to trigger validation; no data is kept.
                while (!reader.EOF)
                {
                    reader.Read();
                }
            }
            catch (Exception exception)
            {
                // Records the position reached when the read stopped. Line and column are 0 when
                // the XmlTextReader was never created, for example when the file cannot be opened.
                XmlValidationMessage message = new XmlValidationMessage(exception,
                    textReader != null ? textReader.LineNumber : 0, textReader != null ? textReader.LinePosition : 0);
                Messages.Add(message);
                message.Submit();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // save the validation logfile
            if (!string.IsNullOrEmpty(ValidationLogFile) && AnyWarning)
            {
                validationSucceeded = false;
                SaveValidationLogfile(ValidationLogFile);
            }
            return validationSucceeded;
        }

        public void ValidateData()
        {
            // Any other root type is not checked.
            if (RootElement is ContainerWorkflowType)
            {
                (RootElement as ContainerWorkflowType).Validate(XmlFile);
            }
        }

        public void PreLoadXmlFile()
        {
            XmlReader reader = null;
            try
            {
                FileStream file = new FileStream(XmlFile, FileMode.Open, FileAccess.Read);
                XmlTextReader textReader = new XmlTextReader(file);
                textReader.XmlResolver = null;

                // initialize the reader
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = false;
                settings.IgnoreProcessingInstructions = false;
                settings.IgnoreWhitespace = true;
                settings.CloseInput = true;

                reader = XmlReader.Create(textReader, settings);

                // first read the xml declaration
                if (reader.Read() && !reader.EOF && reader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    // determine the XmlEncoding
                    string value = reader.Value.ToLower();
                    if (value.Contains("\"utf-8\""))
                    {
                        XmlEncoding = Encoding.UTF8;
                    }
                    if (value.Contains("\"utf-16\""))
                    {
                        XmlEncoding = Encoding.Unicode;
                    }
                    if (value.Contains("\"utf-32\""))
                    {
                        XmlEncoding = Encoding.UTF32;
                    }
                }

                // Cleared so that loading the same document object twice does not duplicate
                // entries.
                Comments.Clear();
                ProcessingInstructions.Clear();

                // read comments and processing instructions before the root element
                while (!reader.EOF && reader.NodeType != XmlNodeType.Element)
                {
                    // read the next xml node
                    reader.Read();

                    // pass comments and processing instructions to the document
                    if (reader.NodeType == XmlNodeType.Comment)
                    {
                        Comments.Add(reader.Value);
                    }
                    else if (reader.NodeType == XmlNodeType.ProcessingInstruction)
                    {
                        ProcessingInstructions.Add(reader.Name, reader.Value);
                    }
                }

                // scan the attributes of the root element
                if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    // assume the standard XmlSchema instance name, but actually it should be mapped according
                    // to the XmlSchema namespace http://www.w3.org/2001/XMLSchema-instance. In fact we should
                    // find a namespace declaration attribute (like xmlns:xsi) and quit this, if we don't find one
                    // for the XMLSchema instance (like ... xmlns:anyPrefix="http://www.w3.org/2001/XMLSchema-instance").
                    // Then, this is not a valid XML 1.0 i/o file and thus we read and validate the data incorrectly!!!
                    // However, Xerces, .NET and Java don't indicate an error about this.
                    string xmlSchemaInstancePrefix = "xsi";

                    // Attributes are handled in document order, so the last of schemaLocation,
                    // xmlns or xmlns:prefix decides NamespaceUrl.
                    while (reader.MoveToNextAttribute())
                    {
                        if (reader.LocalName == "schemaLocation")
                        {
                            // Remembers the actual prefix of schemaLocation, so that an xmlns
                            // declaration for that prefix coming later is skipped rather than
                            // taken as the workflow namespace.
                            xmlSchemaInstancePrefix = reader.Prefix;

                            // example: schemaLocation="http://www.tornetec.de/ContainerWorkflow/1.1.0 ContainerWorkflow_Spec_V1.1.0.xsd"
                            string schemaLocation = reader.ReadContentAsString();
                            int ix = schemaLocation.IndexOf(' ');
                            // ix > 0 also excludes a leading space: " a b" is taken whole as
                            // NamespaceUrl, and SchemaFile keeps its previous value.
                            if (ix > 0)
                            {
                                // second part of the string contains the location of the XML schema definition file
                                // first part contains the URL of the namespace in that file
                                NamespaceUrl = schemaLocation.Substring(0, ix);
                                SchemaFile = schemaLocation.Substring(ix + 1);
                            }
                            else
                            {
                                NamespaceUrl = schemaLocation;
                            }
                        }
                        else if (reader.Prefix == "xmlns" && reader.LocalName == xmlSchemaInstancePrefix)
                        {
                            // skip the builtin namespace definitions
                        }
                        else if (reader.Name == "xmlns")
                        {
                            // default namespace definition: xmlns="http://www.tornetec.de/ContainerWorkflow/1.1.0"
                            NamespacePrefix = string.Empty;
                            NamespaceUrl = reader.ReadContentAsString();
                        }
                        else if (reader.Name.StartsWith("xmlns"))
                        {
                            // named namespace prefix definition: xmlns:dsp="http://www.tornetec.de/ContainerWorkflow/1.1.0"
                            NamespacePrefix = reader.LocalName;
                            NamespaceUrl = reader.ReadContentAsString();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Parse failures are turned into messages by ValidateXmlFile and not rethrown.
                // ManageSettings then runs with whatever NamespaceUrl holds, and LoadXmlFile's
                // AnyError check stops the load.
                if ((UseValidation && exception is XmlException) || exception is FormatException)
                {
                    // validate and perform some preliminary checks
                    ValidateXmlFile();
                }
                else
                {
                    // pass the exception to the caller
                    throw;
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Used only by ValidateXmlFile. It records every schema or document event, warning or
        /// error, as a submitted message and never throws.
        /// </summary>
        private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            XmlValidationMessage message = new XmlValidationMessage(args);
            Messages.Add(message);
            message.Submit();
        }

        private void XmlFileValidationCallback(object sender, ValidationEventArgs args)
        {
            // This handler is attached only when UseValidation is true, so warnings here are
            // collected into Messages but not submitted.
            if (args.Severity == XmlSeverityType.Warning)
            {
                XmlValidationMessage message = new XmlValidationMessage(args);
                Messages.Add(message);
                if (!UseValidation)
                {
                    message.Submit();
                }
            }
            else
            {
                string message = string.Format("Error while reading XML file {0} (line={1},col={2}):{3}{4}",
                    XmlFile, args.Exception.LineNumber, args.Exception.LinePosition, Environment.NewLine, args.Message);
                // Throwing aborts ReadXmlFile at the first validation error; its catch then
                // re-reads the file with ValidateXmlFile to collect all errors.
                throw new FormatException(message);
            }
        }

        private void SchemaValidationCallback(object sender, ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Warning)
            {
                XmlValidationMessage message = new XmlValidationMessage(args);
                Messages.Add(message);
                if (!UseValidation)
                {
                    message.Submit();
                }
            }
            else
            {
                string message = string.Format("Error while compiling XML schema {0} (line={1},col={2}):{3}{4}",
                    XmlFile, args.Exception.LineNumber, args.Exception.LinePosition, Environment.NewLine, args.Message);
                // Raised while the schema set compiles, before any document data is read.
                throw new FormatException(message);
            }
        }

        public string GetValidationMessages()
        {
            if (Messages.Count == 0)
            {
                return string.Empty;
            }
            // At most ten messages are listed. With 13 messages, for example, the first ten
            // appear, followed by " ... 3 more warnings skipped ...".
            const int maxMessages = 10;
            StringBuilder message = new StringBuilder();
            message.Append("Error while reading XML file " + XmlFile + Environment.NewLine);
            int count = 0;
            for (; count < maxMessages && count < Messages.Count; count++)
            {
                message.Append(Messages[count].TlMessageText + Environment.NewLine);
            }
            if (Messages.Count > count)
            {
                message.Append(string.Format(" ... {0} more warnings skipped ...{1}", Messages.Count - count, Environment.NewLine));
            }
            return message.ToString();
        }

        public void SaveValidationLogfile(string logFile)
        {
            // No messages means no log file is written, so a log from an earlier run only
            // disappears through the deletes in ReadXmlFile and ValidateXmlFile.
            if (Messages.Count == 0)
            {
                return;
            }
            DateTime now = DateTime.Now;
            StringBuilder message = new StringBuilder();
            message.Append("Validation failed for XML file " + XmlFile + Environment.NewLine);
            // Local time, zero-padded as year.month.day hour:minute:second.
            message.Append("(" + String.Format("{0}.{1}.{2} {3}:{4}:{5}", now.Year.ToString("0000"), now.Month.ToString("00"),
                now.Day.ToString("00"), now.Hour.ToString("00"), now.Minute.ToString("00"), now.Second.ToString("00")) + ")");
            message.Append(Environment.NewLine + Environment.NewLine);

            // Each entry in Messages is cast to XmlValidationMessage.
            foreach (XmlValidationMessage validationMessage in Messages)
            {
                message.Append(validationMessage.TlMessageText + Environment.NewLine);
            }
            try
            {
                File.WriteAllText(logFile, message.ToString());
            }
            catch (Exception exception)
            {
                // A log that cannot be written is reported as its own message and does not fail
                // the validation call.
                new WritingLogFileFailedMessage(logFile, exception.Message).Submit();
            }
        }
    }
}
