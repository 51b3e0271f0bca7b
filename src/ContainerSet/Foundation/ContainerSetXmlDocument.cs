/*
 * Loads, validates and saves container set XML files with the ".cts" extension, wrapping
 * System.Xml readers and writers around a root object that reads and writes its own content.
 * Loading runs in a fixed order: a preload pass reads the prolog and root attributes to learn
 * encoding, comments, processing instructions, namespace and schema file; the namespace then
 * selects the root object and embedded schema; a validating read fills the root object; finally
 * the root object's data checks run. Every step adds problems to one shared message list, and the
 * AnyError and AnyWarning flags over that list decide whether later steps run. Saving writes the
 * captured prolog back ahead of the root element, and a separate validation pass can write all
 * collected messages to a log file next to the document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Properties;
using System.Xml.Schema;
using System.Collections;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation
{
    #region class ContainerSetXmlDocument

    /// <summary>
    /// Instances carry state between calls (messages, namespace, root object, prolog items), so the
    /// order in which methods are called changes their results.
    /// </summary>
    public class ContainerSetXmlDocument
    {
        #region constructors

        public ContainerSetXmlDocument()
        {

        }

        /// <summary>
        /// Goes through the XmlFile setter, so the ".cts" extension is enforced here as well.
        /// </summary>
        public ContainerSetXmlDocument(string xmlFile)
        {
            this.XmlFile = xmlFile;
        }

        #endregion


        #region public properties

        private string _xmlFile = string.Empty;

        public string XmlFile
        {
            get
            {
                return this._xmlFile;
            }
            set
            {
                // The extension check ignores case and only ever appends, e.g. "sets/a.xml"
                // becomes "sets/a.xml.cts" while "a.CTS" stays unchanged; null or empty is stored
                // as given.
                this._xmlFile = value;
                if (!string.IsNullOrEmpty(this._xmlFile))
                {
                    string extension = Path.GetExtension(this._xmlFile);
                    if (string.IsNullOrEmpty(extension) || extension.ToLower() != ".cts")
                    {
                        this._xmlFile += ".cts";
                    }
                }
            }
        }

        /// <summary>
        /// Prefix, namespace, encoding, root name and schema file start from the XmlFormatHelpers
        /// defaults and are overwritten by PreLoadXmlFile from what the file itself declares.
        /// </summary>
        private string _namespacePrefix = XmlFormatHelpers.NamespacePrefix;

        public string NamespacePrefix
        {
            get
            {
                return this._namespacePrefix;
            }
            set
            {
                this._namespacePrefix = value;
            }
        }

        private string _namespaceUrl = XmlFormatHelpers.NamespaceUrl;

        public string NamespaceUrl
        {
            get
            {
                return this._namespaceUrl;
            }
            set
            {
                this._namespaceUrl = value;
            }
        }

        /// <summary>
        /// Comments found before the root element; PreLoadXmlFile refills the list and WriteXmlFile
        /// emits it in list order ahead of the root.
        /// </summary>
        private readonly IList<string> _comments = new List<string>();

        public IList<string> Comments
        {
            get
            {
                return this._comments;
            }
        }

        /// <summary>
        /// Processing instructions keyed by target name; as a SortedDictionary it writes them back
        /// ordered by target rather than in file order, and each target can appear only once.
        /// </summary>
        private readonly IDictionary<string, string> _processingInstructions = new SortedDictionary<string, string>();

        public IDictionary<string, string> ProcessingInstructions
        {
            get
            {
                return this._processingInstructions;
            }
        }

        private Encoding _xmlEncoding = XmlFormatHelpers.XmlEncoding;

        public Encoding XmlEncoding
        {
            get
            {
                return this._xmlEncoding;
            }
            set
            {
                this._xmlEncoding = value;
            }
        }

        /// <summary>
        /// Set by ManageSettings and null until then; ReadXmlFile calls into it without a null
        /// check, so ManageSettings has to run first.
        /// </summary>
        private IContainerSetRootElement _rootElement = null;

        public IContainerSetRootElement RootElement
        {
            get
            {
                return this._rootElement;
            }
            set
            {
                this._rootElement = value;
            }
        }

        private string _rootElementName = XmlFormatHelpers.RootElementName;

        public string RootElementName
        {
            get
            {
                return this._rootElementName;
            }
            set
            {
                this._rootElementName = value;
            }
        }

        /// <summary>
        /// Holds the XSD text itself, which is read through a StringReader, not a path; null means
        /// no schema is known for the namespace.
        /// </summary>
        private string _schemaResource = null;

        public string SchemaResource
        {
            get
            {
                return this._schemaResource;
            }
            set
            {
                this._schemaResource = value;
            }
        }

        /// <summary>
        /// Written into xsi:schemaLocation after the namespace; it is used only for output, never
        /// for validation.
        /// </summary>
        private string _schemaFile = XmlFormatHelpers.SchemaFile;

        public string SchemaFile
        {
            get
            {
                return this._schemaFile;
            }
            set
            {
                this._schemaFile = value;
            }
        }

        private string _schemaFolder = null;

        public string SchemaFolder
        {
            get
            {
                return this._schemaFolder;
            }
            set
            {
                this._schemaFolder = value;
            }
        }

        /// <summary>
        /// When true, an unknown namespace or a missing schema aborts with FormatException; when
        /// false, unknown namespaces still load into a ContainerSetType without any schema check.
        /// </summary>
        private bool _useValidation = true;

        public bool UseValidation
        {
            get
            {
                return this._useValidation;
            }
            set
            {
                this._useValidation = value;
            }
        }

        /// <summary>
        /// Shared by all steps; LoadXmlFile, SaveXmlFile and ValidateXmlFile each clear it first,
        /// so it reflects only the latest operation.
        /// </summary>
        private readonly IList<IRawMessage> _messages = new List<IRawMessage>();

        public IList<IRawMessage> Messages
        {
            get
            {
                return this._messages;
            }
        }

        /// <summary>
        /// True for a warning or any of the three more serious severities; other severities in the
        /// list are not counted.
        /// </summary>
        public bool AnyWarning
        {
            get
            {
                foreach (IRawMessage message in this.Messages)
                {
                    if (message.Severity == Severity.Warning
                        || message.Severity == Severity.Error
                        || message.Severity == Severity.SevereError
                        || message.Severity == Severity.SystemError)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same scan as AnyWarning, but warnings alone don't count.
        /// </summary>
        public bool AnyError
        {
            get
            {
                foreach (IRawMessage message in this.Messages)
                {
                    if (message.Severity == Severity.Error
                        || message.Severity == Severity.SevereError
                        || message.Severity == Severity.SystemError)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private string _validationLogFile = string.Empty;

        public string ValidationLogFile
        {
            get
            {
                // An empty stored value means the path is derived from the document, e.g. "a.cts"
                // gives "a.cts.log"; a stored null is returned as null, which the callers'
                // IsNullOrEmpty checks treat as no log.
                if (this._validationLogFile == String.Empty)
                {
                    return this.XmlFile + ".log";
                }
                else
                {
                    return this._validationLogFile;
                }
            }
            set
            {
                this._validationLogFile = value;
            }
        }

        #endregion


        #region methods

        /// <summary>
        /// Reports a missing file both by return value and by adding and submitting a
        /// FileNotFoundMessage.
        /// </summary>
        public virtual bool CheckExists()
        {
            if (File.Exists(this.XmlFile))
            {
                return true;
            }
            else
            {
                IRawMessage message = new FileNotFoundMessage(this.XmlFile);
                this.Messages.Add(message);
                message.Submit();
                return false;
            }
        }

        public void ManageSettings()
        {
            // Must run before the switch because it replaces NamespaceUrl with the namespace
            // declared in the file; if the preload swallowed a parse error, whatever NamespaceUrl
            // held before is used.
            this.PreLoadXmlFile();

            String newNamespce = this.NamespaceUrl;
            // Only this exact namespace string has an embedded schema; the match is ordinal and
            // case-sensitive.
            switch (newNamespce)
            {
                case "http://www.tornetec.de/ContainerSet/1.0.0":
                    this.RootElement = new ContainerSetType();
                    this.SchemaResource = Resources.ContainerSet_V100;
                    break;
                default:
                    if (this.UseValidation)
                    {
                        // Not caught here; LoadXmlFile turns it into a reading-failed message.
                        throw new FormatException("Unsupported XML schema namespace: " + this.NamespaceUrl);
                    }
                    else
                    {
                        this.RootElement = new ContainerSetType();
                        this.SchemaResource = null;
                    }
                    break;
            }
        }

        #region write XML files

        public void WriteXmlFile()
        {
            XmlTextWriter xmlTextWriter = null;
            string oldNamespace;
            // set namespace URL according to settings
            if (this.RootElement is ContainerSetType)
            {
                // XmlFormatHelpers.NamespaceUrl is static and shared; it is switched to this
                // document's namespace for the duration of the write so WriteAsXml emits it, and
                // the finally block puts the old value back.
                oldNamespace = XmlFormatHelpers.NamespaceUrl;
                XmlFormatHelpers.NamespaceUrl = this.NamespaceUrl;
            }
            else
            {
                // Any other root type, null included, writes nothing and adds no message.
                return;
            }
            // write XML file
            try
            {
                // create folder if missing
                string xmlFolderName = Path.GetDirectoryName(this.XmlFile);
                // Path.GetDirectoryName yields an empty string for a bare file name, meaning the
                // current directory, so no folder is created.
                if (!string.IsNullOrEmpty(xmlFolderName))
                {
                    DirectoryInfo xmlFolder = new DirectoryInfo(xmlFolderName);
                    if (!xmlFolder.Exists)
                    {
                        xmlFolder.Create();
                    }
                }
                // write XML
                FileStream _xmlFileStream = new FileStream(this.XmlFile, FileMode.Create, FileAccess.Write);
                // The FileStream above uses FileMode.Create, which truncates an existing file.
                // Output order is declaration, comments, processing instructions, then the root
                // element whose xsi:schemaLocation is "namespace schemafile", the same
                // space-separated form PreLoadXmlFile splits when reading.
                xmlTextWriter = new XmlTextWriter(_xmlFileStream, this.XmlEncoding);
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 2;
                xmlTextWriter.QuoteChar = '\"';
                // set document start
                xmlTextWriter.WriteStartDocument();
                // add comments
                foreach (string comment in this.Comments)
                {
                    xmlTextWriter.WriteComment(comment);
                }
                // add processing instructions
                foreach (KeyValuePair<string, string> prc in this.ProcessingInstructions)
                {
                    xmlTextWriter.WriteProcessingInstruction(prc.Key, prc.Value);
                }
                // set element start tag
                xmlTextWriter.WriteStartElement(this.NamespacePrefix, this.RootElementName, this.NamespaceUrl);
                // set reference to XML schema
                xmlTextWriter.WriteAttributeString(
                    "xsi",
                    "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                    this.NamespaceUrl + " " + this.SchemaFile);
                // write data
                this.RootElement.WriteAsXml(xmlTextWriter);
                // set element end tag
                xmlTextWriter.WriteEndElement();
            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    // Closing the writer closes open elements and flushes and closes the file
                    // stream.
                    xmlTextWriter.Close();
                }
                // reset namespace URL
                if (this.RootElement is ContainerSetType)
                {
                    // Runs even when writing threw, so a failed save leaves the shared namespace
                    // as it was.
                    XmlFormatHelpers.NamespaceUrl = oldNamespace;
                }
            }
        }

        /// <summary>
        /// Serializes one element, wrapped in a tag of the given name, to a string without an XML
        /// declaration. Unlike WriteXmlFile it uses the static XmlFormatHelpers prefix and
        /// namespace, so it follows whatever those hold at call time.
        /// </summary>
        public static string WriteXmlString(IContainerSetObject element, string elementName)
        {
            StringBuilder stringBuilder = new StringBuilder();
            XmlWriter xmlTextWriter = null;
            try
            {
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.OmitXmlDeclaration = true;
                xmlTextWriter = XmlWriter.Create(stringBuilder, xmlWriterSettings);
                xmlTextWriter.WriteStartElement(XmlFormatHelpers.NamespacePrefix, elementName, XmlFormatHelpers.NamespaceUrl);
                element.WriteAsXml(xmlTextWriter);
                xmlTextWriter.WriteEndElement();
            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    xmlTextWriter.Close();
                }
            }
            return stringBuilder.ToString();
        }

        #endregion

        #region read XML files

        public void ReadXmlFile()
        {
            XmlReader xmlReader = null;

            // With validation on, ManageSettings must already have found a schema for the
            // namespace; without one the read refuses to start.
            if (this.UseValidation && string.IsNullOrEmpty(this.SchemaResource))
            {
                throw new FormatException("Cannot validate the XML document. No XML schema found for namespace: " + this.NamespaceUrl);
            }

            // Removes the log from an earlier run so that an old log isn't taken for this run's
            // result.
            if (!string.IsNullOrEmpty(this.ValidationLogFile) && File.Exists(this.ValidationLogFile))
            {
                File.Delete(this.ValidationLogFile);
            }

            try
            {
                FileStream fileStream = new FileStream(this.XmlFile, FileMode.Open, FileAccess.Read);
                XmlTextReader xmlTextReader = new XmlTextReader(fileStream);
                // A null resolver stops the reader from fetching external DTDs or entities the
                // file refers to.
                xmlTextReader.XmlResolver = null;
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                // Comments, processing instructions and whitespace were already captured by
                // PreLoadXmlFile, so this reader passes only content nodes to the root object.
                xmlReaderSettings.IgnoreComments = true;
                xmlReaderSettings.IgnoreProcessingInstructions = true;
                xmlReaderSettings.IgnoreWhitespace = true;
                xmlReaderSettings.CloseInput = true;

                if (this.UseValidation)
                {
                    // add schema
                    XmlTextReader schemaStream = new XmlTextReader(new StringReader(this.SchemaResource));
                    // With a null target namespace, the schema's own targetNamespace is used.
                    xmlReaderSettings.Schemas.Add(null, schemaStream);
                    // Schema compile warnings are collected; compile errors throw FormatException
                    // out of SchemaValidationCallback.
                    xmlReaderSettings.Schemas.ValidationEventHandler += new ValidationEventHandler(this.SchemaValidationCallback);
                    // set validation hook
                    xmlReaderSettings.ValidationType = ValidationType.Schema;
                    // Without ReportValidationWarnings the handler would receive errors only.
                    xmlReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    // Document errors come back as a FormatException thrown by
                    // XmlFileValidationCallback, which aborts the read and lands in the catch
                    // below.
                    xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(this.XmlFileValidationCallback);
                }

                xmlReader = XmlReader.Create(xmlTextReader, xmlReaderSettings);
                // The entry maps the validating reader to its underlying XmlTextReader only while
                // ReadFromXml runs; finally removes it.
                XmlFormatHelpers.XmlReaderMappings.Add(xmlReader, xmlTextReader);

                // set read pointer on root element
                xmlReader.Read();
                // Skips the declaration and any other leading nodes; an empty file reaches EOF and
                // leaves RootElement untouched.
                while (!xmlReader.EOF && xmlReader.NodeType != XmlNodeType.Element)
                {
                    xmlReader.Read();
                }

                // read into ContainerSetType element
                if (!xmlReader.EOF && xmlReader.NodeType == XmlNodeType.Element)
                {
                    // ReadFromXml receives the reader positioned on the root start tag.
                    this.RootElement.ReadFromXml(xmlReader);
                }
            }
            catch (Exception exception)
            {
                // Parsed as (UseValidation and XmlException) or FormatException. In those cases
                // ValidateXmlFile re-reads the file and collects every problem instead of stopping
                // at the first; if that pass records an error the exception is dropped and the
                // errors stay in Messages for LoadXmlFile, otherwise the original exception is
                // rethrown.
                if (this.UseValidation && exception is XmlException
                    || exception is FormatException)
                {
                    this.ValidateXmlFile();
                    if (!this.AnyError)
                    {
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                    // Removing the entry after Close keeps the static mapping from holding closed
                    // readers.
                    XmlFormatHelpers.XmlReaderMappings.Remove(xmlReader);
                }
            }
        }

        #endregion

        #region document handling functions

        /// <summary>
        /// Runs ManageSettings, ReadXmlFile and ValidateData in that order, stopping after any step
        /// that leaves an error in Messages. No exception escapes: a failure becomes a
        /// ReadingXmlFileFailedMessage carrying the exception text and the log path.
        /// </summary>
        public void LoadXmlFile()
        {
            this.Messages.Clear();
            // The context returned here is queried with AnyWarning once the steps are done.
            IMessageContext messageContext = new StartContextMessageWithFileName("Reading container set ", this.XmlFile).Submit();

            try
            {
                this.ManageSettings();
                if (!this.AnyError)
                {
                    this.ReadXmlFile();
                    if (!this.AnyError)
                    {
                        this.ValidateData();
                    }
                }
            }
            catch (Exception exception)
            {
                IRawMessage message = ReadingXmlFileFailedMessage.Create(this.XmlFile, exception.Message, this.ValidationLogFile);
                this.Messages.Add(message);
                message.Submit();
                return;
            }
            // Also reached when a step recorded errors without throwing; the added message then
            // refers to the validation log.
            if (messageContext.AnyWarning)
            {
                IRawMessage message = ReadingXmlFileFailedMessage.Create(this.XmlFile, this.ValidationLogFile);
                this.Messages.Add(message);
                message.Submit();
            }
        }


        /// <summary>
        /// Writes the file and turns any exception into a WritingXmlFileFailedMessage instead of
        /// throwing.
        /// </summary>
        public void SaveXmlFile()
        {
            this.Messages.Clear();
            IMessageContext messageContext = new StartContextMessageWithFileName("Writing container set ", this.XmlFile).Submit();
            messageContext.RemoveIfEmpty = true;
            try
            {
                this.WriteXmlFile();
            }
            catch (Exception exception)
            {
                IRawMessage message = new WritingXmlFileFailedMessage(this.XmlFile, exception.Message);
                this.Messages.Add(message);
                message.Submit();
                return;
            }
            if (messageContext.AnyWarning)
            {
                IRawMessage message = ReadingXmlFileFailedMessage.Create(this.XmlFile, this.ValidationLogFile);
                this.Messages.Add(message);
                message.Submit();
            }
        }
      
        /// <summary>
        /// Re-reads the whole file against the schema, if one is set, collecting every schema
        /// problem instead of stopping at the first. Returns false only when a log path exists and
        /// at least one warning or worse was collected; in that case the log is written.
        /// </summary>
        public bool ValidateXmlFile()
        {
            bool isValid = true;
            XmlReader xmlReader = null;
            XmlTextReader xmlTextReader = null;

            // Clearing here means anything recorded before the call, e.g. by ReadXmlFile, is
            // replaced by this pass's results.
            this.Messages.Clear();
            if (!string.IsNullOrEmpty(this.ValidationLogFile) && File.Exists(this.ValidationLogFile))
            {
                File.Delete(this.ValidationLogFile);
            }

            try
            {
                FileStream fileStream = new FileStream(this.XmlFile, FileMode.Open, FileAccess.Read);
                xmlTextReader = new XmlTextReader(fileStream);
                xmlTextReader.XmlResolver = null;
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.IgnoreComments = true;
                xmlReaderSettings.IgnoreProcessingInstructions = true;
                xmlReaderSettings.IgnoreWhitespace = true;
                xmlReaderSettings.CloseInput = true;

                if (!string.IsNullOrEmpty(this.SchemaResource))
                {
                    // add schema
                    XmlTextReader schemaStream = new XmlTextReader(new StringReader(this.SchemaResource));
                    xmlReaderSettings.Schemas.Add(null, schemaStream);
                    // Schema and document events both go to ValidationCallback, which only records
                    // them, so validation carries on to the end of the file.
                    xmlReaderSettings.Schemas.ValidationEventHandler += new ValidationEventHandler(this.ValidationCallback);
                    // set validation hook
                    xmlReaderSettings.ValidationType = ValidationType.Schema;
                    xmlReaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(this.ValidationCallback);
                }
                xmlReader = XmlReader.Create(xmlTextReader, xmlReaderSettings);

                // read over file
                xmlReader.Read();
                // Nodes are read and discarded; reading through to EOF is what raises every
                // validation event.
                while (!xmlReader.EOF)
                {
                    xmlReader.Read();
                }
            }
            catch (Exception exception)
            {
                // Well-formedness errors end the pass here; the position comes from the underlying
                // text reader, or 0,0 if the file could not even be opened.
                int lineNumber = xmlTextReader != null ? xmlTextReader.LineNumber : 0;
                int linePosition = xmlTextReader != null ? xmlTextReader.LinePosition : 0;
                XmlValidationMessage message = new XmlValidationMessage(exception, lineNumber, linePosition);
                this.Messages.Add(message);
                message.Submit();
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }

            if (!string.IsNullOrEmpty(this.ValidationLogFile) && this.AnyWarning)
            {
                isValid = false;
                this.SaveValidationLogfile(this.ValidationLogFile);
            }
            return isValid;
        }

        public void ValidateData()
        {
            // Only a ContainerSetType root has data checks; the file path is passed along to them.
            if (this.RootElement is ContainerSetType)
            {
                ((ContainerSetType)this.RootElement).Validate(this.XmlFile);
            }
        }

        #endregion


        #region helpers

        /// <summary>
        /// First, shallow pass: captures encoding, comments, processing instructions and the root
        /// element's namespace attributes without reading content, so that ManageSettings can
        /// choose the root object and schema.
        /// </summary>
        public void PreLoadXmlFile()
        {
            XmlReader xmlReader = null;
            // Cleared first so repeated loads don't pile up earlier prolog items.
            this.Comments.Clear();
            this.ProcessingInstructions.Clear();
            try
            {
                FileStream fileStream = new FileStream(this.XmlFile, FileMode.Open, FileAccess.Read);
                XmlTextReader xmlTextReader = new XmlTextReader(fileStream);
                xmlTextReader.XmlResolver = null;
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.IgnoreComments = false;
                xmlReaderSettings.IgnoreProcessingInstructions = false;
                xmlReaderSettings.IgnoreWhitespace = true;
                xmlReaderSettings.CloseInput = true;

                xmlReader = XmlReader.Create(xmlTextReader, xmlReaderSettings);

                // get comments and processing instructions
                // read XML declaration
                if (xmlReader.Read() && !xmlReader.EOF && xmlReader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    // The declaration's value holds its pseudo-attributes, e.g. version="1.0"
                    // encoding="UTF-8"; after lowercasing, the double-quoted "utf-8" matches and
                    // selects UTF8. Single-quoted or other encodings keep the current XmlEncoding,
                    // and if several names matched, the later check wins.
                    string root = xmlReader.Value.ToLower();
                    if (root.Contains("\"utf-8\""))
                    {
                        this.XmlEncoding = Encoding.UTF8;
                    }
                    if (root.Contains("\"utf-16\""))
                    {
                        // UnicodeEncoding with default arguments is UTF-16 little-endian with a
                        // byte order mark.
                        this.XmlEncoding = new UnicodeEncoding();
                    }
                    if (root.Contains("\"utf-32\""))
                    {
                        this.XmlEncoding = new UTF32Encoding();
                    }
                }

                // Collects comments and processing instructions up to the root start tag, checking
                // the type of each node right after reading it.
                while (!xmlReader.EOF && xmlReader.NodeType != XmlNodeType.Element)
                {
                    xmlReader.Read();
                    if (xmlReader.NodeType == XmlNodeType.Comment)
                    {
                        this.Comments.Add(xmlReader.Value);
                    }
                    else if (xmlReader.NodeType == XmlNodeType.ProcessingInstruction)
                    {
                        // Dictionary Add throws ArgumentException on a repeated target name; that
                        // is not one of the types handled below, so it propagates.
                        this.ProcessingInstructions.Add(xmlReader.Name, xmlReader.Value);
                    }
                }

                // read into root element
                if (!xmlReader.EOF && xmlReader.NodeType == XmlNodeType.Element)
                {
                    // get namespace information
                    string xsiPrefix = "xsi";
                    // Attribute order matters: each namespace attribute overwrites NamespaceUrl,
                    // so the last matching attribute wins.
                    while (xmlReader.MoveToNextAttribute())
                    {
                        if (xmlReader.LocalName == "schemaLocation")
                        {
                            xsiPrefix = xmlReader.Prefix;
                            string schemaLocation = xmlReader.ReadContentAsString();
                            // Splits at the first space, e.g. "urn:a/1.0 Set.xsd" gives namespace
                            // "urn:a/1.0" and schema file "Set.xsd"; with no space, or a leading
                            // space at index 0, the whole value becomes the namespace and
                            // SchemaFile keeps its value.
                            int namespaceEnd = schemaLocation.IndexOf(' ');
                            if (namespaceEnd > 0)
                            {
                                this.NamespaceUrl = schemaLocation.Substring(0, namespaceEnd);
                                this.SchemaFile = schemaLocation.Substring(namespaceEnd + 1);
                            }
                            else
                            {
                                this.NamespaceUrl = schemaLocation;
                            }
                        }
                        else if (xmlReader.Prefix == "xmlns"
                            && xmlReader.LocalName == xsiPrefix)
                        {
                            // ignore xsi prefix definition
                        }
                        else if (xmlReader.Name == "xmlns")
                        {
                            // A default namespace declaration means the root is unprefixed, so an
                            // empty prefix is kept for writing back.
                            this.NamespacePrefix = string.Empty;
                            this.NamespaceUrl = xmlReader.ReadContentAsString();
                        }
                        else if (xmlReader.Name.StartsWith("xmlns"))
                        {
                            // For "xmlns:cs" LocalName is "cs", which becomes the prefix used when
                            // writing.
                            this.NamespacePrefix = xmlReader.LocalName;
                            this.NamespaceUrl = xmlReader.ReadContentAsString();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Same test as in ReadXmlFile, but nothing is rethrown here; the validation pass
                // records what went wrong and ManageSettings continues with whatever was read so
                // far.
                if (this.UseValidation && exception is XmlException
                    || exception is FormatException)
                {
                    this.ValidateXmlFile();
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Records and submits every schema or document event as it comes; ValidateXmlFile uses it
        /// to gather a full list.
        /// </summary>
        private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            XmlValidationMessage message = new XmlValidationMessage(args);
            this.Messages.Add(message);
            message.Submit();
        }

        private void XmlFileValidationCallback(object sender, ValidationEventArgs args)
        {
            // Warnings are kept in Messages and counted by AnyWarning; any error becomes a
            // FormatException, so reading stops at the first error.
            if (args.Severity == XmlSeverityType.Warning)
            {
                XmlValidationMessage message = new XmlValidationMessage(args);
                this.Messages.Add(message);
                if (!this.UseValidation)
                {
                    message.Submit();
                }
            }
            else
            {
                // Gives e.g. "Error while reading XML file a.cts (line=12,col=5):" followed by the
                // validator's text on a new line.
                string errorMsg = string.Format(
                    "Error while reading XML file {0} (line={1},col={2}):" + Environment.NewLine + "{3}",
                    this.XmlFile,
                    args.Exception.LineNumber, args.Exception.LinePosition,
                    args.Message);
                throw new FormatException(errorMsg);
            }
        }

        /// <summary>
        /// Same policy as XmlFileValidationCallback, applied to events raised while the embedded
        /// schema is compiled.
        /// </summary>
        private void SchemaValidationCallback(object sender, ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Warning)
            {
                XmlValidationMessage message = new XmlValidationMessage(args);
                this.Messages.Add(message);
                if (!this.UseValidation)
                {
                    message.Submit();
                }
            }
            else
            {
                string errorMsg = string.Format(
                    "Error while compiling XML schema {0} (line={1},col={2}):" + Environment.NewLine + "{3}",
                    this.XmlFile,
                    args.Exception.LineNumber, args.Exception.LinePosition,
                    args.Message);
                throw new FormatException(errorMsg);
            }
        }

        /// <summary>
        /// Builds display text of at most ten messages under a header line; returns empty when
        /// there are none.
        /// </summary>
        public string GetValidationMessages()
        {
            if (this.Messages.Count == 0)
            {
                return string.Empty;
            }

            int maxMessages = 10;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Error while reading XML file " + this.XmlFile + Environment.NewLine);

            int i = 0;
            while (i < maxMessages && i < this.Messages.Count)
            {
                stringBuilder.Append(this.Messages[i].TlMessageText
                    + Environment.NewLine);
                i++;
            }
            // E.g. 13 messages give ten lines followed by " ... 3 more warnings skipped ...".
            if (this.Messages.Count > i)
            {
                stringBuilder.Append(
                    string.Format(" ... {0} more warnings skipped ..." + Environment.NewLine,
                    this.Messages.Count - i));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes every collected message to the log under a header with the file name and the
        /// local time as year.month.day hour:minute:second. An empty list writes nothing and leaves
        /// any existing file in place.
        /// </summary>
        public void SaveValidationLogfile(string logFile)
        {
            if (this.Messages.Count == 0)
            {
                return;
            }

            DateTime now = DateTime.Now;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Validation failed for XML file " + this.XmlFile + Environment.NewLine);
            stringBuilder.Append("(" +
                string.Format("{0}.{1}.{2} {3}:{4}:{5}",
                now.Year.ToString("0000"), now.Month.ToString("00"), now.Day.ToString("00"),
                now.Hour.ToString("00"), now.Minute.ToString("00"), now.Second.ToString("00")) +
                ")");
            stringBuilder.Append(Environment.NewLine + Environment.NewLine);
            foreach (XmlValidationMessage message in this.Messages)
            {
                stringBuilder.Append(message.TlMessageText + Environment.NewLine);
            }
            try
            {
                File.WriteAllText(logFile, stringBuilder.ToString());
            }
            catch (Exception exception)
            {
                // A failure to write the log is submitted as its own message but not added to
                // Messages, so AnyError and AnyWarning are unaffected.
                WritingLogFileFailedMessage message = new WritingLogFileFailedMessage(logFile, exception.Message);
                message.Submit();
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
