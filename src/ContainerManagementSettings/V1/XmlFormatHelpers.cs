/*
 * Holds process-wide XML format defaults and a lookup used for error reporting. Each static
 * property falls back to a built-in default whenever its backing field is null or empty, so
 * assigning null or an empty string restores the default. XmlReaderMappings pairs a validating
 * reader with the XmlTextReader it wraps: the settings document reader registers the pair before
 * reading and removes it in its finally block, so HandleXmlFormatError can report the line and
 * column while parsing runs. HandleXmlFormatError always ends by throwing.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1
{

  /////////////////////////////////////////////////////////////////////////////
  //
  /// <summary>
  /// Contains several XML format helper functions.
  /// </summary>
  /////////////////////////////////////////////////////////////////////////////
	public class XmlFormatHelpers
	{

    /// <summary>
    /// Keyed by the reader that ReadFromXml receives; the value is the XmlTextReader underneath it,
    /// kept for its LineNumber and LinePosition.
    /// </summary>
    private static readonly IDictionary<XmlReader,XmlTextReader> _xmlReaderMappings = new Dictionary<XmlReader,XmlTextReader>();

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Namespace prefix for all settings elements.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    private static string _namespacePrefix;
	public static string NamespacePrefix
	{
		// Null also maps to the empty string, which writes elements with no prefix.
		get { return string.IsNullOrEmpty(_namespacePrefix) ? "" : _namespacePrefix; }
		set { _namespacePrefix = value; }
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Namespace URL for all settings elements.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    private static string _namespaceUrl;
	public static string NamespaceUrl
	{
		// The settings document copies this value at construction and temporarily overrides it
		// while writing, restoring the previous getter result afterwards. An unset field yields
		// the 1.0.0 URL that ManageSettings recognises.
		get { return string.IsNullOrEmpty(_namespaceUrl) ? "http://www.tornetec.de/ContainerManagementSettings/1.0.0" : _namespaceUrl; }
		set { _namespaceUrl = value; }
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Name of the root element for all settings XML files.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    private static string _rootElementName;
	public static string RootElementName
	{
		get { return string.IsNullOrEmpty(_rootElementName) ? "ContainerManagementSettings" : _rootElementName; }
		set { _rootElementName = value; }
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The file name of the default schema document for all settings XML files.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    private static string _schemaFile;
	public static string SchemaFile
	{
		get { return string.IsNullOrEmpty(_schemaFile) ? "ContainerManagementSettings.V100.xsd" : _schemaFile; }
		set { _schemaFile = value; }
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// The encoding of the settings XML document.
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////
    private static Encoding _xmlEncoding;
	public static Encoding XmlEncoding
	{
		// With no encoding assigned, documents are written as UTF-8.
		get { return _xmlEncoding == null ? UTF8Encoding.UTF8 : _xmlEncoding; }
		set { _xmlEncoding = value; }
	}

	public static IDictionary<XmlReader, XmlTextReader> XmlReaderMappings
	{
		get { return _xmlReaderMappings; }
	}

    /////////////////////////////////////////////////////////////////////////////
    //
    /// <summary>
    /// Handles a XML format error. 
    /// </summary>
    /// <param name="xmlReader">The XML reader</param>
    /// <param name="message">A error message</param>
    /////////////////////////////////////////////////////////////////////////////
    public static void HandleXmlFormatError(XmlReader xmlReader, string message)
    {
      string error;
      // Readers never registered, or already removed after reading finished, take the else branch
      // and give no position.
      if (XmlReaderMappings.ContainsKey(xmlReader))
      {
        XmlTextReader xmlTextReader = XmlReaderMappings[xmlReader];
        // The position comes from the text reader, because the wrapping reader is the one passed
        // to callers.
        error = string.Format("XML format error at {0} node '{1}' (Line {2}, Column {3}).",
          xmlTextReader.NodeType.ToString(), xmlTextReader.Name,
          xmlTextReader.LineNumber, xmlTextReader.LinePosition);
      }
      else
      {
        error = string.Format("XML format error at {0} node '{1}'.",
          xmlReader.NodeType.ToString(), xmlReader.Name);
      }

      // A null or empty message adds no second line.
      if (!string.IsNullOrEmpty(message))
      {
        error += Environment.NewLine + message;
      }
      // Always throws, so a caller's code after this call never runs.
      throw new ContainerManagementSettingsXmlFormatException(error);
    }
	}
}
