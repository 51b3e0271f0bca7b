/*
 * Queries of ContainerApiHelpers against the Ecu1 catalog of a fresh copy of the Source data, plus
 * container lookups in Source.cts. The catalog lists an AUTOSAR, an A2L and a Code file in that
 * order, and the answers keep that order. Lookups that fail return null and leave a message in the
 * pool.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using Xunit;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// Catalog queries and container lookups of ContainerApiHelpers.
    /// </summary>
    public class QueryTests : TestBase
    {
        /// <summary>
        /// Field initializers run before the constructor body, so _source is already set when
        /// _catalog is built from it, and each test instance gets its own copy.
        /// </summary>
        readonly string _source = CopyData("Source");
        readonly string _catalog;

        public QueryTests()
        {
            InitializeDefaultWorkflow();
            _catalog = Path.Combine(_source, "Containers/Ecu1/Ecu1.ctlg");
        }

        /// <summary>
        /// Expected absolute path of a file below the Ecu1 folder.
        /// </summary>
        string Full(string name)
        {
            return Path.Combine(_source, "Containers/Ecu1", name);
        }

        [Fact]
        public void CatalogQueriesAnswerFromTheCatalog()
        {
            // The extension filter keeps catalog order, so the A2L file comes before the C file.
            Assert.Equal(new[] { Full("A2L/Ecu1.a2l"), Full("Code/ecu1.c") }, ContainerApiHelpers.GetFilesFromCatalog(_catalog, true, ".a2l", ".c"));
            Assert.Equal(new[] { Full("Autosar/Ecu1.arxml") }, ContainerApiHelpers.GetAutosarFiles(_catalog, true));
            Assert.Equal(new[] { "AUTOSAR", "A2L", "Code" }, ContainerApiHelpers.GetFileInformationFromCatalog(_catalog).Cast<ContainerCatalog.V3.File>().Select(f => f.Type));
            Assert.Equal(3, ContainerApiHelpers.GetFileInformationFromCatalogWithoutExtendedValidation(_catalog).Count);
            Assert.Equal("Ecu1Files", ContainerApiHelpers.GetAblockInformationFromCatalog(_catalog)[0].ShortName.Value);
            Assert.Equal(1, ContainerApiHelpers.GetAblockInformationFromCatalogWithoutExtendedValidation(_catalog).Count);
            var uuid = new[] { new KeyValuePair<string, string>("UUID", "6c1d0a52-0d2f-4c34-9d9c-1f6f3d2a0001") };
            Assert.Equal(uuid, ContainerApiHelpers.GetAdminDataFromCatalog(_catalog, "ContainerInfo"));
            Assert.Equal(uuid, ContainerApiHelpers.GetAdminDataFromCatalog(ContainerApiHelpers.ReadContainerCatalogXmlFile(_catalog), "ContainerInfo"));
            // An unknown admin data name gives an empty sequence, not null.
            Assert.Empty(ContainerApiHelpers.GetAdminDataFromCatalog(_catalog, "Other"));
            Assert.Equal("6c1d0a52-0d2f-4c34-9d9c-1f6f3d2a0001", ContainerApiHelpers.GetGuidFromCatalog(_catalog));
            Assert.Equal("SystemDesk", ContainerApiHelpers.GetCreatorFromCatalog(_catalog));
            Assert.Equal("4.0", ContainerApiHelpers.GetCreatorVersionFromCatalog(_catalog));
            Assert.Equal("Ecu1", ContainerApiHelpers.GetShortnameFromCatalog(_catalog));
            Assert.False(MessagePool.RootMessageContext.AnyWarning, MessagePool.GetMessageText());
        }

        [Fact]
        public void MissingFilesAreReported()
        {
            System.IO.File.Delete(Full("Code/ecu1.c"));

            // With Code/ecu1.c deleted, false still returns all 3 entries. True returns only the 2
            // files that exist and adds a FileInCatalogNotFoundMessage.
            Assert.Equal(3, ContainerApiHelpers.GetAllFilesFromCatalog(_catalog, false).Count);
            Assert.Equal(new[] { Full("Autosar/Ecu1.arxml"), Full("A2L/Ecu1.a2l") }, ContainerApiHelpers.GetAllFilesFromCatalog(_catalog, true));
            Assert.Contains(MessagePool.RootMessageContext.AllChildren, m => m is FileInCatalogNotFoundMessage);

            string missing = Path.Combine(_source, "Missing.ctlg");
            // A catalog file that does not exist gives null, not an empty list, and adds a
            // FileNotFoundMessage.
            Assert.Null(ContainerApiHelpers.GetAllFilesFromCatalog(missing, false));
            Assert.Null(ContainerApiHelpers.GetShortnameFromCatalog(missing));
            Assert.Contains(MessagePool.RootMessageContext.AllChildren, m => m is FileNotFoundMessage);
        }

        [Fact]
        public void FindContainerByNameUuidElementPathOrElementUuid()
        {
            string containerSet = Path.Combine(_source, "Source.cts");

            // The four arguments after the set file are name, container UUID, element path and
            // element UUID, and each one alone finds its container.
            Assert.Equal("Ecu2", ContainerApiHelpers.FindContainer(containerSet, "Ecu2", null, null, null).Name);
            Assert.Equal("Ecu2", ContainerApiHelpers.FindContainer(containerSet, null, "6c1d0a52-0d2f-4c34-9d9c-1f6f3d2a0002", null, null).Name);
            Assert.Equal("Ecu1", ContainerApiHelpers.FindContainer(containerSet, null, null, "/Ecus/Ecu1", null).Name);
            Assert.Equal("Ecu1", ContainerApiHelpers.FindContainer(containerSet, null, null, null, "a0000000-0000-0000-0000-000000000001").Name);
            // Given both the name Ecus/Ecu1 and the element path /Other, the lookup still returns
            // Ecu1.
            Assert.Equal("Ecu1", ContainerApiHelpers.FindContainer(containerSet, "Ecus/Ecu1", null, "/Other", null).Name);
            Assert.Null(ContainerApiHelpers.FindContainer(containerSet, "Unknown", null, null, null));
        }
    }
}
