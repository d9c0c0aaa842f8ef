/*
 * Tests how SYS loads its text table from language files or from a list, and how _Text looks texts
 * up. Once one load has happened, later calls to InitLanguage or InitEnLanguage are ignored, as
 * the tests check. So each body runs through Fresh.Run in its own AppDomain, with SYS starting
 * empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace DorbeRex
{
    public class SysLanguageTests
    {
        // Writes the files of language RU beside a program app.exe and gives the program's path.
        static string LanguageFolder(params string[] nameThenText)
        {
            string folder = Fresh.NewFolder();
            Directory.CreateDirectory(folder + "/RU");
            for (int i = 0; i < nameThenText.Length; i += 2)
                File.WriteAllText(folder + "/RU/" + nameThenText[i], nameThenText[i + 1], Encoding.GetEncoding("windows-1251"));
            return Fresh.Win(folder + "/app.exe");
        }

        [Fact]
        public void InitLanguage_LoadsTextsFromFiles()
        {
            Fresh.Run(FilesBody);
        }

        static void FilesBody()
        {
            // The line starting with '/' is skipped, and only the first '|' splits key from text,
            // so BYE keeps its second bar.
            string exe = LanguageFolder("MAIN.TXT", "/ comment\r\nHELLO|Привет\r\n", "MORE.TXT", "BYE|Пока|всем\r\n");
            // LangFile names two files separated by a comma, one with a (D) prefix, and texts from
            // both are loaded.
            APP_DATA app = new APP_DATA { AppId = "EXAMPLE", LangFile = "MAIN.TXT,(D)MORE.TXT", WinMode = 2 };
            SYS.InitLanguage(exe, "RU", app);

            Assert.Equal("Привет", SYS._Text("HELLO"));
            Assert.Equal("Пока|всем", SYS._Text("BYE"));
            // An unknown key comes back as the key itself.
            Assert.Equal("NOPE", SYS._Text("NOPE"));
            Assert.Equal(2, app.WinMode);
        }

        [Fact]
        public void InitLanguage_FollowsConditionsAndLoadsOnce()
        {
            Fresh.Run(ConditionsBody);
        }

        static void ConditionsBody()
        {
            // #ifdef and #ifndef test the AppId, so only the EXAMPLE branches load, while D
            // outside any condition always loads.
            string exe = LanguageFolder("MAIN.TXT",
                "#ifdef EXAMPLE\r\nA|mine\r\n#else\r\nA|other\r\nB|other\r\n#endif\r\n" +
                "#ifndef EXAMPLE\r\nC|other\r\n#else\r\nC|mine\r\n#endif\r\nD|all\r\n",
                "NEXT.TXT", "E|late\r\n");
            SYS.InitLanguage(exe, "RU", new APP_DATA { AppId = "EXAMPLE", LangFile = "MAIN.TXT" });
            SYS.InitLanguage(exe, "RU", new APP_DATA { AppId = "EXAMPLE", LangFile = "NEXT.TXT" });
            SYS.InitEnLanguage(new List<string> { "D|english", "" });

            Assert.Equal("mine", SYS._Text("A"));
            // B stands only in the #else branch for other programs, so it stays unknown.
            Assert.Equal("B", SYS._Text("B"));
            Assert.Equal("mine", SYS._Text("C"));
            Assert.Equal("all", SYS._Text("D"));
            Assert.Equal("E", SYS._Text("E"));
        }

        [Fact]
        public void InitEnLanguage_LoadsTextsFromListOnce()
        {
            Fresh.Run(ListBody);
        }

        static void ListBody()
        {
            // Before any load, _Text returns the key itself.
            Assert.Equal("A", SYS._Text("A"));
            SYS.InitEnLanguage(new List<string> { "A|first", "AB|second", "no bar", "" });
            SYS.InitEnLanguage(new List<string> { "A|again", "" });

            Assert.Equal("first", SYS._Text("A"));
            // AB and A are separate keys, and neither is matched by a prefix of the other.
            Assert.Equal("second", SYS._Text("AB"));
            Assert.Equal("Z", SYS._Text("Z"));
        }
    }
}
