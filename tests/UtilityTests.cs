/*
 * Checks path helpers with slash-separated paths and the directory helpers on new temporary
 * folders. The path checks cover resolving relative and absolute names, making relative names, and
 * stripping and adding extensions. The directory checks cover creating nested folders and
 * CopyDirectory, which replaces a non-empty target under tests/run/temp but throws for any other
 * non-empty target and leaves it untouched.
 */
using System;
using System.IO;
using Xunit;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// Path and directory utilities.
    /// </summary>
    public class UtilityTests : TestBase
    {
        [Fact]
        public void PathsAreJoinedSplitAndExtended()
        {
            string folder = NewFolder();
            // The base /p/a/b is treated as a folder, so ".." climbs to /p/a before c/d.ctlg is
            // appended.
            Assert.Equal("/p/a/c/d.ctlg", UriTools.GetAbsoluteFileName("/p/a/b", "../c/d.ctlg"));
            Assert.Equal("/x/d.ctlg", UriTools.GetAbsoluteFileName("/p/a/b", "/x/d.ctlg"));
            // The space in the file name is kept as is, without URI escaping.
            Assert.Equal("../c/d e.ctlg", UriTools.GetRelativeFileName("/p/a/b", "/p/a/c/d e.ctlg"));
            Assert.Equal("/p/a/b", ContainerApiHelpers.GetBaseName("/p/a/b.ctlg"));
            Assert.Equal("/p/a/b", ContainerApiHelpers.GetBaseName("/p/a/b"));
            // The extension is stripped case-insensitively, and a different extension such as .xml
            // is left in place.
            Assert.Equal("/p/Set", ContainerApiHelpers.GetBaseName("/p/Set.CTS", ".cts"));
            Assert.Equal("/p/Set.xml", ContainerApiHelpers.GetBaseName("/p/Set.xml", ".cts"));
            Assert.Equal("/p/Set.cts", ContainerApiHelpers.AddExtension("/p/Set", ".cts"));
            Assert.Equal("/p/Set.cts", ContainerApiHelpers.AddExtension("/p/Set.cts", ".cts"));
            System.IO.File.WriteAllText(Path.Combine(folder, "Ecu.ctlg"), "");
            // With two candidate extensions, an existing file with the second one is chosen;
            // otherwise the first is added.
            Assert.Equal(Path.Combine(folder, "Ecu.ctlg"), ContainerApiHelpers.AddExtension(Path.Combine(folder, "Ecu"), ".cts", ".ctlg"));
            Assert.Equal(Path.Combine(folder, "Set.cts"), ContainerApiHelpers.AddExtension(Path.Combine(folder, "Set"), ".cts", ".ctlg"));
            string deep = Path.Combine(folder, "a", "b", "c");
            Assert.True(ContainerApiHelpers.CreateDirectory(deep));
            Assert.True(Directory.Exists(deep));
            // This relative path returns false instead of throwing.
            Assert.False(ContainerApiHelpers.CreateDirectory(Path.Combine(Guid.NewGuid().ToString("N"), "a")));
        }

        [Fact]
        public void CopyDirectoryReplacesOnlyAllowedTestFolders()
        {
            string source = CopyData("Source");
            string allowed = Directory.CreateDirectory(Path.Combine(NewFolder(), "tests", "run", "temp")).FullName;
            System.IO.File.WriteAllText(Path.Combine(allowed, "stale.txt"), "");

            // Stale content in the allowed target is removed before the copy.
            ContainerApiHelpers.CopyDirectory(source, allowed);
            Assert.False(System.IO.File.Exists(Path.Combine(allowed, "stale.txt")));
            Assert.True(System.IO.File.Exists(Path.Combine(allowed, "Containers/Ecu2/Files/notes.txt")));

            string other = NewFolder();
            System.IO.File.WriteAllText(Path.Combine(other, "kept.txt"), "");
            // Any other non-empty target throws, and its existing file is kept.
            Assert.ThrowsAny<Exception>(() => ContainerApiHelpers.CopyDirectory(source, other));
            Assert.True(System.IO.File.Exists(Path.Combine(other, "kept.txt")));
        }
    }
}
