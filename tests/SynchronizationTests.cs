/*
 * Drives ContainerSynchronizationController the way a host does (initialize, analyze, optionally
 * adjust operations, synchronize, write) over a fresh copy of the Source test data and a target
 * set path in a new folder. It then checks the written files, catalogs, diff statuses and
 * operations. xUnit builds a new instance per test, so each test gets its own _source and _target,
 * and the constructor resets the static workflow to the shipped default. Helpers flatten the
 * synchronizer tree so a file's node can be found by the end of its source path. Some tests build
 * synchronizers directly to check pairing, naming and batch mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using Xunit;
using V3 = torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// Synchronization through the controller as a host drives it, and the rules it rests on.
    /// </summary>
    public class SynchronizationTests : TestBase
    {
        /// <summary>
        /// Copied afresh for every test instance, so a test that edits source files cannot affect
        /// another test.
        /// </summary>
        readonly string _source = CopyData("Source");
        /// <summary>
        /// The target set file does not exist yet, so the first synchronization in a test creates
        /// it; its containers go under a Containers folder beside it (see TargetFile).
        /// </summary>
        readonly string _target = Path.Combine(NewFolder(), "Target.cts");

        public SynchronizationTests()
        {
            InitializeDefaultWorkflow();
        }

        /// <summary>
        /// Follows the host's call order: the caller's Initialize delegate, then Analyze to compute
        /// diff statuses and proposed operations, then Synchronize and the write of set and
        /// catalogs. Any pooled error fails the test and shows the message text; warnings are left
        /// for each test to check.
        /// </summary>
        static ContainerSynchronizationController Synchronize(Action<ContainerSynchronizationController> initialize, Action<ContainerSynchronizationController> beforeSynchronize = null)
        {
            var controller = new ContainerSynchronizationController();
            initialize(controller);
            controller.Analyze();
            // The hook runs between Analyze and Synchronize, so a SyncOperation it sets is the one
            // carried out in this run.
            if (beforeSynchronize != null)
            {
                beforeSynchronize(controller);
            }
            controller.Synchronize();
            controller.WriteTargetContainerSetAndTargetCatalogs();
            Assert.False(MessagePool.RootMessageContext.AnyError, MessagePool.GetMessageText());
            return controller;
        }

        ContainerSynchronizationController SynchronizeSets(Action<ContainerSynchronizationController> beforeSynchronize = null)
        {
            // Set-to-set synchronization via the two-argument Initialize.
            return Synchronize(c => c.Initialize(Path.Combine(_source, "Source.cts"), _target), beforeSynchronize);
        }

        static IEnumerable<ISynchronizer> All(ISynchronizer synchronizer)
        {
            // Pre-order flattening: the node first, then each child's whole subtree, recursively,
            // so set, container, catalog and file nodes all appear.
            return new[] { synchronizer }.Concat(synchronizer.Children.SelectMany(All));
        }

        static FileSynchronizer FileOf(ContainerSynchronizationController controller, string name)
        {
            // Single throws on zero or several matches, so callers pass a suffix that is unique
            // among source paths; EndsWith is case-sensitive, hence "ecu1.c" in lower case.
            return All(controller.ContainerSetSynchronizer).OfType<FileSynchronizer>().Single(f => f.SourceFile.Value.EndsWith(name));
        }

        string TargetFile(string name)
        {
            // Maps a container-relative path to its place under the Containers folder beside the
            // target set file.
            return Path.Combine(Path.GetDirectoryName(_target), "Containers", name);
        }

        [Fact]
        public void SetToSetWritesTheTargetSetCatalogsAndFiles()
        {
            ContainerSynchronizationController controller = SynchronizeSets();

            // The target starts empty, so every file node is SourceOnly.
            Assert.All(All(controller.ContainerSetSynchronizer).OfType<FileSynchronizer>(), f => Assert.Equal(DiffStatusEnum.SourceOnly, f.DiffStatus));
            foreach (string file in new[] { "Ecu1/Autosar/Ecu1.arxml", "Ecu1/A2L/Ecu1.a2l", "Ecu1/Code/ecu1.c", "Ecu2/Autosar/Ecu2.arxml", "Ecu2/Files/notes.txt" })
            {
                Assert.Equal(System.IO.File.ReadAllText(Path.Combine(_source, "Containers", file)), System.IO.File.ReadAllText(TargetFile(file)));
            }
            V3.Catalog catalog = ContainerApiHelpers.ReadContainerCatalogXmlFile(TargetFile("Ecu1/Ecu1.ctlg"));
            // The written catalog lists file names relative to its own folder, in source order.
            Assert.Equal(new[] { "Autosar/Ecu1.arxml", "A2L/Ecu1.a2l", "Code/ecu1.c" }, catalog.AllFiles.FileNames);
            Assert.False(MessagePool.RootMessageContext.AnyWarning, MessagePool.GetMessageText());

            // Five modified target files, the same count as the files compared above.
            Assert.Equal(5, controller.ModifiedTargetFiles.Count);
            Assert.Equal(new[] { TargetFile("Ecu1/Autosar/Ecu1.arxml"), TargetFile("Ecu2/Autosar/Ecu2.arxml") }, controller.UpdatedAutosarFiles);
            Assert.Equal(new[] { TargetFile("Ecu1/A2L/Ecu1.a2l") }, controller.UpdatedA2lFiles);
            Assert.Contains(MessagePool.RootMessageContext.AllChildren, m => m.TlMessageText.StartsWith("Synchronizing container catalogs "));
            // The target remembers the source set it was synchronized from.
            Assert.Equal(new[] { Path.Combine(_source, "Source.cts") }, ContainerApiHelpers.GetAssociatedContainerSetFiles(_target));

            // After the write, MoveTo on both accessors returns false, and the check below shows
            // the files stayed where they were.
            Assert.False(All(controller.ContainerSetSynchronizer).OfType<ContainerSynchronizer>().First(c => c.SourceContainer != null).NewTargetCatalogFileAccessor.MoveTo("Moved.ctlg"));
            Assert.False(FileOf(controller, "Ecu1.arxml").NewTargetFileAccessor.MoveTo("Moved.arxml"));
            Assert.True(System.IO.File.Exists(TargetFile("Ecu1/Ecu1.ctlg")) && System.IO.File.Exists(TargetFile("Ecu1/Autosar/Ecu1.arxml")));
        }

        [Fact]
        public void ExportOfOneCatalogUpdatesTheExistingTargetSet()
        {
            SynchronizeSets();
            // Only this source file changes before the second run exports a single catalog into
            // the existing target set.
            System.IO.File.WriteAllText(Path.Combine(_source, "Containers/Ecu1/Autosar/Ecu1.arxml"), "<AUTOSAR>changed</AUTOSAR>");

            ContainerSynchronizationController controller = Synchronize(c => c.Initialize(Path.Combine(_source, "Containers/Ecu1/Ecu1.ctlg"), _target, null));

            Assert.Equal("<AUTOSAR>changed</AUTOSAR>", System.IO.File.ReadAllText(TargetFile("Ecu1/Autosar/Ecu1.arxml")));
            // Only the changed file is reported, not the unchanged Ecu2 AUTOSAR file.
            Assert.Equal(new[] { TargetFile("Ecu1/Autosar/Ecu1.arxml") }, controller.UpdatedAutosarFiles);
        }

        [Fact]
        public void TheFullInitializeReadsAMissingCatalogFromItsFile()
        {
            // With every optional argument null, the controller still loads the catalog from the
            // source path, as the written A2L file shows.
            ContainerSynchronizationController controller = Synchronize(c => c.Initialize(Path.Combine(_source, "Containers/Ecu1/Ecu1.ctlg"), _target, null, null, null));

            Assert.Equal(new[] { TargetFile("Ecu1/A2L/Ecu1.a2l") }, controller.UpdatedA2lFiles);
        }

        [Fact]
        public void ContainersPairByTheirWholeNameAndEverySourceFileKeepsItsNode()
        {
            // Ecu10 comes first in the target, so matching by name prefix would pair the source
            // Ecu1 with it; the assertion requires the exact-name match.
            var target = new ContainerSetType();
            target.Containers.AddNew().CatalogFile = "Ecu10/Ecu10.ctlg";
            target.Containers.AddNew().CatalogFile = "Ecu1/Ecu1.ctlg";
            var source = new ContainerSetType();
            source.Containers.AddNew().CatalogFile = "Ecu1/Ecu1.ctlg";
            var containers = new ContainerSetSynchronizer { SourceContainerSet = source, TargetContainerSet = target };
            containers.Initialize();
            Assert.Equal("Ecu1", containers.Children.OfType<ContainerSynchronizer>().Single(c => c.SourceContainer != null).TargetContainer.Name);

            V3.Ablock ablock = ContainerApiHelpers.ReadContainerCatalogXmlFile(Path.Combine(_source, "Containers/Ecu1/Ecu1.ctlg")).Ablocks.AblockCollection[0];
            // Adds a second path with the same file name as Autosar/Ecu1.arxml; the four children
            // asserted below show it gets its own node.
            ablock.Files.FileCollection.AddNew().Value = "Backup/Ecu1.arxml";
            var files = new AblockSynchronizer(null) { SourceAblock = ablock };
            files.Initialize();
            Assert.Equal(4, files.Children.Count);
        }

        [Fact]
        public void TheDiffStatusProposesTheOperation()
        {
            // The first run makes the target equal to the source, which is the baseline for the
            // changes below.
            SynchronizeSets();
            string newer = Path.Combine(_source, "Containers/Ecu1/Autosar/Ecu1.arxml");
            System.IO.File.WriteAllText(newer, "<AUTOSAR>newer</AUTOSAR>");
            // A later source timestamp gives SourceIsNewer, which proposes Replace.
            System.IO.File.SetLastWriteTimeUtc(newer, DateTime.UtcNow.AddMinutes(1));
            string different = Path.Combine(_source, "Containers/Ecu1/A2L/Ecu1.a2l");
            System.IO.File.WriteAllText(different, "different length");
            System.IO.File.SetLastWriteTimeUtc(different, new DateTime(2020, 1, 1));
            // Both sides get the same timestamp but different content, so the status is Different,
            // which also proposes Replace.
            System.IO.File.SetLastWriteTimeUtc(TargetFile("Ecu1/A2L/Ecu1.a2l"), new DateTime(2020, 1, 1));
            string readOnly = Path.Combine(_source, "Containers/Ecu2/Autosar/Ecu2.arxml");
            System.IO.File.WriteAllText(readOnly, "<AUTOSAR>newer</AUTOSAR>");
            System.IO.File.SetLastWriteTimeUtc(readOnly, DateTime.UtcNow.AddMinutes(1));
            // The read-only target keeps SourceIsNewer, but the operation becomes None and its
            // content stays as before.
            new FileInfo(TargetFile("Ecu2/Autosar/Ecu2.arxml")).IsReadOnly = true;

            ContainerSynchronizationController controller = SynchronizeSets();

            Assert.Equal(new object[] { DiffStatusEnum.SourceIsNewer, SyncOperationEnum.Replace }, Status(FileOf(controller, "Ecu1.arxml")));
            Assert.Equal(new object[] { DiffStatusEnum.Different, SyncOperationEnum.Replace }, Status(FileOf(controller, "Ecu1.a2l")));
            Assert.Equal(new object[] { DiffStatusEnum.Equal, SyncOperationEnum.None }, Status(FileOf(controller, "ecu1.c")));
            Assert.Equal(new object[] { DiffStatusEnum.SourceIsNewer, SyncOperationEnum.None }, Status(FileOf(controller, "Ecu2.arxml")));
            Assert.Equal("<AUTOSAR>newer</AUTOSAR>", System.IO.File.ReadAllText(TargetFile("Ecu1/Autosar/Ecu1.arxml")));
            Assert.Equal("different length", System.IO.File.ReadAllText(TargetFile("Ecu1/A2L/Ecu1.a2l")));
            Assert.Equal("<AUTOSAR>Ecu2</AUTOSAR>\n", System.IO.File.ReadAllText(TargetFile("Ecu2/Autosar/Ecu2.arxml")));
        }

        /// <summary>
        /// Packs status and operation so one Assert.Equal compares both.
        /// </summary>
        static object[] Status(ISynchronizer synchronizer)
        {
            return new object[] { synchronizer.DiffStatus, synchronizer.SyncOperation };
        }

        [Fact]
        public void WorkflowRulesOverrideTheDiffAndTheFallbackRuleKeepsIt()
        {
            string workflowFile = Path.Combine(NewFolder(), "Rules.ctw");
            string definition = System.IO.File.ReadAllText(WorkflowManager.DefaultWorkflowDefinitionFile);
            // Keeps the default definition up to its rule set and appends custom rules plus the
            // closing element; if the indented tag is missing, IndexOf gives -1 and Substring
            // throws.
            int ruleSet = definition.IndexOf("  <WorkflowRuleSet>");
            System.IO.File.WriteAllText(workflowFile, definition.Substring(0, ruleSet) +
                "<WorkflowRuleSet>" +
                "<FileRule><Condition1>$(Container.Name) == 'Ecu2'</Condition1><Operation>Exclude</Operation></FileRule>" +
                "<FileRule><Condition1>$(File.Name) ~~ 'Code/.*'</Condition1><Operation>Exclude</Operation></FileRule>" +
                "</WorkflowRuleSet></ContainerWorkflow>");
            WorkflowManager.SetNewWorkflowDefinitionFile(workflowFile, true);
            try
            {
                ContainerSynchronizationController controller = SynchronizeSets();

                // ecu1.c is excluded by the regular expression on the file name; notes.txt is
                // excluded by the container rule for Ecu2.
                Assert.Equal(SyncOperationEnum.None, FileOf(controller, "ecu1.c").SyncOperation);
                Assert.Equal(SyncOperationEnum.None, FileOf(controller, "notes.txt").SyncOperation);
                FileSynchronizer inserted = FileOf(controller, "Ecu1.arxml");
                // Ecu1.arxml matches neither rule and keeps the Insert from the diff, under a
                // fallback rule with the Default operation whose description names the workflow
                // file.
                Assert.Equal(SyncOperationEnum.Insert, inserted.SyncOperation);
                Assert.Equal(OperationEnum.Default, inserted.WorkflowRule.Operation);
                Assert.Contains(workflowFile, inserted.WorkflowRule.Description);
                Assert.True(System.IO.File.Exists(TargetFile("Ecu1/Autosar/Ecu1.arxml")));
                Assert.False(System.IO.File.Exists(TargetFile("Ecu1/Code/ecu1.c")));
                Assert.False(System.IO.File.Exists(TargetFile("Ecu2/Files/notes.txt")));
            }
            finally
            {
                // Restores the default because the workflow lives in static state shared by all
                // tests.
                InitializeDefaultWorkflow();
            }
        }

        [Fact]
        public void ACallersExcludeLeavesTheFileAlone()
        {
            // The exclusion is set after Analyze has proposed Insert for this file.
            SynchronizeSets(c => FileOf(c, "notes.txt").SyncOperation = SyncOperationEnum.Exclude);

            Assert.False(System.IO.File.Exists(TargetFile("Ecu2/Files/notes.txt")));
            // The excluded file is left out of the target catalog as well as the disk.
            Assert.Equal(new[] { "Autosar/Ecu2.arxml" }, ContainerApiHelpers.ReadContainerCatalogXmlFile(TargetFile("Ecu2/Ecu2.ctlg")).AllFiles.FileNames);
        }

        [Fact]
        public void ACatalogWithoutContainerNamesItselfByItsShortName()
        {
            // No parent or container is given, so both names asserted below come from the catalog
            // alone.
            var synchronizer = new CatalogSynchronizer(null) { SourceCatalog = ContainerApiHelpers.ReadContainerCatalogXmlFile(Path.Combine(_source, "Containers/Ecu1/Ecu1.ctlg")) };

            Assert.Equal("Ecu1", synchronizer.GetVariableValue("Container.Name"));
            Assert.Equal("Ecu1", synchronizer.GetVariableValue("Source.Container.Name"));
        }

        [Fact]
        public void TheControllersBatchModeAnswersQuestions()
        {
            // Turns off the pool's batch mode so that only the controller's setting can supply the
            // answer.
            MessagePool.BatchMode = false;
            try
            {
                // The controller is discarded at once, so the Yes answer below has to come from
                // state that the setter leaves behind.
                new ContainerSynchronizationController().BatchMode = true;
                Assert.Equal(DialogResultCode.Yes, new CatalogFileNotFoundQuestion("/x/a.ctlg", "/x/s.cts").Display());
            }
            finally
            {
                // Restores the batch mode that TestBase sets for all tests.
                MessagePool.BatchMode = true;
            }
        }
    }
}
