using System.Collections.Generic;

namespace DorbeRex
{
    /// <summary>
    /// State of the running program: its arguments, modes from the command line and language settings.
    /// </summary>
    class APP_DATA
    {
        internal int ArgC;
        internal string[] ArgV;
        internal int VerbosePrint, BatchMode, SkipMenu, WinMode;
        internal List<string> ParValues;
        internal int ParCount;
        internal string AppId, LangFile;
    }
}
