// Stand-in for the Installation Manager's InstallationManager2020.dll, whose MainForm.CustomInstallConsole
// PRMUpdates.ExecuteCommand calls: records its arguments in InstallationManager2020.log beside the dll and returns 0.
using System;
using System.IO;
using System.Linq;

namespace InstallationManager
{
    class MainForm
    {
        static int CustomInstallConsole(string[] args)
        {
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "InstallationManager2020.log"),
                "CustomInstallConsole " + string.Join(" ", args.Select(a => "\"" + a + "\"")) + Environment.NewLine);
            return 0;
        }
    }
}
