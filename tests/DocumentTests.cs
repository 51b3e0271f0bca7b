/*
 * Round-trip tests for catalog, container set, workflow definition and management settings
 * documents, plus one schema violation. Most tests load a fresh copy of shipped data or build a
 * root element in memory, save it, load it again and compare the two. The comparison serializes
 * both roots with WriteXmlString under the same root name, so equality is judged on the written
 * XML. The assertions pass MessagePool.GetMessageText() so that a failure shows the pool's
 * messages.
 */
using System.IO;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.Foundation;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using Xunit;
using V1 = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1;
using V3 = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// Each document kind loads against its embedded schema, saves, and reads back the same.
    /// </summary>
    public class DocumentTests : TestBase
    {
        [Fact]
        public void CatalogLoadsWithExtendedValidationSavesAndReadsBack()
        {
            // The tests that load with extended validation start the default workflow first. The
            // others use only loaders without extended validation, or the workflow and settings
            // documents.
            InitializeDefaultWorkflow();
            // Works on a copy so that saving never changes the shipped data.
            string folder = CopyData("Source");
            var document = new ContainerCatalogXmlDocument(Path.Combine(folder, "Containers/Ecu1/Ecu1.ctlg"));
            document.LoadXmlFile();
            Assert.False(document.AnyWarning, MessagePool.GetMessageText());
            var catalog = (V3.Catalog)document.RootElement;
            Assert.Equal("Ecu1", catalog.ShortName.Value);
            Assert.Equal(3, catalog.AllFiles.Count);

            // The new path has no extension, yet the reload below opens copy.ctlg, so saving adds
            // the .ctlg extension.
            document.XmlFile = Path.Combine(folder, "copy");
            document.SaveXmlFile();
            var copy = new ContainerCatalogXmlDocument(Path.Combine(folder, "copy.ctlg"));
            copy.LoadXmlFile();

            Assert.False(copy.AnyWarning, MessagePool.GetMessageText());
            Assert.Equal(ContainerCatalogXmlDocument.WriteXmlString(catalog, "CATALOG"),
                ContainerCatalogXmlDocument.WriteXmlString(copy.RootElement, "CATALOG"));
        }

        [Fact]
        public void CatalogBuiltInMemoryIsSavedInTheNamespaceItsLoaderAccepts()
        {
            // Builds a catalog with one ablock holding one AUTOSAR file. Reading it back without
            // warnings shows that the saved namespace is one the loader accepts.
            var catalog = new V3.Catalog { ShortName = new V3.ShortName { Value = "New" }, Category = new V3.Category { Value = "ECU" } };
            catalog.Ablocks = new V3.Ablocks();
            V3.Ablock ablock = catalog.Ablocks.AblockCollection.AddNew();
            ablock.ShortName = new V3.ShortName { Value = "Block" };
            ablock.Files = new V3.Files();
            V3.File file = ablock.Files.FileCollection.AddNew();
            file.Type = "AUTOSAR";
            file.Value = "Autosar/New.arxml";
            string catalogFile = Path.Combine(NewFolder(), "New.ctlg");
            new ContainerCatalogXmlDocument(catalogFile) { RootElement = catalog }.SaveXmlFile();

            V3.Catalog read = ContainerApiHelpers.ReadContainerCatalogXmlFileWithoutExtendedValidation(catalogFile);

            Assert.False(MessagePool.RootMessageContext.AnyWarning, MessagePool.GetMessageText());
            Assert.Equal("Autosar/New.arxml", read.AllFiles[0].Value);
        }

        [Fact]
        public void ContainerSetLoadsItsCatalogsAndWritesBack()
        {
            InitializeDefaultWorkflow();
            string folder = CopyData("Source");
            var document = new ContainerSetXmlDocument(Path.Combine(folder, "Source.cts"));
            // Reading the set also loads each container's catalog, which is why Catalog.ShortName
            // is filled in for Ecu1 and Ecu2.
            ContainerApiHelpers.ReadContainerSetXmlFile(document);
            var containerSet = (V1.ContainerSetType)document.RootElement;
            Assert.False(document.AnyWarning, MessagePool.GetMessageText());
            Assert.Equal(new[] { "Ecu1", "Ecu2" }, containerSet.Containers.Cast<V1.Container>().Select(c => c.Catalog.ShortName.Value));

            document.XmlFile = Path.Combine(folder, "Copy.cts");
            ContainerApiHelpers.WriteContainerSetXmlFile(document, true);
            var copy = new ContainerSetXmlDocument(Path.Combine(folder, "Copy.cts"));
            // The copy is read with plain LoadXmlFile, so the comparison covers only the set's own
            // XML.
            copy.LoadXmlFile();

            Assert.False(MessagePool.RootMessageContext.AnyWarning, MessagePool.GetMessageText());
            Assert.Equal(ContainerSetXmlDocument.WriteXmlString(containerSet, "ContainerSet"),
                ContainerSetXmlDocument.WriteXmlString(copy.RootElement, "ContainerSet"));
        }

        [Fact]
        public void AMissingCatalogIsDroppedFromTheContainerSetWhenTheQuestionIsAnsweredYes()
        {
            InitializeDefaultWorkflow();
            string folder = CopyData("Source");
            // With Ecu2's catalog gone, reading raises CatalogFileNotFoundQuestion, which batch
            // mode answers Yes (see MessageTests). Ecu2 is therefore dropped from the set, and the
            // .cts file on disk is rewritten without it.
            System.IO.File.Delete(Path.Combine(folder, "Containers/Ecu2/Ecu2.ctlg"));
            var document = new ContainerSetXmlDocument(Path.Combine(folder, "Source.cts"));

            ContainerApiHelpers.ReadContainerSetXmlFile(document);

            Assert.Equal(1, ((V1.ContainerSetType)document.RootElement).Containers.Count);
            Assert.DoesNotContain("Ecu2", System.IO.File.ReadAllText(document.XmlFile));
        }

        [Fact]
        public void WorkflowDefinitionLoadsSavesAndReadsBack()
        {
            var document = new ContainerWorkflowXmlDocument(WorkflowManager.DefaultWorkflowDefinitionFile);
            document.LoadXmlFile();
            Assert.False(document.AnyWarning, MessagePool.GetMessageText());

            document.XmlFile = Path.Combine(NewFolder(), "Copy.ctw");
            // Adds a processing instruction. Loading the copy twice and still finding exactly one
            // shows that a reload replaces processing instructions rather than adding to them.
            document.ProcessingInstructions.Add("editor", "ctw");
            document.SaveXmlFile();
            var copy = new ContainerWorkflowXmlDocument(document.XmlFile);
            copy.LoadXmlFile();
            copy.LoadXmlFile();

            Assert.False(copy.AnyWarning, MessagePool.GetMessageText());
            Assert.Equal("ctw", copy.ProcessingInstructions.Single().Value);
            Assert.Equal(ContainerWorkflowXmlDocument.WriteXmlString(document.RootElement, "ContainerWorkflow"),
                ContainerWorkflowXmlDocument.WriteXmlString(copy.RootElement, "ContainerWorkflow"));
        }

        [Fact]
        public void ManagementSettingsSaveAndReadBack()
        {
            string settingsFile = Path.Combine(NewFolder(), "Settings.xml");
            var settings = new ContainerManagementSettings.V1.ContainerManagementSettingsType();
            // AddNew appends a tool setting, and its CtwPath is the only value checked after the
            // reload.
            settings.ToolSettings.AddNew().CtwPath = "/x/a.ctw";
            var document = new ContainerManagementSettingsXmlDocument(settingsFile) { RootElement = settings };
            document.SaveXmlFile();

            var copy = new ContainerManagementSettingsXmlDocument(settingsFile);
            copy.LoadXmlFile();

            Assert.False(copy.AnyWarning, MessagePool.GetMessageText());
            Assert.Equal("/x/a.ctw", ((ContainerManagementSettings.V1.ContainerManagementSettingsType)copy.RootElement).ToolSettings[0].CtwPath);
        }

        [Fact]
        public void SchemaViolationIsReportedAndLogged()
        {
            string catalogFile = Path.Combine(NewFolder(), "Bad.ctlg");
            // Here CATEGORY comes before SHORT-NAME. The load reports an error and leaves
            // ShortName null, and the log names SHORT-NAME.
            System.IO.File.WriteAllText(catalogFile,
                "<CATALOG xmlns='http://www.tornetec.de/AsamContainerCatalog/3.0.0'><CATEGORY>ECU</CATEGORY><SHORT-NAME>Bad</SHORT-NAME></CATALOG>");
            var document = new ContainerCatalogXmlDocument(catalogFile);

            document.LoadXmlFileWithoutExtendedValidation();
            Assert.True(document.AnyError);
            Assert.Null(((V3.Catalog)document.RootElement).ShortName);

            // ManageSettings runs before ValidateXmlFile. Validation then returns false, adds
            // XmlValidationMessage entries to Messages, and writes a log beside the file with .log
            // appended to its name.
            document.ManageSettings();
            Assert.False(document.ValidateXmlFile());
            Assert.Contains(document.Messages, m => m is XmlValidationMessage);
            Assert.Contains("SHORT-NAME", System.IO.File.ReadAllText(catalogFile + ".log"));
        }
    }
}
