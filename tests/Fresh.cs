using System;
using System.IO;

namespace DorbeRex
{
    /// <summary>
    /// Runs a test body in a new AppDomain, so SYS starts there with its statics unset.
    /// </summary>
    static class Fresh
    {
        internal static void Run(CrossAppDomainDelegate pBody)
        {
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(Fresh).Assembly.Location) };
            AppDomain domain = AppDomain.CreateDomain("fresh", null, setup);
            try
            {
                domain.SetData("body", pBody);
                domain.DoCallBack(RunBody);
                string error = (string)domain.GetData("error");
                if (error != null) throw new Xunit.Sdk.XunitException(error);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        // Inside the new domain: xunit's assertion exceptions can't cross domains, so the failure goes
        // back as text.
        static void RunBody()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData("error", e.ToString());
            }
        }

        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The path as the program passes it to SYS: '/' turned into SYS.SLASH_CH.</summary>
        internal static string Win(string pPath)
        {
            return pPath.Replace('/', SYS.SLASH_CH);
        }
    }
}
