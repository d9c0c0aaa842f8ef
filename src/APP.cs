/*
 * Holds one application's string settings and a NoInput flag as plain fields, with no behavior.
 */
namespace DorbeRex
{
    class APP
    {
        internal string Name, Title, Exe, Remote;
        internal string Options = null, InpFilter = null, InpExt = null, OutFilter = null, OutExt = null;
        internal bool NoInput;
    }
}
