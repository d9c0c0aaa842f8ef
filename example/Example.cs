using System;
using System.Collections.Generic;

namespace DorbeRex
{
    /// <summary>
    /// Example program: copies the folder named first on its command line into the folder named
    /// second through a Zip made by SYS, and prints the count in the language given by -LANG.
    /// </summary>
    class Example
    {
        static void Main()
        {
            APP_DATA app = new APP_DATA();
            app.AppId = "EXAMPLE";
            app.LangFile = "EXAMPLE.TXT";

            APP_OPTION lang = new APP_OPTION("-LANG");
            lang.Type = 3;
            lang.NoValues = 1;
            List<APP_OPTION> options = new List<APP_OPTION>();
            options.Add(lang);

            // SYS names files with '\'; under Mono, MONO_IOMAP=all takes such a path to the disk.
            string exePath = typeof(Example).Assembly.Location.Replace('/',SYS.SLASH_CH);
            string[] argv = Environment.GetCommandLineArgs();
            SYS.InitApplication(exePath,argv.Length,argv,app,options);

            if(lang.Status==1)
            {
                SYS.InitLanguage(exePath,(string)lang.Values[0],app);
            }
            else
            {
                SYS.InitEnLanguage(new List<string> {
                    "PROGRAM|Program",
                    "USAGE|Usage: Example [-LANG code] folder outfolder",
                    "COPIED|Files copied",
                    "" });
            }

            Console.WriteLine(SYS._Text("PROGRAM") + ": " + SYS.GetEnvironment("EXE"));
            if(app.ParCount<2)
            {
                Console.WriteLine(SYS._Text("USAGE"));
                return;
            }

            byte[] bytes = SYS.CompressFromPath(app.ParValues[0],null,false);
            int count = SYS.DecompressToPath(bytes,app.ParValues[1]);
            Console.WriteLine(SYS._Text("COPIED") + ": " + count);
        }
    }
}
