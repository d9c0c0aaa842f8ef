/*
 * Tests how SYS.InitApplication and ScanArguments match the command line against a list of
 * APP_OPTION entries. It also tests how the settings file BYCADWIN.CFG beside the program fills
 * the environment table read by GetEnvironment. Tests that depend on SYS's static state run in a
 * new AppDomain through Fresh.Run. ScanArguments alone runs directly on an APP_DATA that Scan
 * builds.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace DorbeRex
{
    public class SysStartTests
    {
        static APP_OPTION Option(string name, int type, int noValues)
        {
            return new APP_OPTION(name) { Type = type, NoValues = noValues };
        }

        static APP_DATA Scan(List<APP_OPTION> options, params string[] argv)
        {
            // InitApplication is not called here, so ParValues is created by hand.
            APP_DATA app = new APP_DATA { ArgC = argv.Length, ArgV = argv, ParValues = new List<string>() };
            SYS.ScanArguments(app, options);
            return app;
        }

        [Fact]
        public void InitApplication_ReadsOptionsSwitchesAndNames()
        {
            Fresh.Run(InitApplicationBody);
        }

        static void InitApplicationBody()
        {
            APP_OPTION flag = Option("-X", 0, 0), numbers = Option("-N", 1, 2), size = Option("-SIZE", 2, 1), lang = Option("-LANG", 3, 1);
            string exe = Fresh.Win(Fresh.NewFolder() + "/app.exe");
            // Option names match regardless of case (-x, -size, -Lang). -unknown is dropped, and
            // words without a dash become parameters.
            string[] argv = { exe, "-v", "-x", "-N", "12", "7", "-size", "3", "-Lang", "ru", "-unknown", "plan.dwg", "out.dwg" };
            APP_DATA app = new APP_DATA { WinMode = 5, BatchMode = 5 };
            SYS.InitApplication(exe, argv.Length, argv, app, new List<APP_OPTION> { flag, numbers, size, lang });

            Assert.Equal(13, app.ArgC);
            // The modes set to 5 beforehand all end at 0.
            Assert.Equal(0, app.WinMode + app.BatchMode + app.SkipMenu + app.VerbosePrint);
            Assert.Equal(new object[] { 1 }, flag.Values.ToArray());
            // Int values are stored as boxed ints, float values as floats, and strings as given.
            Assert.Equal(new object[] { 12, 7 }, numbers.Values.ToArray());
            Assert.Equal(new object[] { 3f }, size.Values.ToArray());
            Assert.Equal(new object[] { "ru" }, lang.Values.ToArray());
            Assert.Equal(4, flag.Status + numbers.Status + size.Status + lang.Status);
            Assert.Equal(2, app.ParCount);
            Assert.Equal(new[] { "plan.dwg", "out.dwg" }, app.ParValues);
            Assert.Equal(exe, SYS.GetEnvironment("EXE"));
        }

        [Fact]
        public void ScanArguments_MissingValuesBuiltInSwitchesAndEmptyName()
        {
            APP_OPTION numbers = Option("-N", 1, 2);
            // -N asks for two ints but only one follows; the one present is kept and the option
            // still counts as found.
            Scan(new List<APP_OPTION> { numbers }, "app", "-N", "3");
            Assert.Equal(new object[] { 3 }, numbers.Values.ToArray());
            Assert.Equal(1, numbers.Status);

            APP_OPTION batch = Option("-B", 3, 1), hidden = Option("-Z", 0, 0);
            // -B is taken as a built-in switch, so its value is not read and "name" becomes a
            // parameter. The option with an empty name comes before -Z in the list, and -Z is then
            // left unmatched.
            APP_DATA app = Scan(new List<APP_OPTION> { batch, Option("", 0, 0), hidden }, "app", "-B", "name", "-Z");
            Assert.Empty(batch.Values);
            Assert.Equal(0, hidden.Status);
            Assert.Equal(new[] { "name" }, app.ParValues);
        }

        [Fact]
        public void InitEnvironment_ReadsSettingsFileBesideProgram()
        {
            Fresh.Run(SettingsBody);
        }

        static void SettingsBody()
        {
            string folder = Fresh.NewFolder();
            // The blank line and the '#' line are skipped, and reading stops at <eof>, so LATE
            // never loads.
            File.WriteAllLines(folder + "/BYCADWIN.CFG", new[] { "", "# HIDDEN=1", "Path=c:\\Data", "<eof>", "LATE=1" });
            string exe = Fresh.Win(folder + "/app.exe");
            SYS.InitApplication(exe, 1, new[] { exe }, new APP_DATA(), new List<APP_OPTION>());

            Assert.Equal(exe, SYS.GetEnvironment("EXE"));
            // The value read from the file comes back upper-cased.
            Assert.Equal("C:\\DATA", SYS.GetEnvironment("PATH"));
            Assert.Null(SYS.GetEnvironment("# HIDDEN"));
            Assert.Null(SYS.GetEnvironment("LATE"));
            Assert.Null(SYS.GetEnvironment("NONE"));

            SYS.SetEnvironment("Key", "v");
            // A single "KEY=VALUE" line is also accepted, and a '#' key is ignored as it is in the
            // file.
            SYS.SetEnvironment("#SKIP=1");
            Assert.Equal("v", SYS.GetEnvironment("Key"));
            Assert.Null(SYS.GetEnvironment("#SKIP"));
        }

        [Fact]
        public void InitEnvironment_KeepsAtMost127Entries()
        {
            Fresh.Run(LimitBody);
        }

        static void LimitBody()
        {
            string folder = Fresh.NewFolder();
            // Of 130 lines, only E0 through E125 can be found afterwards, and E126 and later are
            // dropped.
            string[] lines = new string[130];
            for (int i = 0; i < lines.Length; i++) lines[i] = "E" + i + "=" + i;
            File.WriteAllLines(folder + "/BYCADWIN.CFG", lines);
            SYS.InitEnvironment(Fresh.Win(folder + "/app.exe"));

            Assert.Equal("125", SYS.GetEnvironment("E125"));
            Assert.Null(SYS.GetEnvironment("E126"));
        }
    }
}
