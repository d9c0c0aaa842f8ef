using System.Collections;

namespace DorbeRex
{
    /// <summary>
    /// One command line option: Type 0 flag, 1 int, 2 float, 3 string; NoValues words follow it.
    /// </summary>
    class APP_OPTION
    {
        internal string Name;
        internal int Type, NoValues, Status;
        internal ArrayList Values = new ArrayList();

        internal APP_OPTION(string pName)
        {
            Name = pName;
        }
    }
}
