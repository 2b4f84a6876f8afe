// Stand-in for the Installation Manager program (Manager.exe, NoUAC.Manager.exe) that PRMUpdates starts:
// records the arguments it was started with in Manager.log beside itself and exits.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

static class Program
{
    static void Main(string[] args)
    {
        string exe = Assembly.GetEntryAssembly().Location;
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "Manager.log"),
            Path.GetFileName(exe) + " " + string.Join(" ", args.Select(a => "\"" + a + "\"")) + Environment.NewLine);
    }
}
