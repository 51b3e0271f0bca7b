/*
 * Tests of the static WorkflowManager. Initialize writes a settings file under the run's own data
 * folder and answers category, mimetype, tool and AUTOSAR queries from the shipped default
 * definition. A new container set's owner follows the tool files beside it, and switching
 * definition files behaves differently depending on the flag. Conditions are parsed and evaluated
 * against a file context, and tests that change the definition restore the default because the
 * state is shared.
 */
using System.IO;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using Xunit;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// The workflow manager with its settings file and the shipped default definition, and the
    /// workflow conditions.
    /// </summary>
    public class WorkflowTests : TestBase
    {
        /// <summary>
        /// TestBase points XDG_DATA_HOME at LocalApplicationData, so this settings path belongs to
        /// the current test run only.
        /// </summary>
        static string SettingsFile
        {
            get { return Path.Combine(LocalApplicationData, "torneTec", "ContainerManager", "1.0", "ContainerManagementSettings.xml"); }
        }

        [Fact]
        public void InitializeCreatesTheSettingsAndAnswersFromTheDefaultDefinition()
        {
            // Initialize leaves the default definition path in the settings file and uses that
            // definition.
            WorkflowManager.Initialize();

            Assert.False(MessagePool.RootMessageContext.AnyWarning, MessagePool.GetMessageText());
            Assert.Contains(WorkflowManager.DefaultWorkflowDefinitionFile, System.IO.File.ReadAllText(SettingsFile));
            Assert.Equal(WorkflowManager.DefaultWorkflowDefinitionFile, WorkflowManager.WorkflowDefinitionFile);
            Assert.True(System.IO.File.Exists(WorkflowManager.DefaultWorkflowDefinitionFile));
            Assert.Equal(new[] { "ECU" }, WorkflowManager.GetValidContainerCategories(null, ScopeEnum.Undefined));
            Assert.Equal("ECU", WorkflowManager.GetDefaultContainerCategory(null, ScopeEnum.Undefined));
            // An .arxml file may be AUTOSAR or Other, and its default category has Ecu scope.
            Assert.Equal(new[] { "AUTOSAR", "Other" }, WorkflowManager.GetValidFileCategories("/p/Ecu.arxml", ScopeEnum.Undefined));
            Assert.Equal(ScopeEnum.Ecu, WorkflowManager.GetDefaultFileCategoryObject("/p/Ecu.arxml", ScopeEnum.Undefined).Scope);
            Assert.Equal("Code", WorkflowManager.GetDefaultFileCategory("/p/main.h", ScopeEnum.Undefined));
            Assert.Equal("Other", WorkflowManager.GetDefaultFileCategory("/p/readme.txt", ScopeEnum.Undefined));
            // The extension is matched regardless of case, so .A2L gives text/a2l. An unknown
            // extension falls back to application/octet-stream.
            Assert.Equal("text/a2l", WorkflowManager.GetDefaultFileMimetype("/p/Ecu.A2L", ScopeEnum.Undefined));
            Assert.Equal("application/octet-stream", WorkflowManager.GetDefaultFileMimetype("/p/readme.txt", ScopeEnum.Undefined));
            Assert.Contains(WorkflowManager.ProductName, WorkflowManager.GetValidToolNames());
            Assert.True(WorkflowManager.CheckToolName("TargetLink"));
            Assert.Equal(new[] { "3.2.1", "3.1.4" }, WorkflowManager.SupportedAutosarVersions);
            Assert.Equal("3.2.1", WorkflowManager.DefaultAutosarVersion);
            Assert.Equal(Path.Combine("Files", "readme.txt"), GetDefaultDirectoryOf("Other", "readme.txt"));

            // An unknown tool name gives false and leaves a message naming it.
            Assert.False(WorkflowManager.CheckToolName("Unknown"));
            Assert.Contains("Unknown", MessagePool.GetMessageText());
        }

        [Fact]
        public void TheOwnerOfANewContainerSetFollowsTheToolFilesBesideIt()
        {
            // With an empty folder the owner is the application name, and with Other.dd beside the
            // set it is TargetLink. Once Project.sdp is added as well it is SystemDesk, even
            // though Other.dd is still there.
            string folder = NewFolder();
            string containerSet = Path.Combine(folder, "Project.cts");
            Assert.Equal(WorkflowManager.ApplicationName, WorkflowManager.GetDefaultOwnerOfNewContainerSet(containerSet));
            System.IO.File.WriteAllText(Path.Combine(folder, "Other.dd"), "");
            Assert.Equal("TargetLink", WorkflowManager.GetDefaultOwnerOfNewContainerSet(containerSet));
            System.IO.File.WriteAllText(Path.Combine(folder, "Project.sdp"), "");
            Assert.Equal("SystemDesk", WorkflowManager.GetDefaultOwnerOfNewContainerSet(containerSet));
        }

        static string GetDefaultDirectoryOf(string fileCategory, string fileName)
        {
            // Checks the category name first, then returns its first default directory joined with
            // the file name.
            var category = WorkflowManager.GetDefaultFileCategoryObject(fileName, ScopeEnum.Undefined);
            Assert.Equal(fileCategory, category.Name);
            return Path.Combine(category.DefaultDirectorys[0].Value, fileName);
        }

        [Fact]
        public void SetNewWorkflowDefinitionFileIsRecordedAndUsed()
        {
            string workflowFile = Path.Combine(NewFolder(), "Own.ctw");
            // Copies the default definition with the TargetLink tool renamed OwnTool, so finding
            // OwnTool proves the new file is in use.
            System.IO.File.WriteAllText(workflowFile, System.IO.File.ReadAllText(WorkflowManager.DefaultWorkflowDefinitionFile)
                .Replace("<ToolDefinition Name=\"TargetLink\">", "<ToolDefinition Name=\"OwnTool\">"));
            try
            {
                // With true, the file is recorded as CtwPath in the settings,
                // UsingAllToolsSettings turns on, and an info message names the file.
                WorkflowManager.SetNewWorkflowDefinitionFile(workflowFile, true);
                Assert.True(WorkflowManager.UsingAllToolsSettings);
                Assert.Contains("<CtwPath>" + workflowFile + "</CtwPath>", System.IO.File.ReadAllText(SettingsFile));
                Assert.Contains("OwnTool", WorkflowManager.GetValidToolNames());
                Assert.Contains(MessagePool.RootMessageContext.AllChildren, m => m.TlMessageText == "Using workflow definition file " + workflowFile);

                // Switches to the default with true, then to the own file with false. The own file
                // is then in use, but UsingAllToolsSettings is off.
                WorkflowManager.SetNewWorkflowDefinitionFile(WorkflowManager.DefaultWorkflowDefinitionFile, true);
                WorkflowManager.SetNewWorkflowDefinitionFile(workflowFile, false);
                Assert.False(WorkflowManager.UsingAllToolsSettings);
                Assert.Equal(workflowFile, WorkflowManager.WorkflowDefinitionFile);
                Assert.Contains("OwnTool", WorkflowManager.GetValidToolNames());
                Assert.False(MessagePool.RootMessageContext.AnyWarning, MessagePool.GetMessageText());
            }
            finally
            {
                // Restores the default so that later tests see the shipped definition.
                WorkflowManager.SetNewWorkflowDefinitionFile(WorkflowManager.DefaultWorkflowDefinitionFile, false);
            }
        }

        /// <summary>
        /// Parses a condition, binds it to the file with Ecu scope and returns its value.
        /// TryCreateExpression gives null when parsing fails.
        /// </summary>
        static object Evaluate(string condition, string fileName)
        {
            IExpression expression = ExpressionBase.TryCreateExpression(condition);
            Assert.NotNull(expression);
            expression.Context = new FileWorkflowContext(fileName, ScopeEnum.Ecu);
            return expression.Value;
        }

        [Fact]
        public void ConditionsCompareMatchAndCombineLeftToRight()
        {
            InitializeDefaultWorkflow();
            // The ~~ operator is a regular expression match on the file name with extension, and
            // it must match the whole name: 'Ecu' alone does not match Ecu1.arxml.
            Assert.Equal(true, Evaluate("$(Name) ~~ 'Ecu[0-9]\\.arxml'", "/p/Ecu1.arxml"));
            Assert.Equal(false, Evaluate("$(Name) ~~ 'Ecu'", "/p/Ecu1.arxml"));
            // ExtensionLower lowercases the extension while Extension keeps its case, so .ARXML
            // equals itself and != gives false.
            Assert.Equal(true, Evaluate("$(ExtensionLower) == '.arxml'", "/p/Ecu1.ARXML"));
            Assert.Equal(false, Evaluate("$(Extension) != '.ARXML'", "/p/Ecu1.ARXML"));
            Assert.Equal(true, Evaluate("($(Scope) == 'Ecu') and ($(Name) != 'x')", "/p/Ecu1.arxml"));
            Assert.Equal(false, Evaluate("($(Scope) == 'Global') or ($(Name) == 'x')", "/p/Ecu1.arxml"));
            // Operators apply left to right without precedence: 1 + 2 gives 3, and times 3 gives
            // 9, where precedence would give 7.
            Assert.Equal(9, Evaluate("1 + 2 * 3", "/p/a"));
            Assert.Equal("xml/autosar", Evaluate("$(MimeType)", "/p/Ecu1.arxml"));
            Assert.NotNull(ExpressionBase.TryCreateExpression("$(ExecutionMode) == 'ExportContainer'"));
        }

        [Fact]
        public void MalformedConditionsAreReported()
        {
            // All three conditions fail to parse and give null, yet only two ParseFailedMessage
            // entries are left.
            Assert.Null(ExpressionBase.TryCreateExpression("$(NoSuchVariable) == 'x'"));
            Assert.Null(ExpressionBase.TryCreateExpression("($(Name) == 'x'"));
            Assert.Null(ExpressionBase.TryCreateExpression("$(Name) like 'x'"));

            Assert.Equal(2, MessagePool.RootMessageContext.AllChildren.OfType<ParseFailedMessage>().Count());
        }
    }
}
