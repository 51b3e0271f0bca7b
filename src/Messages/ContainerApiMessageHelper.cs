/*
 * Defines the container API's message types. Each constructor fixes a severity through its base
 * class, a numeric MessageCode, an OK dialog format, parameters added in the same order as their
 * placeholders, and an English TlMessageText. Two start-context types derive from MessageContext
 * and open a context that later messages report within, as LoadXmlFile and SaveXmlFile use them;
 * the others derive from RawMessage. TestSubmitAllMessages creates one instance of each type with
 * literal argument names and submits it.
 */
using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    public static class ContainerApiMessageHelper
    {
        /// <summary>
        /// Submits every message type once, in code order. CatalogFileNotFoundQuestion is shown
        /// with Display instead of Submit. Each context opened here is submitted like any other
        /// message, and the returned context is not kept.
        /// </summary>
        public static void TestSubmitAllMessages()
        {
            new StartContextMessage("StartContextMessage").Submit();
            new StartContextMessageWithFileName("StartContextMessageWithFileName", "fileName").Submit();

            new DirectoryNotFoundMessage("directoryName").Submit();
            new CouldNotCreateDirectoryMessage("directoryName", "messageText").Submit();

            new FileNotFoundMessage("fileName").Submit();
            new FileInCatalogNotFoundMessage("fileName", "role", "catalogFile").Submit();
            new FileNotWritableMessage("fileName").Submit();
            new FileInCatalogNotWritableMessage("fileName", "role", "catalogFile").Submit();
            new FileCopyFailedMessage("sourceFileName", "targetFileName", "messageText").Submit();
            new FileDeleteFailedMessage("fileName", "messageText").Submit();
            new FileCompareFailedMessage("fileName1", "fileName2", "messageText").Submit();
            new CatalogFileNotFoundQuestion("catalogFile", "containerSetFile").Display();
            new CatalogFileNotFoundMessage("catalogFile", "containerSetFile").Submit();
            new FileMoveFailedMessage("oldFileName", "newFileName", "messageText").Submit();
            new ElementNotWritableMessage("elementName").Submit();
            new ExpressionValueFormatMessage("value", "replacedValue").Submit();
            new ParseFailedMessage("expressionString", "messageText").Submit();
            new ReadingXmlFileFailedMessage("xmlFileName", "messageText").Submit();
            new ReadingXmlFileFailedSeeLogMessage("xmlFileName", "messageText", "logFileName").Submit();
            new WritingXmlFileFailedMessage("xmlFileName", "messageText").Submit();
            new WritingLogFileFailedMessage("logFileName", "messageText").Submit();
            // Passes 42 and 43 as line number and position, in the same argument order
            // ValidateXmlFile uses.
            new XmlValidationMessage(new Exception("exception message text"), 42, 43).Submit();
            new CatalogValidationMessage("message", "catalogFile").Submit();
            new ContainerSetValidationMessage("message", "containerSetFile").Submit();
            new WorkflowValidationMessage("message", "workflowDefinitionFile").Submit();
            new UndefinedWorkflowElementMessage("workflowElement", "name").Submit();
        }
    }
    /// <summary>
    /// Message code 1; the title is both the only parameter and the whole text.
    /// </summary>
    public class StartContextMessage : MessageContext
    {
        public StartContextMessage(string title) : base(Severity.Info)
        {
            MessageCode = 1;
            DialogFormat = DialogFormat.OK;
            AddParameter(title);

            TlMessageText = string.Format("{0}", title);
        }
    }

    /// <summary>
    /// Message code 2. The file name goes in through AddFileParameter, separate from the plain
    /// title parameter, and the text joins the two with one space.
    /// </summary>
    public class StartContextMessageWithFileName : MessageContext
    {
        public StartContextMessageWithFileName(string title, string fileName)
            : base(Severity.Info)
        {
            MessageCode = 2;
            DialogFormat = DialogFormat.OK;
            AddParameter(title);
            AddFileParameter(fileName);

            TlMessageText = string.Format("{0} {1}", title, fileName);
        }
    }

    /// <summary>
    /// Codes 10 to 15 below are distinct per message type; the path is added with AddFileParameter
    /// as its only parameter.
    /// </summary>
    public class DirectoryNotFoundMessage : RawMessage
    {
        public DirectoryNotFoundMessage(string directoryName)
            : base(Severity.Error)
        {
            MessageCode = 10;
            DialogFormat = DialogFormat.OK;
            AddFileParameter(directoryName);

            TlMessageText = string.Format("The directory {0} could not be found.", directoryName);
        }
    }

    public class CouldNotCreateDirectoryMessage : RawMessage
    {
        public CouldNotCreateDirectoryMessage(string directoryName, string messageText)
            : base(Severity.Error)
        {
            MessageCode = 11;
            DialogFormat = DialogFormat.OK;
            AddFileParameter(directoryName);
            // Trailing carriage-return and line-feed characters are trimmed from the parameter
            // only; TlMessageText still contains the untrimmed exception text.
            AddParameter(messageText.TrimEnd(Environment.NewLine.ToCharArray()));

            TlMessageText = string.Format("The directory {0} could not be created. The exception message text was: {1}", directoryName, messageText);
        }
    }

    public class FileNotFoundMessage : RawMessage
    {
        public FileNotFoundMessage(string fileName)
            : base(Severity.Error)
        {
            MessageCode = 12;
            DialogFormat = DialogFormat.OK;
            AddFileParameter(fileName);

            TlMessageText = string.Format("The file {0} could not be found.", fileName);
        }
    }

    public class FileInCatalogNotFoundMessage : RawMessage
    {
        /// <summary>
        /// The only Warning among these types; the matching not-writable case is an Error.
        /// </summary>
        public FileInCatalogNotFoundMessage(string fileName, string role, string catalogFile)
            : base(Severity.Warning)
        {
            MessageCode = 13;
            DialogFormat = DialogFormat.OK;
            // Parameters are added as file, role, file, matching the {0}, {1} and {2} order of the
            // text.
            AddFileParameter(fileName);
            AddParameter(role);
            AddFileParameter(catalogFile);

            TlMessageText = string.Format("The file {0} could not be found in {1} catalog {2}.",
                fileName, role, catalogFile);
        }
    }

    public class FileNotWritableMessage : RawMessage
    {
        public FileNotWritableMessage(string fileName)
            : base(Severity.Error)
        {
            MessageCode = 14;
            DialogFormat = DialogFormat.OK;
            AddFileParameter(fileName);

            TlMessageText = string.Format("The file {0} is not writable.", fileName);
        }
    }

    public class FileInCatalogNotWritableMessage : RawMessage
    {
        public FileInCatalogNotWritableMessage(string fileName, string role, string catalogFile)
            : base(Severity.Error)
        {
            MessageCode = 15;
            DialogFormat = DialogFormat.OK;
            AddFileParameter(fileName);
            AddParameter(role);
            AddFileParameter(catalogFile);

            TlMessageText = string.Format("The file {0} in {1} catalog {2} is not writable.",
                fileName, role, catalogFile);
        }
    }
}
