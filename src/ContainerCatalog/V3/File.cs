namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    using System;
    using System.Xml;

    /// <summary xml:lang="en">
    /// Represents the FILE element of container categories.
    /// </summary>
    public class File : torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation.CatalogObject
    {
    
        /// <summary xml:lang="en">
        /// Creates an object of type FILE.
        /// </summary>
        public File()
        {
        }

        /// <summary xml:lang="en">
        /// Creates an object of type FILE with the specified parent element.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public File(Foundation.ICatalogObjectBase parent) :
            base(parent)
        {
        }

        /// <summary xml:lang="en">
        /// Gets or sets whether the file is a virtual file.
        /// </summary>
        public virtual bool IsVirtual
        {
            get
            {
                return _isVirtual;
            }
            set
            {
                _isVirtual = value;
            }
        }
        private bool _isVirtual;


        /// <summary xml:lang="en">
        /// Gets or sets the synchronization operation of the file.
        /// </summary>
        public virtual SyncOperationEnum SyncOperation
        {
            get
            {
                return _syncOperation;
            }
            set
            {
                _syncOperation = value;
            }
        }
        private SyncOperationEnum _syncOperation;
        
        /// <summary xml:lang="en">
        /// Creation date stamp to provide information on creation and validity of a file.
        /// </summary>
        /// <remarks xml:lang="en">
        /// Recommended date format: YYYY/MM/DD hh:mm:ss.
        /// </remarks>
        public string CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                _creationDate = value;
            }
        }
        private string _creationDate;        // optional XML attribute

        /// <summary xml:lang="en">
        /// Name of the file owner as simple information for the file user.
        /// </summary>
        public string Creator
        {
            get
            {
                return _creator;
            }
            set
            {
                _creator = value;
            }
        }
        private string _creator;             // optional XML attribute


        /// <summary xml:lang="en">
        /// Language.
        /// </summary>
        public string L
        {
            get
            {
                return _l;
            }
            set
            {
                _l = value;
            }
        }
        private string _l;                   // optional XML attribute


        /// <summary xml:lang="en">
        /// Mime-Type
        /// </summary>
        public string MimeType
        {
            get
            {
                return _mimeType;
            }
            set
            {
                _mimeType = value;
            }
        }
        private string _mimeType;            // optional XML attribute


        /// <summary xml:lang="en">
        /// Category type of a FILE or SYM-LINK.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        private string _type;               // optional XML attribute

        /// <summary xml:lang="en">
        /// The file path relative to the location of the catalog, e.g. Catalog.xml, in which it is specified.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        private string _value;               // required XML content

        /// <summary xml:lang="en">
        /// Copies this file to the specified Ablock.
        /// </summary>
        /// <param name="targetAblock">The target block to copy to.</param>
        /// <returns>The merged file.</returns>
        public File CopyTo(Ablock targetAblock)
        {
            // When the block has no FILES element yet, one is created so the copy always has a
            // collection to land in.
            IFileCollection targetFiles;
            if (targetAblock.Files == null)
            {
                targetFiles = targetAblock.AddNewFiles().FileCollection;
            }
            else
            {
                targetFiles = targetAblock.Files.FileCollection;
            }
            // The lookup matches on Value case-sensitively, so a path differing only in letter
            // case is added as a second file.
            var targetFile = targetFiles[Value];
            if (targetFile == null)
            {
                // A newly added target has no Value yet; MergeTo fills it in from this file.
                targetFile = targetFiles.AddNew();
            }
            // Merging into an existing entry keeps its attributes wherever this file leaves them
            // blank.
            MergeTo(targetFile);
            return targetFile;
        }
        /// <summary>
        ///  Merges the attributes of the current file into the target file. Existing attributes of the target file may be overwritten.
        /// </summary>
        /// <param name="targetFile">The target file to merge the current file into.</param>

        public void MergeTo(File targetFile)
        {
            // Only non-blank values are copied, so whitespace or null on the source never clears
            // an attribute on the target.
            if (!string.IsNullOrWhiteSpace(S))                    { targetFile.S = S;                                 }
            if (!string.IsNullOrWhiteSpace(T))                    { targetFile.T = T;                                 }
            // Clearing CreationDate here means a target keeps no stale date from an older creator;
            // if this file has a date, the next line sets it again.
            if (!string.IsNullOrWhiteSpace(Creator))       { targetFile.Creator = Creator;
                                                                          targetFile.CreationDate = null; }         /* always replace Creation-Date together with Creator */
            if (!string.IsNullOrWhiteSpace(CreationDate))  { targetFile.CreationDate = CreationDate;           }
            if (!string.IsNullOrWhiteSpace(Type))          { targetFile.Type = Type;                           }
            if (!string.IsNullOrWhiteSpace(MimeType))      { targetFile.MimeType = MimeType;                   }
            if (!string.IsNullOrWhiteSpace(L))             { targetFile.L = L;                                 }
            // Value is written only when the target has none, so an existing path is never renamed
            // by a merge.
            if (!string.IsNullOrWhiteSpace(Value) && string.IsNullOrWhiteSpace(targetFile.Value))
                                                             { targetFile.Value = Value;                         }
        }

        /// <summary xml:lang="en">
        /// Writes the current file element with all attributes and child elements to XML output.
        /// </summary>
        /// <param name="xmlWriter">XmlWriter to write the XML format to.</param>
        public override void WriteAsXml(XmlWriter xmlWriter)
        {
            // The base writes its own attributes first; all attributes must precede the text
            // content, because XmlWriter cannot add attributes after content.
            base.WriteAsXml(xmlWriter);

            // Null attributes are omitted, but an empty string is still written as an empty
            // attribute.
            if (CreationDate != null)
            {
                xmlWriter.WriteStartAttribute("CREATION-DATE");
                xmlWriter.WriteString(CreationDate);
                xmlWriter.WriteEndAttribute();
            }

            if (Creator != null)
            {
                xmlWriter.WriteStartAttribute("CREATOR");
                xmlWriter.WriteString(Creator);
                xmlWriter.WriteEndAttribute();
            }

            if (L != null)
            {
                xmlWriter.WriteStartAttribute("L");
                xmlWriter.WriteString(L);
                xmlWriter.WriteEndAttribute();
            }

            if (MimeType != null)
            {
                xmlWriter.WriteStartAttribute("MIME-TYPE");
                xmlWriter.WriteString(MimeType);
                xmlWriter.WriteEndAttribute();
            }

            if (Type != null)
            {
                xmlWriter.WriteStartAttribute("TYPE");
                xmlWriter.WriteString(Type);
                xmlWriter.WriteEndAttribute();
            }

            // write the FILE value; note that this is a <xsd:simpleContent> element and therefore the value must always be written
            xmlWriter.WriteString(Value);
        }

        /// <summary xml:lang="en">
        /// Reads the current file element with all attributes and child elements from XML.
        /// </summary>
        /// <param name="xmlReader">XmlReader to read the XML from.</param>
        public override void ReadFromXml(XmlReader xmlReader)
        {
            // Unknown attributes are skipped without error, so newer attributes survive reading
            // but are lost on the next write.
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.LocalName == "S")
                    S = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "SI")
                    Si = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "SYSCOND")
                    Syscond = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "T")
                    T = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "TI")
                    Ti = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "VIEW")
                    View = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "CREATION-DATE")
                    CreationDate = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "CREATOR")
                    Creator = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "L")
                    L = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "MIME-TYPE")
                    MimeType = xmlReader.ReadContentAsString();
                else if (xmlReader.LocalName == "TYPE")
                    Type = xmlReader.ReadContentAsString();
            }
            // Moves back from the last attribute to the element so IsEmptyElement and Read refer
            // to the FILE element itself.
            xmlReader.MoveToElement();

            // For a self-closing FILE element the reader is left on the element, not on an end
            // tag, and Value stays unset.
            if (xmlReader.IsEmptyElement)
            {
                return; // we are done
            }

            // the FILE element has a string content, so read it
            xmlReader.Read();
            // Text content is read only when the first child is a text node; for an element like
            // <FILE></FILE> the reader is already on the end tag.
            if (xmlReader.NodeType == XmlNodeType.Text && !xmlReader.IsEmptyElement)
            {
                // ReadContentAsString advances past the text, leaving the reader on the following
                // node, normally the end tag.
                Value = xmlReader.ReadContentAsString();
            }

            // check we have the end of the FILE element
            if (xmlReader.NodeType != XmlNodeType.EndElement)
            {
                // Any child element or other node before the end tag is reported as a format
                // error.
                XmlFormatHelpers.HandleXmlFormatError(xmlReader, "EndElement node expected.");
            }
        }
    }
}
