/*
 * Exercises SYS's file helpers: splitting and joining backslash paths, GZip round trips of bytes,
 * files and cp866 text, and Zip archives of folders built as bytes or files and unpacked again.
 * Each test works in new folders under the temp directory. Paths go to SYS in its backslash form
 * through Fresh.Win, while the checks read the disk with the '/' paths.
 */
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DorbeRex
{
    public class SysFileTests
    {
        [Fact]
        public void FileNames_AreSplitAndJoinedWithBackslash()
        {
            Assert.Equal(@"C:\app\A.CFG", SYS.AddFilename(@"C:\app\x.exe", "A.CFG"));
            // A program path with no folder part gives just the new name.
            Assert.Equal("A.CFG", SYS.AddFilename("x.exe", "A.CFG"));
            Assert.Equal(@"C:\app", SYS.RemFilename(@"C:\app\x.exe"));
            Assert.Equal(@"C:\a.b\c.txt", SYS.AddExtension(@"C:\a.b\c", ".txt"));
            // The dot in folder a.b is not taken as an extension, either when adding or when
            // removing one.
            Assert.Equal(@"C:\a.b\c", SYS.RemExtension(@"C:\a.b\c.txt"));
            Assert.Equal("c.txt", SYS.GetFilename(@"C:\a\c.txt"));
            // '/' and a drive colon also end the folder part.
            Assert.Equal("c.txt", SYS.GetFilename("a/c.txt"));
            Assert.Equal("c.txt", SYS.GetFilename("C:c.txt"));
            Assert.Equal("c.txt", SYS.GetFilename("c.txt"));
        }

        [Fact]
        public void GZip_RoundTripsBytesFilesAndCp866Text()
        {
            string folder = Fresh.NewFolder();
            // The bytes are cp866, so DecompressToString has to decode them with that code page to
            // give back the Cyrillic text.
            byte[] data = Encoding.GetEncoding("cp866").GetBytes("Привет, plan 1:100");
            File.WriteAllBytes(folder + "/in.bin", data);

            Assert.Equal(data, SYS.DecompressToBytes(SYS.CompressFromBytes(data)));
            // The file variant writes the compressed contents of in.bin back out as out.bin.
            SYS.DecompressToFile(SYS.CompressFromFile(Fresh.Win(folder + "/in.bin")), Fresh.Win(folder + "/out.bin"));
            Assert.Equal(data, File.ReadAllBytes(folder + "/out.bin"));
            Assert.Equal("Привет, plan 1:100", SYS.DecompressToString(SYS.CompressFromBytes(data)));
        }

        static string SourceFolder()
        {
            string folder = Fresh.NewFolder();
            Directory.CreateDirectory(folder + "/sub");
            File.WriteAllText(folder + "/a.txt", "alpha");
            File.WriteAllText(folder + "/b.cfg", "beta");
            File.WriteAllText(folder + "/sub/c.txt", "gamma");
            return folder;
        }

        [Fact]
        public void CompressFromPath_DecompressToPath_CopiesFolder()
        {
            string source = SourceFolder(), target = Fresh.NewFolder() + "/out";
            byte[] zip = SYS.CompressFromPath(Fresh.Win(source), null, false);

            // All three files come back, including sub/c.txt, so subfolders keep their relative
            // paths and the missing out folder is created.
            Assert.Equal(3, SYS.DecompressToPath(zip, Fresh.Win(target)));
            Assert.Equal("alpha", File.ReadAllText(target + "/a.txt"));
            Assert.Equal("beta", File.ReadAllText(target + "/b.cfg"));
            Assert.Equal("gamma", File.ReadAllText(target + "/sub/c.txt"));
        }

        [Fact]
        public void CompressFolder_PatternsTakeTopFolderOnly()
        {
            string source = SourceFolder(), zipFile = Fresh.NewFolder() + "/kept.zip";

            // With "*" the count is 3, so sub/c.txt is taken too; patterns joined by '|' give 2,
            // only the top-level a.txt and b.cfg.
            Assert.Equal(3, SYS.CompressFolder(Fresh.Win(source), "*", Fresh.Win(zipFile)));
            Assert.Equal(2, SYS.CompressFolder(Fresh.Win(source), "*.txt|*.cfg", Fresh.Win(zipFile)));
            // Given a zip path and true, the archive is written there as well, byte for byte equal
            // to the returned array.
            byte[] zip = SYS.CompressFromPath(Fresh.Win(source), Fresh.Win(zipFile), true);
            Assert.Equal(zip, File.ReadAllBytes(zipFile));

            string target = Fresh.NewFolder();
            // The target ends up with b.cfg as its only file.
            Assert.Equal(1, SYS.DecompressToPath(SYS.CompressFilesFromPath(Fresh.Win(source), "*.cfg"), Fresh.Win(target)));
            Assert.Equal(new[] { "b.cfg" }, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Select(Path.GetFileName));
        }

        [Fact]
        public void DecompressToPath_ReplacesFilesMakesFoldersAndSkipsEntriesOutsideFolder()
        {
            string folder = Fresh.NewFolder();
            Directory.CreateDirectory(folder + "/out");
            // The old text is longer than the new one, so any leftover tail would show if the file
            // were not fully replaced.
            File.WriteAllText(folder + "/out/a.txt", "a much longer old text");
            // Unseekable makes ZipOutputStream leave entry sizes unknown in the headers, so
            // extraction cannot rely on them.
            MemoryStream zip = new Unseekable();
            using (ZipOutputStream output = new ZipOutputStream(zip))
            {
                // A name ending in '/' is a folder entry; it adds nothing to the count but must
                // create out/empty.
                output.PutNextEntry(new ZipEntry("empty/"));
                // ../evil.txt points outside out and must be skipped, so only a.txt counts.
                foreach (string name in new[] { "../evil.txt", "a.txt" })
                {
                    output.PutNextEntry(new ZipEntry(name));
                    byte[] text = Encoding.ASCII.GetBytes("new");
                    output.Write(text, 0, text.Length);
                }
            }

            Assert.Equal(1, SYS.DecompressToPath(zip.ToArray(), Fresh.Win(folder + "/out")));
            Assert.Equal("new", File.ReadAllText(folder + "/out/a.txt"));
            Assert.False(File.Exists(folder + "/evil.txt"));
            Assert.True(Directory.Exists(folder + "/out/empty"));
        }

        // Written to a stream that cannot seek, entries leave their sizes unknown in the headers.
        class Unseekable : MemoryStream
        {
            public override bool CanSeek { get { return false; } }
        }
    }
}
