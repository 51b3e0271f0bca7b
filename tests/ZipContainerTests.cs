/*
 * Zip container tests. Each test copies the Source data, starts the default workflow and writes
 * Ecu1's catalog and files into a new zip. The zip is then read through ZipContainerManager, the
 * file and stream readers, and the file and stream extractors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Reader;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ZipContainer;
using Xunit;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// Writing a zip container from a catalog and reading it back through every reader.
    /// </summary>
    public class ZipContainerTests : TestBase
    {
        /// <summary>
        /// Field initializers run before the constructor, so both paths exist by the time the zip
        /// is written to them.
        /// </summary>
        readonly string _catalog = Path.Combine(CopyData("Source"), "Containers/Ecu1/Ecu1.ctlg");
        readonly string _zip = Path.Combine(NewFolder(), "Ecu1.zip");

        public ZipContainerTests()
        {
            InitializeDefaultWorkflow();
            new ZipContainerWriter(_catalog).WriteContainer(_zip);
        }

        [Fact]
        public void WrittenContainerHoldsTheCatalogItsFilesAndAdditionalFiles()
        {
            string extra = Path.Combine(NewFolder(), "readme.txt");
            System.IO.File.WriteAllText(extra, "read me");
            int marks = 0;
            // Files and target URIs are paired by position, and with one file the progress
            // callback ran once.
            new ZipContainerWriter(_catalog).AddAdditionalFilesToContainer(_zip, new List<string> { extra },
                new List<Uri> { new Uri("/Extra/readme.txt", UriKind.Relative) }, () => marks++);

            var manager = new ZipContainerManager(_zip);
            // The catalog sits at the root as /Ecu1.ctlg, and each file keeps its catalog-relative
            // path. The list is sorted ordinally because the order returned is not asserted.
            Assert.Equal(new[] { "/A2L/Ecu1.a2l", "/Autosar/Ecu1.arxml", "/Code/ecu1.c", "/Ecu1.ctlg", "/Extra/readme.txt" },
                manager.GetContainerUris().Select(u => u.OriginalString).OrderBy(u => u, StringComparer.Ordinal));
            // The extension argument narrows the URIs to .arxml files.
            Assert.Equal(new[] { new Uri("/Autosar/Ecu1.arxml", UriKind.Relative) }, manager.GetContainerUris(".arxml"));
            Assert.Equal(1, marks);
            using (var reader = new StreamReader(manager.ExtractStream(new Uri("/Extra/readme.txt", UriKind.Relative))))
            {
                Assert.Equal("read me", reader.ReadToEnd());
            }
            string extracted = Path.Combine(NewFolder(), "x", "ecu1.c");
            // The x folder does not exist yet, so extraction creates the missing folders.
            manager.ExtractFile(new Uri("/Code/ecu1.c", UriKind.Relative), extracted);
            Assert.Equal("int ecu1;\n", System.IO.File.ReadAllText(extracted));
            Assert.True(new ZipContainerReader(_zip).IsZipContainer());
        }

        [Fact]
        public void ExtractorsUnpackTheContainerAndItsReaderAnswers()
        {
            string folder = NewFolder();
            // ExtractAll unpacks into the folder and returns a ContainerReader, whose answers
            // below come from the unpacked container.
            ContainerReader reader = new ZipContainerExtractor(_zip).ExtractAll(folder);

            Assert.Equal("Ecu1", reader.GetContainerShortName());
            Assert.Equal("6c1d0a52-0d2f-4c34-9d9c-1f6f3d2a0001", reader.GetContainerGuid());
            Assert.Equal("SystemDesk", reader.GetContainerCreator());
            Assert.Equal("4.0", reader.GetContainerCreatorVersion());
            Assert.Equal("1.0.0", reader.GetContainerVersion());
            // Full names are the folder joined with each catalog path, in catalog order. The next
            // line checks that each file really exists.
            Assert.Equal(new[] { Path.Combine(folder, "Autosar/Ecu1.arxml"), Path.Combine(folder, "A2L/Ecu1.a2l"), Path.Combine(folder, "Code/ecu1.c") },
                reader.GetFileInformation().Select(f => f.Fullname));
            Assert.All(reader.GetFileInformation(), f => Assert.True(System.IO.File.Exists(f.Fullname)));
            // A predicate picks files by category, and PathKind.Relative returns the path as
            // written in the catalog.
            Assert.Equal(new[] { "Code/ecu1.c" }, reader.GetFileInformation(f => f.Category == "Code", PathKind.Relative).Select(f => f.Fullname));
            ContainerGroupInformation group = reader.GetGroupInformation().Single();
            Assert.Equal("Ecu1Files", group.Groupname);
            Assert.Equal(3, group.FileInformation.Count);
            // Mime types and extensions come back in catalog file order.
            Assert.Equal(new[] { "xml/autosar", "text/a2l", "text/code/c/code" }, reader.GetAllMimeTypesOfContainer());
            Assert.Equal(new[] { ".arxml", ".a2l", ".c" }, reader.GetAllExtensionsOfContainer());
            Assert.Equal("UUID", reader.GetAdminData("ContainerInfo").Single().Key);
            Assert.True(reader.CheckGetAdminData("ContainerInfo"));

            using (Stream stream = System.IO.File.OpenRead(_zip))
            {
                Assert.True(new ZipContainerStreamReader(stream).IsZipContainer());
                // Sets the position back to 0 so that extraction reads the same stream from its
                // start after the check.
                stream.Position = 0;
                string streamFolder = NewFolder();
                Assert.Equal("Ecu1", new ZipContainerStreamExtractor(stream).ExtractAll(streamFolder).GetContainerShortName());
                Assert.True(System.IO.File.Exists(Path.Combine(streamFolder, "A2L/Ecu1.a2l")));
            }
        }
    }
}
