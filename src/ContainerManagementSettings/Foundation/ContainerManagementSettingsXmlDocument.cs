using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Text;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Properties;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation
{
  /////////////////////////////////////////////////////////////////////////////
  //
  /// <summary>
  /// Provides function for managing container management settings in a XML file.
  /// </summary>
  /////////////////////////////////////////////////////////////////////////////
  public class ContainerManagementSettingsXmlDocument
  {
    private string _xmlFile = string.Empty;
    /// <summary>
    /// Each document copies the global defaults at construction, so later changes to
    /// XmlFormatHelpers do not affect existing documents.
    /// </summary>
    private string _namespacePrefix = XmlFormatHelpers.NamespacePrefix;
    private string _namespaceUrl = XmlFormatHelpers.NamespaceUrl;
    readonly private IList<string> _comments = new List<string>();
    /// <summary>
    /// Sorted by target name, so processing instructions are written back in name order rather than
    /// file order, and a duplicate target in a file makes Add throw.
    /// </summary>
    readonly private IDictionary<string, string> _processingInstructions = new SortedDictionary<string, string>();
    private Encoding _xmlEncoding = XmlFormatHelpers.XmlEncoding;
    private string _rootElementName = XmlFormatHelpers.RootElementName;
    private string _schemaFile = XmlFormatHelpers.SchemaFile;
    private bool _useValidation = true;
    readonly private IList<IRawMessage> _messages = new List<IRawMessage>();
    private string _validationLogFile = string.Empty;

    private IContainerManagementSettingsRootElement _rootElement;
    private string _schemaResource;
    private string _schemaFolder;

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerManagementSettingsXmlDocument"/> class.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public ContainerManagementSettingsXmlDocument()
    {
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerManagementSettingsXmlDocument"/> class.
    /// </summary>
    /// <param name="xmlFile">The XML file containing container management settings.</param>
    /////////////////////////////////////////////////////////////////////////////
    public ContainerManagementSettingsXmlDocument(string xmlFile)
    {
      this.XmlFile = xmlFile;
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Specifies the XML file containing container management settings.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public string XmlFile
    {
      get { return _xmlFile; }
      set
      {
        _xmlFile = value;
        if (!string.IsNullOrEmpty(_xmlFile))
        {
          string ext = Path.GetExtension(_xmlFile);
          // Any other extension gets ".xml" appended, e.g. "settings.txt" becomes
          // "settings.txt.xml" and "a.XML" stays as is.
          if (string.IsNullOrEmpty(ext) || ext.ToLower() != ".xml")
          {
            _xmlFile += ".xml";
          }
        }
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Namespace prefix for all settings elements.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public string NamespacePrefix
    {
      get { return _namespacePrefix; }
      set { _namespacePrefix = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Namespace URL for all settings elements.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public string NamespaceUrl
    {
      get { return _namespaceUrl; }
      set { _namespaceUrl = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// List of XML comments before the settings root element.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public IList<string> Comments
    {
      get { return _comments; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Dictionary of XML processing instructions before the settings root element.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public IDictionary<string, string> ProcessingInstructions
    {
      get { return _processingInstructions; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The encoding of the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public Encoding XmlEncoding
    {
      get { return _xmlEncoding; }
      set { _xmlEncoding = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The root element of the settings document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public IContainerManagementSettingsRootElement RootElement
    {
      get { return _rootElement; }
      set { _rootElement = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Name of the root element for all settings XML files.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public string RootElementName
    {
      get { return _rootElementName; }
      set { _rootElementName = value; }
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The schema resource of the schemaFile attribute of the root element for 
    /// all settings XML files.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public string SchemaResource
    {
      get { return _schemaResource; }
      set { _schemaResource = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The schemaFile attribute of the root element for all settings XML files.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public string SchemaFile
    {
      get { return _schemaFile; }
      set { _schemaFile = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The schemaLocation attribute folder of the root element for 
    /// all settings XML files.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public string SchemaFolder
    {
      get { return _schemaFolder; }
      set { _schemaFolder = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Indicates whether the XML file should be validated against the schema file.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public bool UseValidation
    {
      get { return _useValidation; }
      set { _useValidation = value; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Gets the messages reported by ManageSettings, ReadSettingsFile, WriteSettingsFile
    /// or ValidateSettingsFile.
    /// Empty if no warning or error occurred.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public IList<IRawMessage> Messages
    {
      get { return _messages; }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Indicates whether a warning or error occurred.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public bool AnyWarning
    {
      get
      {
        // Counts warnings and every error level; Info and other severities do not.
        foreach (var message in Messages)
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

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Indicates whether an error occurred.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public bool AnyError
    {
      get
      {
        foreach (var message in Messages)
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

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The file name of the xml validation logfile.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
	public string ValidationLogFile
	{
		get
		{
      // Only an exact empty string derives the log name, e.g. "a.xml" gives "a.xml.log"; null is
      // returned as null.
      if (_validationLogFile == string.Empty)
      {
        return XmlFile + ".log";
      }
			return _validationLogFile;
		}
		set { _validationLogFile = value; }
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Checks if the settings XML file exists.
    /// </summary>
    /// <returns>true if the XML file exists</returns>
    /////////////////////////////////////////////////////////////////////////////
		public virtual bool CheckExists()
		{
			if (File.Exists(this.XmlFile))
			{
				return true;
			}

			// The missing file is recorded in Messages as well as submitted, so AnyError reflects
			// it.
			IRawMessage errorMsg = new FileNotFoundMessage(this.XmlFile);
			this.Messages.Add(errorMsg);
			errorMsg.Submit();
			return false;
		}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Creates settings objects based on the namespace URL found in the XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public void ManageSettings()
    {
      // Must run before the switch: it overwrites NamespaceUrl from the file's xmlns and
      // schemaLocation attributes.
      PreLoadXmlFile();  // to retrieve namespace settings as soon as possible

      switch (this.NamespaceUrl)
      {
        case "http://www.tornetec.de/ContainerManagementSettings/1.0.0":
          RootElement = new V1.ContainerManagementSettingsType();
          SchemaResource = Resources.ContainerManagementSettings_V100;
          break;

        default:
          // With validation on, an unknown namespace is fatal; with it off, the file is read with
          // the V1 model and no schema.
          if (this.UseValidation)
          {
            throw new FormatException("Unsupported XML schema namespace: " + NamespaceUrl);
          }
          RootElement = new V1.ContainerManagementSettingsType();
          SchemaResource = null;    // skipping validation
          break;
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Writes the container management settings to the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public void WriteXmlFile()
    {
      XmlTextWriter xmlWriter = null;
      // Saves the global URL so the finally block can restore it after child elements have written
      // with this document's URL.
      string globalNamespaceUrl = RootElement is V1.ContainerManagementSettingsType ? XmlFormatHelpers.NamespaceUrl : null;
      if (RootElement is V1.ContainerManagementSettingsType)
      {
        XmlFormatHelpers.NamespaceUrl = NamespaceUrl;
      }
      else    // filling in no other root element types until now
      {
        // Other root types produce no file, and the global URL stays untouched.
        return;
      }

      try
      {
        // A bare file name gives an empty directory name, which DirectoryInfo rejects with an
        // exception, so no directory is created for it.
        string dirName = Path.GetDirectoryName(this.XmlFile);
        if (!string.IsNullOrEmpty(dirName))
        {
          DirectoryInfo dir = new DirectoryInfo(dirName);
          if (!dir.Exists)
          {
            dir.Create();
          }
        }
        FileStream writer = new FileStream(this.XmlFile, FileMode.Create, FileAccess.Write);

        xmlWriter = new XmlTextWriter(writer, this.XmlEncoding);
        xmlWriter.Formatting = Formatting.Indented;
        xmlWriter.Indentation = 2;
        xmlWriter.QuoteChar = '\"';
        // Comments and processing instructions must come before the root element, matching where
        // PreLoadXmlFile collected them.
        xmlWriter.WriteStartDocument();

        foreach (string comment in Comments)
        {
          xmlWriter.WriteComment(comment);
        }
        foreach (KeyValuePair<string, string> processingInstruction in ProcessingInstructions)
        {
          xmlWriter.WriteProcessingInstruction(processingInstruction.Key, processingInstruction.Value);
        }

        xmlWriter.WriteStartElement(NamespacePrefix, RootElementName, NamespaceUrl);
        //  one would expect to find "xsd:schemaLocation", but obviously
        //  "xsi:schemaLocation" is the right thing
        xmlWriter.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                                        NamespaceUrl + " " + SchemaFile);
        // Child elements take their namespace from XmlFormatHelpers.NamespaceUrl, which was set to
        // this document's URL above.
        RootElement.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();

        //  root element completed
      }
      finally
      {
        if (xmlWriter != null)
        {
          xmlWriter.Close();
        }
        if (RootElement is V1.ContainerManagementSettingsType)
        {
          XmlFormatHelpers.NamespaceUrl = globalNamespaceUrl;
        }
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Writes a container management settings object to a string.
    /// </summary>
    /// <param name="element">The container management settings object to write as XML.</param>
    /// <param name="elementName">The XML element name to write.</param>
    /////////////////////////////////////////////////////////////////////////////
    public static string WriteXmlString(IContainerManagementSettingsObject element, string elementName)
    {
      StringBuilder builder = new StringBuilder();
      XmlWriter xmlWriter = null;
      try
      {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.OmitXmlDeclaration = true;
        // The declaration is omitted so the result can be embedded as a fragment.
        xmlWriter = XmlWriter.Create(builder, settings);
        xmlWriter.WriteStartElement(XmlFormatHelpers.NamespacePrefix, elementName, XmlFormatHelpers.NamespaceUrl);
        element.WriteAsXml(xmlWriter);
        xmlWriter.WriteEndElement();
      }
      finally
      {
        if (xmlWriter != null)
        {
          xmlWriter.Close();
        }
      }
      return builder.ToString();
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Reads the container management settings from the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public void ReadXmlFile()
    {
      //  root element is contained in every settings file

      XmlReader xmlReader = null;

      // Checked before opening the file, so a missing schema fails without touching the validation
      // log.
      if (UseValidation && string.IsNullOrEmpty(SchemaResource))
      {
        throw new FormatException("Cannot validate the XML document. No XML schema found for namespace: " + NamespaceUrl);
      }

      if (!string.IsNullOrEmpty(ValidationLogFile) && File.Exists(ValidationLogFile))
      {
        File.Delete(ValidationLogFile);    // remove old log file
      }

      try
      {
        FileStream reader = new FileStream(this.XmlFile, FileMode.Open, FileAccess.Read);
        XmlTextReader textReader = new XmlTextReader(reader);
        // A null resolver stops external entities and DTD references from being fetched.
        textReader.XmlResolver = null;

        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        settings.IgnoreProcessingInstructions = true;
        settings.IgnoreWhitespace = true;
        settings.CloseInput = true;

        if (UseValidation)
        {
          //  compile XML schema (re-compilation for each file is necessary)
          XmlTextReader xs = new XmlTextReader(new StringReader(this.SchemaResource));
          // Schema errors while compiling go to SchemaValidationCallback, which throws
          // FormatException.
          settings.Schemas.Add(null, xs);
          settings.Schemas.ValidationEventHandler += SchemaValidationCallback;

          //  validate
          settings.ValidationType = ValidationType.Schema;
          settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
          settings.ValidationEventHandler += XmlFileValidationCallback;
        }

        xmlReader = XmlReader.Create(textReader, settings);

        // Registered so HandleXmlFormatError can report line and column for this reader.
        XmlFormatHelpers.XmlReaderMappings.Add(xmlReader, textReader);

        xmlReader.Read();
        // Skips the declaration and other leading nodes to reach the root element.
        while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element))
        {
          xmlReader.Read();
        }

        if (!xmlReader.EOF && xmlReader.NodeType == XmlNodeType.Element)
        {
          RootElement.ReadFromXml(xmlReader);
        }
      }
      catch (Exception ex)
      {
        // Precedence is (UseValidation && XmlException) || FormatException, so a FormatException
        // always triggers validation; the exception itself is then swallowed when the validation
        // result lands in Messages, and passed on when validation finds no error.
        if (this.UseValidation && ex is XmlException || ex is FormatException)    // give additional error information
        {
          this.ValidateXmlFile();
          if (!AnyError)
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
          xmlReader.Close();   //  will also close text reader
          // Removal is needed because the dictionary is static and would otherwise keep closed
          // readers alive.
          XmlFormatHelpers.XmlReaderMappings.Remove(xmlReader);
        }
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Loads the container management settings from the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public void LoadXmlFile()
    {
      // Messages are per load, so earlier results do not affect AnyError below.
      Messages.Clear();

      IMessageContext localContext = new StartContextMessageWithFileName("Reading container management settings ", XmlFile).Submit();

      try
      {
        ManageSettings();    // trigger settings creation, skip validation on exception

        // Skips reading if preloading already recorded an error, for example through validation.
        if (!AnyError)
        {
          ReadXmlFile();
        }
      }
      catch (Exception ex)
      {
        IRawMessage errorMsg = ReadingXmlFileFailedMessage.Create(XmlFile, ex.Message, 
                                                                  ValidationLogFile);
        Messages.Add(errorMsg);
        errorMsg.Submit();
        return;
      }

      // A warning in this context is reported as a read failure that points to the validation log.
      if (localContext.AnyWarning)
      {
        IRawMessage infoMsg = ReadingXmlFileFailedMessage.Create(this.XmlFile,
                                ValidationLogFile);
        Messages.Add(infoMsg);
        infoMsg.Submit();
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Saves the container management settings from the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public void SaveXmlFile()
    {
      Messages.Clear();

      IMessageContext localContext = new StartContextMessageWithFileName("Writing container management settings ", XmlFile).Submit();
      // The context is discarded if no message was submitted during the write.
      localContext.RemoveIfEmpty = true;

      try
      {
        WriteXmlFile();
      }
      catch (Exception ex)
      {
        IRawMessage errorMsg = new WritingXmlFileFailedMessage(XmlFile, ex.Message);
        Messages.Add(errorMsg);
        errorMsg.Submit();
        return;
      }

      if (localContext.AnyWarning)
      {
        IRawMessage infoMsg = ReadingXmlFileFailedMessage.Create(this.XmlFile, 
                                ValidationLogFile);
        Messages.Add(infoMsg);
        infoMsg.Submit();
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Reads and validates the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public bool ValidateXmlFile()
    {
      bool ret = true;

      XmlReader xmlReader = null;
      XmlTextReader textReader = null;

      // Clears earlier messages; when called from ReadXmlFile or PreLoadXmlFile this also drops
      // messages gathered there.
      Messages.Clear();

      if (!string.IsNullOrEmpty(ValidationLogFile) &&  File.Exists(ValidationLogFile))
      {
        File.Delete(ValidationLogFile);    // remove old log file
      }

      try
      {
        FileStream reader = new FileStream(this.XmlFile, FileMode.Open, FileAccess.Read);
        textReader = new XmlTextReader(reader);
        textReader.XmlResolver = null;

        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        settings.IgnoreProcessingInstructions = true;
        settings.IgnoreWhitespace = true;
        settings.CloseInput = true;

        // compile XML schema (re-compilation for each file is necessary)
        if (!string.IsNullOrEmpty(SchemaResource))
        {
          XmlTextReader xs = new XmlTextReader(new StringReader(this.SchemaResource));
          settings.Schemas.Add(null, xs);
          settings.Schemas.ValidationEventHandler += ValidationCallback;

          //  validate
          settings.ValidationType = ValidationType.Schema;
          settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
          settings.ValidationEventHandler += ValidationCallback;
        }

        xmlReader = XmlReader.Create(textReader, settings);

        xmlReader.Read();
        // Reads the whole file only to let the validating reader raise its events.
        while (!xmlReader.EOF)
        {
          xmlReader.Read();
        }
      }
      catch (Exception ex)
      {
        // Line and column are 0 when the text reader was never created, for example when the file
        // cannot be opened.
        var message = new XmlValidationMessage(ex, textReader != null ? textReader.LineNumber : 0,
                                               textReader != null ? textReader.LinePosition : 0);
        Messages.Add(message);
        message.Submit();
      }
      finally
      {
        if (xmlReader != null)
        {
          xmlReader.Close();    //  will also close text reader
        }
      }

      if (!string.IsNullOrEmpty(ValidationLogFile))
      {
        // A log is written only on warnings or errors, and then the result is false.
        if (AnyWarning)
        {
          ret = false;
          SaveValidationLogfile(ValidationLogFile);
        }
      }

      return ret;
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Reads various settings from the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    public void PreLoadXmlFile()
    {
      XmlReader xmlReader = null;

      try
      {
        FileStream reader = new FileStream(this.XmlFile, FileMode.Open, FileAccess.Read);
        XmlTextReader textReader = new XmlTextReader(reader);
        textReader.XmlResolver = null;

        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = false;
        settings.IgnoreProcessingInstructions = false;
        settings.IgnoreWhitespace = true;
        settings.CloseInput = true;

        xmlReader = XmlReader.Create(textReader, settings);

        // Reads the encoding from the declaration text; utf-32 is checked last and wins if several
        // names appear.
        if (xmlReader.Read() && !xmlReader.EOF && (xmlReader.NodeType == XmlNodeType.XmlDeclaration))
        {
          string inCase = xmlReader.Value.ToLower();
          if (inCase.Contains("\"utf-8\""))
          {
            XmlEncoding = Encoding.UTF8;
          }
          if (inCase.Contains("\"utf-16\""))
          {
            // Encoding.Unicode is little-endian UTF-16.
            XmlEncoding = Encoding.Unicode;
          }
          if (inCase.Contains("\"utf-32\""))
          {
            XmlEncoding = UTF32Encoding.UTF32;
          }
        }

        // Collects comments and processing instructions up to the root element, where the loop
        // ends; repeated preloads replace the earlier ones.
        Comments.Clear();
        ProcessingInstructions.Clear();
        while (!xmlReader.EOF && (xmlReader.NodeType != XmlNodeType.Element))
        {
          xmlReader.Read();
          if (xmlReader.NodeType == XmlNodeType.Comment)
          {
            Comments.Add(xmlReader.Value);
          }
          else if (xmlReader.NodeType == XmlNodeType.ProcessingInstruction)
          {
            ProcessingInstructions.Add(xmlReader.Name, xmlReader.Value);
          }
        }

        if (!xmlReader.EOF && xmlReader.NodeType == XmlNodeType.Element)
        {
          string xsi = "xsi";
          // Later attributes overwrite earlier ones, so attribute order decides which NamespaceUrl
          // wins.
          while (xmlReader.MoveToNextAttribute())
          {
            if (xmlReader.LocalName == "schemaLocation")
            {
              xsi = xmlReader.Prefix;
              string schema = xmlReader.ReadContentAsString();
              // "url file.xsd" splits at the first space into URL "url" and schema file
              // "file.xsd"; without a space, the whole value becomes the URL.
              int pos = schema.IndexOf(' ');
              if (pos > 0)
              {
                NamespaceUrl = schema.Substring(0, pos);
                SchemaFile = schema.Substring(pos + 1);
              }
              else
              {
                NamespaceUrl = schema;
              }
            }
            else if (xmlReader.Prefix == "xmlns" && xmlReader.LocalName == xsi) // don't override last schema location
            { }
            else if (xmlReader.Name == "xmlns")
            {
              NamespacePrefix = String.Empty;
              NamespaceUrl = xmlReader.ReadContentAsString();
            }
            else if (xmlReader.Name.StartsWith("xmlns"))
            {
              NamespacePrefix = xmlReader.LocalName;
              NamespaceUrl = xmlReader.ReadContentAsString();
            }
          }
        }
      }
      catch (Exception ex)
      {
        if (UseValidation && ex is XmlException || ex is FormatException)
        {
          ValidateXmlFile();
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
          xmlReader.Close();    //  will also close text reader
        }
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// XML schema validation callback for reading and validating.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    void ValidationCallback(object sender, ValidationEventArgs args)
    {
      XmlValidationMessage msg = new XmlValidationMessage(args);
      Messages.Add(msg);
      msg.Submit();
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// XML file validation callback for reading and validating.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    void XmlFileValidationCallback(object sender, ValidationEventArgs args)
    {
      if (args.Severity == XmlSeverityType.Warning)
      {
        XmlValidationMessage msg = new XmlValidationMessage(args);
        Messages.Add(msg);
        if (!this.UseValidation)
        {
          // With validation on, warnings are collected silently and surface through the log and
          // AnyWarning.
          msg.Submit();    // only submit warnings if we are reading blindly
        }
      }
      else // error
      {
        string message = string.Format("Error while reading XML file {0} (line={1},col={2}):" + Environment.NewLine + "{3}",
          XmlFile, args.Exception.LineNumber, args.Exception.LinePosition, args.Message);
        // Throwing here aborts the read; ReadXmlFile catches the FormatException and runs a full
        // validation.
        throw new FormatException(message);
      }
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// XML schema validation callback for validating.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    void SchemaValidationCallback(object sender, ValidationEventArgs args)
    {
      if (args.Severity == XmlSeverityType.Warning)
      {
        XmlValidationMessage msg = new XmlValidationMessage(args);
        Messages.Add(msg);
        if (!this.UseValidation)
        {
          msg.Submit();    // only submit warnings if we are reading blindly
        }
      }
      else // error
      {
        string message = string.Format("Error while compiling XML schema {0} (line={1},col={2}):" + Environment.NewLine + "{3}",
          XmlFile, args.Exception.LineNumber, args.Exception.LinePosition, args.Message);
        throw new FormatException(message);
      }
    }

    public string GetValidationMessages()
    {
      if (Messages.Count == 0)
      {
        return string.Empty;
      }
      // At most 10 messages are listed; 13 messages give 10 lines plus "... 3 more warnings
      // skipped ...".
      int MAX = 10;
      StringBuilder builder = new StringBuilder();
      builder.Append("Error while reading XML file " + XmlFile + Environment.NewLine);
      int n = 0;
      for (; n < MAX && n < Messages.Count; n++)
      {
        builder.Append(Messages[n].TlMessageText + Environment.NewLine);
      }
      if (Messages.Count > n)
      {
        builder.Append(string.Format(" ... {0} more warnings skipped ..." + Environment.NewLine, 
                                     Messages.Count - n));
      }
      return builder.ToString();
    }

    public void SaveValidationLogfile(string logFile)
    {
      if (Messages.Count == 0)
      {
        return;
      }

      DateTime now = DateTime.Now;

      StringBuilder builder = new StringBuilder();
      builder.Append("Validation failed for XML file " + XmlFile + Environment.NewLine);
      builder.Append("(" + string.Format("{0}.{1}.{2} {3}:{4}:{5}", now.Year.ToString("0000"),
                     now.Month.ToString("00"), now.Day.ToString("00"), now.Hour.ToString("00"),
                     now.Minute.ToString("00"), now.Second.ToString("00")) + ")");
      builder.Append(Environment.NewLine + Environment.NewLine);
      // The cast requires every message to be an XmlValidationMessage; any other type throws
      // InvalidCastException.
      foreach (XmlValidationMessage msg in Messages)
      {
        builder.Append(msg.TlMessageText + Environment.NewLine);
      }
      try
      {
        File.WriteAllText(logFile, builder.ToString());
      }
      catch (Exception ex)
      {
        // A log write failure is reported but not added to Messages, so it does not affect
        // AnyWarning.
        new WritingLogFileFailedMessage(logFile, ex.Message).Submit();
      }
    }

  }

}
