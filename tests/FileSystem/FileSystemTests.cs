/*
 * Runs the same file-system jobs against a folder on disk and an in-memory directory tree through
 * the shared VFSDirectory and VFSFile types, checking children, stream contents and the events
 * raised. Root subscribes to all six of the root's events and turns each into a line in events, so
 * a test can compare the exact order and arguments of the notifications. Disk runs also check the
 * real folder with System.IO. xUnit creates a class instance per test, so every test has its own
 * TempFolder and event list, and Dispose passes the folder's disposal on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GalviZo;
using Meltetix.Document;
using Xunit;

namespace Program.Tests.FileSystem
{
    /// <summary>
    /// Each job runs on a folder on the disk ("disk") and on an in-memory folder ("memory").
    /// </summary>
    public class FileSystemTests : IDisposable
    {
        private readonly TempFolder folder = new TempFolder();
        private readonly List<string> events = new List<string>();

        public void Dispose() => folder.Dispose();

        private VFSDirectory Root(string aKind)
        {
            // "disk" builds a root over the temp folder; any other kind builds a VirtualDirectory.
            // Both are named "User".
            VFSDirectory vRoot = aKind == "disk" ? VFSDirectory.CreateRoot("User", new DirectoryInfo(folder.Path)) : new VirtualDirectory("User");
            // Each handler writes one line, for example "updated a.tdd True" when a file is
            // created.
            vRoot.FileUpdated += (f, isNew) => events.Add("updated " + f.Name + " " + isNew);
            vRoot.DirectoryUpdated += (d, isNew) => events.Add("dir updated " + d.Name + " " + isNew);
            vRoot.FileRenamed += (f, old) => events.Add("renamed " + old + " " + f.Name);
            vRoot.ChildDirectoryRenamed += (d, old) => events.Add("dir renamed " + old + " " + d.Name);
            vRoot.FileDeleted += (f, i) => events.Add("deleted " + f.Name + " " + i);
            vRoot.DirectoryDeleted += (d, i) => events.Add("dir deleted " + d.Name + " " + i);
            return vRoot;
        }

        private static async Task Write(VFSFile aFile, string aText)
        {
            // The stream is disposed before the task completes, so a Read that follows sees the
            // written bytes.
            using (Stream vStream = await aFile.GetOutputStreamAsync())
                vStream.Write(Encoding.UTF8.GetBytes(aText));
        }

        private static async Task<string> Read(VFSFile aFile)
        {
            using (var vReader = new StreamReader(await aFile.GetInputStreamAsync()))
                return vReader.ReadToEnd();
        }

        [Theory, InlineData("disk"), InlineData("memory")]
        public async Task CreatesAndListsFoldersThenFilesInNameOrder(string aKind)
        {
            VFSDirectory vRoot = Root(aKind);
            await vRoot.CreateFileAsync("b.tdd");
            await vRoot.CreateFileAsync("A.tdd");
            VFSDirectory vSub = await vRoot.CreateDirectoryAsync("zoo");

            // Folders come before files, and files sort without regard to case, so "A.tdd"
            // precedes "b.tdd" even though it was created after it. Index 0 is therefore the
            // folder.
            Assert.Equal(new[] { "zoo", "A.tdd", "b.tdd" }, vRoot.Children.Select(c => c.Name));
            Assert.Equal(VFSDirectory.TYPE, vRoot[0].Type);
            Assert.Same(vRoot, vSub.Parent);
            Assert.Equal(1, vRoot.IndexOf("A.tdd"));
            // There is one event per creation, in creation order, and each is flagged as new.
            Assert.Equal(new[] { "updated b.tdd True", "updated A.tdd True", "dir updated zoo True" }, events);
            if (aKind == "disk")
                Assert.True(Directory.Exists(folder.Combine("zoo")) && File.Exists(folder.Combine("A.tdd")));
        }

        [Theory, InlineData("disk"), InlineData("memory")]
        public async Task WritesThenReadsAFileThroughTheStreams(string aKind)
        {
            VFSDirectory vRoot = Root(aKind);
            VFSFile vFile = await vRoot.CreateFileAsync("a.tdd");
            var vSeen = new List<string>();
            // VFSEvents.Instance is shared by every directory, so the handler keeps only events
            // for this file.
            VFSEvents.Instance.FileUpdated += (f, isNew) => { if (f == vFile) vSeen.Add("shared " + isNew); };
            long vProgress = 0;

            // The progress callback receives a running byte count, which ends at 5 for "hello".
            using (Stream vStream = await vFile.GetOutputStreamAsync(true, n => vProgress = n))
                vStream.Write(Encoding.UTF8.GetBytes("hello"));

            Assert.Equal("hello", await Read(vFile));
            Assert.Equal(5, vFile.Length);
            Assert.Equal(5, vProgress);
            // Creation is reported as new and the write that follows as not new; the shared
            // handler was added after creation, so it sees only the write.
            Assert.Equal(new[] { "updated a.tdd True", "updated a.tdd False" }, events);
            Assert.Equal(new[] { "shared False" }, vSeen);
        }

        [Theory, InlineData("disk"), InlineData("memory")]
        public async Task RenamesFilesAndFolders(string aKind)
        {
            VFSDirectory vRoot = Root(aKind);
            VFSFile vFile = await vRoot.CreateFileAsync("a.tdd");
            await vRoot.CreateFileAsync("b.tdd");
            VFSDirectory vSub = await vRoot.CreateDirectoryAsync("x");
            await Write(vFile, "kept");
            string vOwnEvent = null;
            // The file's own Renamed event receives the old name.
            vFile.Renamed += (f, old) => vOwnEvent = old;
            // The creation events are cleared so that only the two renames are compared.
            events.Clear();

            Assert.True(await vFile.RenameAsync("c.tdd"));
            Assert.True(await vSub.RenameAsync("y"));

            // The renamed folder still comes first, and "c.tdd" now sorts after "b.tdd".
            Assert.Equal(new[] { "y", "b.tdd", "c.tdd" }, vRoot.Children.Select(c => c.Name));
            Assert.Equal("kept", await Read(vFile));
            Assert.Equal("a.tdd", vOwnEvent);
            Assert.Equal(new[] { "renamed a.tdd c.tdd", "dir renamed x y" }, events);
            if (aKind == "disk")
                Assert.True(File.Exists(folder.Combine("c.tdd")) && Directory.Exists(folder.Combine("y")));
        }

        [Theory, InlineData("disk"), InlineData("memory")]
        public async Task DeletesFilesAndFolders(string aKind)
        {
            VFSDirectory vRoot = Root(aKind);
            await vRoot.CreateFileAsync("a.tdd");
            VFSFile vFile = await vRoot.CreateFileAsync("b.tdd");
            VFSDirectory vSub = await vRoot.CreateDirectoryAsync("x");
            await vSub.CreateFileAsync("inner.tdd");
            events.Clear();

            // The file is removed through its parent, while the folder deletes itself together
            // with the file inside it.
            Assert.True(await vRoot.Remove(vFile));
            Assert.True(await vSub.DeleteAsync());

            Assert.Equal(new[] { "a.tdd" }, vRoot.Children.Select(c => c.Name));
            Assert.Null(vFile.Parent);
            // The second value in each line is the handler's second argument as raised: 1 for the
            // file and 0 for the folder.
            Assert.Equal(new[] { "deleted b.tdd 1", "dir deleted x 0" }, events);
            if (aKind == "disk")
                Assert.Equal(new[] { "a.tdd" }, Directory.GetFileSystemEntries(folder.Path).Select(Path.GetFileName));
        }

        [Theory, InlineData("disk"), InlineData("memory")]
        public async Task RefusesATakenNameAndAMissingFile(string aKind)
        {
            VFSDirectory vRoot = Root(aKind);
            VFSFile vFile = await vRoot.CreateFileAsync("a.tdd");
            await vRoot.CreateDirectoryAsync("x");
            await Write(vFile, "first");

            // A taken name, whether held by a file or a folder, makes creation return null, and a
            // rename to a taken name returns false and leaves the content intact.
            Assert.Null(await vRoot.CreateFileAsync("a.tdd"));
            Assert.Null(await vRoot.CreateDirectoryAsync("a.tdd"));
            Assert.False(await vFile.RenameAsync("x"));
            Assert.Equal("first", await Read(vFile));

            Assert.True(await vFile.DeleteAsync());
            // A second delete of the same file returns false; on disk, opening the deleted file
            // throws FileNotFoundException.
            Assert.False(await vFile.DeleteAsync());
            if (aKind == "disk")
                await Assert.ThrowsAsync<FileNotFoundException>(() => vFile.GetInputStreamAsync());
        }

        [Theory, InlineData("disk"), InlineData("memory")]
        public async Task CopiesAFileInUnderAFreeName(string aKind)
        {
            VFSDirectory vRoot = Root(aKind);
            VFSFile vSource = await vRoot.CreateFileAsync("a.tdd");
            await Write(vSource, "drawing");

            // "a.tdd" is taken, so the copy gets the suffix " 2" before the extension, as "a
            // 2.tdd", with the same content.
            VFSFile vCopy = vRoot.CreateChildFileFromFile(vSource, ConflictOption.CreateNewWithSuffix);

            Assert.Equal("a 2.tdd", vCopy.Name);
            Assert.Equal("drawing", await Read(vCopy));
        }

        [Fact]
        public async Task StorageServiceKeepsNewDocumentsInItsFolder()
        {
            VFSDirectory vRoot = Root("disk");
            var vService = new VFSStorageService(vRoot);

            // The prefix "Untitled." plus the extension "t2l" gives "Untitled.t2l"; the second
            // document has to avoid that name and becomes "Untitled 2.t2l", with ShortName leaving
            // out the extension.
            DocumentStorage vFirst = await vService.CreateDocumentStorage("Untitled.", "t2l");
            DocumentStorage vSecond = await vService.CreateDocumentStorage("Untitled.", "t2l");
            using (Stream vOut = await vSecond.OpenOutStreamAsync())
                vOut.WriteByte(7);

            Assert.Equal("Untitled.t2l", vFirst.Name);
            Assert.Equal("Untitled 2", vSecond.ShortName);
            // The byte written through the storage's stream ends up in the file on disk under the
            // suffixed name.
            Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(folder.Combine("Untitled 2.t2l")));
        }
    }
}
