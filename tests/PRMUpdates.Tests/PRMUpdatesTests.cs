/*
 * Runs the PRMUpdates example program end to end against a local update service, and checks the
 * updater's rules by calling PRMUpdates in this process. Service is one fixture shared by every
 * test in the class. It fills an updates folder with the example's script, starts the service on a
 * free loopback port, and hands out fresh folders and private copies of the example; Dispose kills
 * the service and deletes everything under Root. Each U test runs the example as its own mono
 * process with a job name and arguments, passing the service URL in the UpdatesURL variable, then
 * asserts on the trimmed output and the files left behind. The last two tests add served versions
 * to the live updates folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using InstallationManager;
using Xunit;

namespace PRMUpdatesTests
{
    // The UpdateService stand-in, started on a free loopback port, serving the example's folder of updates.
    public sealed class Service : IDisposable
    {
        /// <summary>
        /// Found by climbing from the test assembly's folder to the first ancestor that holds a
        /// "stubs" folder.
        /// </summary>
        public static readonly string Repo = FindRepo(Path.GetDirectoryName(typeof(Service).Assembly.Location));
        /// <summary>
        /// A GUID per fixture keeps separate runs apart, and putting every test folder under it
        /// lets Dispose remove them all with one recursive delete.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "prmupdates-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string Updates, Url;
        readonly Process service;
        /// <summary>
        /// Suffix for NewDir's folder names: dir1, dir2 and so on.
        /// </summary>
        int count;

        public Service()
        {
            Updates = Path.Combine(Root, "updates");
            // Run reads the script's output to the end, so the updates folder is complete before
            // the service starts serving it.
            Run("bash", $"\"{Repo}/examples/PRMUpdatesExample/make-updates.sh\" \"{Updates}\"", Repo);
            // Binding port 0 makes the OS pick a free port; the listener is stopped at once so the
            // service can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var info = new ProcessStartInfo("mono", $"\"{Bin("stubs", "UpdateService")}/UpdateService.exe\" \"{Updates}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables.Remove("MONO_IOMAP"); // a '\' in a served file's name stays part of the name
            service = Process.Start(info);
            // Blocks until the service prints its first line, so no test sends a request before
            // the service is listening.
            service.StandardOutput.ReadLine(); // Serving …
            // The doubled braces leave a literal "{0}" at the end of the URL, for the updater to
            // fill in with a path under Updates.
            Url = $"http://127.0.0.1:{port}/Updates/{{0}}";
        }

        public void Dispose()
        {
            // The service is killed before Root is deleted, so its files are no longer in use when
            // the folder goes.
            service.Kill();
            service.Dispose();
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// TrimEnd('/') stops a trailing slash from making GetDirectoryName return the same folder,
        /// which would loop forever; at the filesystem root GetDirectoryName returns null, and the
        /// next Combine throws.
        /// </summary>
        static string FindRepo(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRepo(Path.GetDirectoryName(dir.TrimEnd('/')));

        /// <summary>
        /// For example, Bin("stubs", "UpdateService") gives
        /// &lt;repo&gt;/stubs/UpdateService/bin/Debug/net48.
        /// </summary>
        public static string Bin(params string[] project) => Path.Combine(Repo, Path.Combine(project), "bin", "Debug", "net48");

        /// <summary>
        /// Interlocked.Increment keeps the folder names unique even when called from several
        /// threads.
        /// </summary>
        public string NewDir() => Directory.CreateDirectory(Path.Combine(Root, "dir" + Interlocked.Increment(ref count))).FullName;

        // A copy of the example in <new folder>/bin: PRMUpdates takes <new folder> as its download folder.
        public string NewApp()
        {
            // Each test gets its own copy of the example, so files one test downloads never make
            // another test see "no updates".
            string app = NewDir(), bin = Directory.CreateDirectory(Path.Combine(app, "bin")).FullName;
            foreach (string file in Directory.GetFiles(Bin("examples", "PRMUpdatesExample")))
            {
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            }
            return app;
        }

        /// <summary>
        /// Every argument is quoted, with inner quotes escaped, so an empty argument such as ""
        /// still arrives as an argument. The run uses the app folder as its working directory and
        /// the service URL, and the output is trimmed so comparisons ignore the final newline.
        /// </summary>
        public string Example(string app, params string[] args) =>
            Run("mono", string.Join(" ", new[] { Path.Combine(app, "bin", "PRMUpdatesExample.exe") }.Concat(args).Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")), app, Url).Trim();

        // Output of the program and of any program it restarted (they share the output pipe).
        public static string Run(string file, string args, string dir, string url = null)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
            // Mono's case-insensitive path mapping is turned on for every program run here; the
            // service start removes it instead.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (url != null)
            {
                info.EnvironmentVariables["UpdatesURL"] = url;
            }
            using (var p = Process.Start(info))
            {
                // Reading to the end before WaitForExit keeps a child that fills the pipe from
                // blocking. ReadToEnd returns only once every process holding the pipe has closed
                // it, restarted ones included.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }

    /// <summary>
    /// xUnit creates one Service for the whole class and runs its tests one at a time, so they
    /// share the service and the updates folder.
    /// </summary>
    public class PRMUpdatesTests : IClassFixture<Service>
    {
        readonly Service s;
        public PRMUpdatesTests(Service service) => s = service;

        /// <summary>
        /// Builds a path under the common application data folder, which outlives Root; tests that
        /// write there delete what they made.
        /// </summary>
        static string Dralano(params string[] path) => Path.Combine(new[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dralano", "Updates" }.Concat(path).ToArray());
        /// <summary>
        /// Drops empty lines and trims each line, so "\r\n" endings and blank trailing lines don't
        /// change the comparison.
        /// </summary>
        static string[] Lines(string text) => text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();
        /// <summary>
        /// FileShare.ReadWrite allows reading a log that a still-running process has open for
        /// writing.
        /// </summary>
        static string Read(string file)
        {
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }
        /// <summary>
        /// Polls up to 100 times, 200 ms apart (about 20 s), for output from programs started in
        /// the background. It returns whatever the file holds, or "" if there is none, so the
        /// caller's assert shows what was actually found.
        /// </summary>
        static string WaitFor(string file, string text)
        {
            for (int i = 0; i < 100 && !(File.Exists(file) && Read(file).Contains(text)); i++)
                Thread.Sleep(200);
            return File.Exists(file) ? Read(file) : "";
        }

        [Fact]
        public void U1_U2_CheckFindsUpdates_DownloadUnpacksAndSavesList_ThenNoUpdates()
        {
            string app = s.NewApp();
            // Trace lines reach the console before the result, so only the end of the output is
            // checked.
            Assert.EndsWith("True", s.Example(app, "CheckForManagerUpdates", "Console", s.Url, "20.2.0.0", "false"));
            Assert.Equal("True", s.Example(app, "ExternalGetManagerUpdates", "false"));
            foreach (string file in new[] { "ReadMe.txt", "Tools.7z", "Tools/Tool.txt", "Installation/Manager.exe", "LastUpdate.xml" })
                Assert.True(File.Exists(Path.Combine(app, file)), file);
            // The download saved LastUpdate.xml, so the same check now finds nothing new.
            string again = s.Example(app, "CheckForManagerUpdates", "Console", s.Url, "20.2.0.0", "false");
            Assert.Contains("No updates available.", again);
            Assert.EndsWith("False", again);
        }

        [Fact]
        public void U3_ManagerUpdatesDownloadManagerExeAndRestart()
        {
            // The restarted example shares the output: it checks again and finds nothing new.
            string app = s.NewApp();
            Assert.Equal(new[] { "Success: 3", "Success: 0" }, Lines(s.Example(app, "DownloadManagerUpdates", "C20")));
            Assert.True(File.Exists(Path.Combine(app, "Installation", "Manager.exe")));
            // A fresh copy, so the external download fetches Manager.exe again instead of finding
            // it already current.
            app = s.NewApp();
            Assert.Equal(new[] { "True", "True" }, Lines(s.Example(app, "ExternalGetManagerUpdates")));
            Assert.True(File.Exists(Path.Combine(app, "Installation", "Manager.exe")));
        }

        [Fact]
        public void U4_WeeklyUpdates()
        {
            // The tick suffix makes the version folder new on each run; for example, ticks ending
            // in 123456789 give "20.2.0.456789". The finally block removes this folder from the
            // shared data folder.
            string app = s.NewApp(), version = "20.2.0." + DateTime.Now.Ticks % 1000000, folder = Dralano(version);
            try
            {
                Assert.Equal("True", s.Example(app, "RunWeeklyUpdates", "", version, "C20", "SQL1", "PRM"));
                // The manager runs in the background, so its log is polled until the CustomInstall
                // line appears.
                Assert.Contains($"Manager.exe \"CustomInstall\" \"SQL1\" \"PRM\" \"{folder}\" \"{app}/bin\"", WaitFor(Path.Combine(folder, "Installation", "Manager.log"), "CustomInstall"));
                // Deleting the folder makes the next download start from nothing, so it reports 3
                // files and then 0.
                Directory.Delete(folder, true);
                Assert.Equal("Success: 3", s.Example(app, "DownloadWeeklyUpdates", "C20", version));
                Assert.Equal("Success: 0", s.Example(app, "DownloadWeeklyUpdates", "C20", version));
                // With InstallationManager2020.dll in the download folder, the console job runs
                // it; the last output line is its result and its log is written beside it.
                File.Copy(Path.Combine(Service.Bin("stubs", "InstallationManager", "InstallationManager2020"), "InstallationManager2020.dll"), Path.Combine(app, "InstallationManager2020.dll"));
                Assert.Equal("0", Lines(s.Example(app, "RunWeeklyUpdatesConsole", "SQL1", "PRM", version)).Last());
                Assert.Equal($"CustomInstallConsole \"SQL1\" \"PRM\" \"{folder}\"", Read(Path.Combine(app, "InstallationManager2020.log")).Trim());
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void U5_AppServerUpdatesGoBesidePRMUpdates()
        {
            string app = s.NewApp();
            // Silent on success; the fetched file lands in bin beside the example's exe.
            Assert.Equal("", s.Example(app, "GetAppServerUpdates", "C20", "true"));
            Assert.True(File.Exists(Path.Combine(app, "bin", "AppServer.txt")));
        }

        [Fact]
        public void U6_HotfixAndInstallationDownloads()
        {
            string app = s.NewApp(), data = s.NewDir(), data2 = s.NewDir();
            // Jobs of this kind print their (success, message) result as a tuple.
            Assert.Equal("(True, Download Installation.7z complete)", s.Example(app, "DownloadInstallation7z", "C20", "20.2", data));
            Assert.True(File.Exists(Path.Combine(data, "20.2", "Installation", "NoUAC.Manager.exe")));
            Assert.Equal("Download Hotfix complete", s.Example(app, "DownloadHotfixUpdates", "C20", "20.2.5", Path.Combine(data, "20.2")));
            Assert.Equal("20.2.5", XElement.Load(Path.Combine(data, "20.2", "HFLastUpdate.xml")).Attribute("Version").Value);
            Assert.Equal("(True, DownloadPRMupdates complete)", s.Example(app, "DownloadPRMupdates", "U6.log", "20.2.5", data));
            Assert.True(File.Exists(Path.Combine(data, "AutoUpgradeAppServer.xml")));
            // An empty hotfix version fails at once; the next call, with a version, downloads into
            // the same folder.
            Assert.Equal("(False, Hotfix Version is missing)", s.Example(app, "DownloadUpdate", "U6.log", "", data2, "true"));
            Assert.Equal("(True, Download Hotfix complete)", s.Example(app, "DownloadUpdate", "U6.log", "20.2.5", data2, "true"));
            foreach (string file in new[] { "Installation/Manager.exe", "Installation/AutoUpgradeAnswerFile.xml", "Hotfix.txt", "LastUpdate.xml", "HFLastUpdate.xml" })
                Assert.True(File.Exists(Path.Combine(data2, "20.2", file)), file);
        }

        [Fact]
        public void U7_ResetUpdateDeletesTheVersionFolder()
        {
            string app = s.NewApp(), data = s.NewDir();
            Directory.CreateDirectory(Path.Combine(data, "20.2", "Installation"));
            // The deleted path is reported with '/' as the separator, as built on this platform.
            Assert.Equal($"(True, Deleted {data}/20.2)", s.Example(app, "ResetUpdate", "U7.log", "20.2", data, "true"));
            Assert.False(Directory.Exists(Path.Combine(data, "20.2")));
        }

        [Fact]
        public void U8_RunTestAndRunUpdateStartTheManager()
        {
            string app = s.NewApp(), data = s.NewDir(), installation = Path.Combine(data, "20.2", "Installation"), log = Path.Combine(installation, "Manager.log");
            s.Example(app, "DownloadInstallation7z", "C20", "20.2", data);
            // RunTest starts the manager in the background, so the assert waits on the manager's
            // log.
            Assert.Equal("(True, RunTest complete)", s.Example(app, "RunTest", "U8.log", "20.2", data, "ops@example.com", "true"));
            Assert.Contains("NoUAC.Manager.exe \"sendemail\" \"ops@example.com\" \"AutoUpgrade\" \"RunTest\"", WaitFor(log, "RunTest"));
            // RunUpdate writes a new answer file from its arguments; the eight values below are
            // read from it in the same order as the expected array.
            Assert.Equal("(True, Upgrade started)", s.Example(app, "RunUpdate", "U8.log", "20.2.5", data, "true", "SQL1", "PRM", "PRMAppService2520", "ops@example.com", "/opt/PRMClient"));
            var answers = XElement.Load(Path.Combine(installation, "NewAutoUpgradeAnswerFile.xml"));
            string Answer(string element, string attribute) => answers.Element(element).Attribute(attribute).Value;
            Assert.Equal(new[] { "Update 20.2.5", "ops@example.com", "SQL1", "SQL1", "PRM", "PRMAppService2520", "Update", "/opt/PRMClient" },
                new[] { Answer("InstallAction", "Parms"), Answer("SendEmail", "SendTo"), Answer("SendEmail", "Status"), Answer("SqlConnection", "ServerName"),
                    Answer("Migration", "DatabaseName"), Answer("Migration", "AppServiceName"), Answer("AppServer", "AppServerAction"), Answer("Client", "ClientLocation") });
            Assert.Contains("NewAutoUpgradeAnswerFile.xml", WaitFor(log, "NewAutoUpgradeAnswerFile.xml"));
        }

        [Fact]
        public void U9_ProcessAutoUpgradeRunsEachCommandUpToTheDatabaseWrite()
        {
            // The final write needs SQL Server with Windows authentication; a named-pipe server name fails it at once here.
            string app = s.NewApp(), data = s.NewDir(), logs = s.NewDir();
            // Each command runs through the same upgrade XML; only the server command attribute
            // changes.
            string Upgrade(string command) => s.Example(app, "ProcessAutoUpgrade", "np:localhost", "PRM",
                $"<upgrade downloadfolder='{data}' hotfixversion='20.2.5' emailto='ops@example.com' clientinstallpath='/opt/PRMClient'><server command='{command}'/><client state='0' status=''/></upgrade>", logs);
            const string failed = "(False, Failed: Access to remote named pipes is not supported on this platform.)";
            // Command 1 downloads the hotfix and the app server answer file before reaching the
            // database write.
            Assert.Equal(failed, Upgrade("1"));
            Assert.Contains("DownloadUpdate complete", Read(Path.Combine(logs, "Replication.PRMUpdates.log")));
            Assert.True(File.Exists(Path.Combine(data, "20.2", "Hotfix.txt")));
            Assert.True(File.Exists(Path.Combine(app, "bin", "AutoUpgradeAppServer.xml")));
            // Command 3 has the manager send mail, which is visible in the manager's log.
            Assert.Equal(failed, Upgrade("3"));
            Assert.Contains("\"sendemail\" \"ops@example.com\"", WaitFor(Path.Combine(data, "20.2", "Installation", "Manager.log"), "sendemail"));
            // Command 4 removes the version folder that command 1 filled.
            Assert.Equal(failed, Upgrade("4"));
            Assert.False(Directory.Exists(Path.Combine(data, "20.2")));
            Assert.Equal(failed, Upgrade("7"));
        }

        [Fact]
        public void U10_LocalTraceRemoteTraceAndDiskSpace()
        {
            // A GUID in the log name keeps this run's file apart from others in the shared logs
            // folder.
            string app = s.NewApp(), name = "U10-" + Guid.NewGuid().ToString("N"), message = "remote " + name;
            Assert.EndsWith("hello console", s.Example(app, "LocalTrace", "Console", "hello console"));
            Assert.Equal("", s.Example(app, "LocalTrace", name, "hello file"));
            Assert.EndsWith("hello file", Read(Dralano("logs", name + "-log.txt")).Trim());
            File.Delete(Dralano("logs", name + "-log.txt"));
            s.Example(app, "RemoteTrace", "Console", message);
            // The service records each remote trace message in quotes, in UpdateService.log in its
            // own bin folder.
            Assert.Contains($"\"{message}\"", WaitFor(Path.Combine(Service.Bin("stubs", "UpdateService"), "UpdateService.log"), message));
            Assert.Contains($"Free Disk Space: ", s.Example(app, "CheckDiskSpace", "Console"));
        }

        [Fact]
        public void U11_ExecuteCommandRunCommandFilterStatus()
        {
            string app = s.NewApp(), data = s.NewDir();
            File.Copy(Path.Combine(Service.Bin("stubs", "InstallationManager", "InstallationManager2020"), "InstallationManager2020.dll"), Path.Combine(data, "InstallationManager2020.dll"));
            File.Copy(Path.Combine(Service.Bin("stubs", "InstallationManager", "Manager"), "Manager.exe"), Path.Combine(data, "Manager.exe"));
            // "PRM DB" holds a space but stays one argument, as its quoted form in the log shows.
            Assert.Equal("0", s.Example(app, "ExecuteCommand", Path.Combine(data, "InstallationManager2020.dll"), "CustomInstallConsole", "SQL1", "PRM DB"));
            Assert.Equal("CustomInstallConsole \"SQL1\" \"PRM DB\"", Read(Path.Combine(data, "InstallationManager2020.log")).Trim());
            Assert.Equal("", s.Example(app, "RunCommand", Path.Combine(data, "Manager.exe"), "one two"));
            Assert.Contains("Manager.exe \"one\" \"two\"", WaitFor(Path.Combine(data, "Manager.log"), "one"));
            // Backslashes become '/' and the apostrophe is dropped: "C:\PRM\it's done" becomes
            // "C:/PRM/its done".
            Assert.Equal("C:/PRM/its done", s.Example(app, "FilterStatus", @"C:\PRM\it's done"));
        }

        // The rules the jobs rest on, through one PRMUpdates in this process.
        PRMUpdates Updater(string folder)
        {
            // The updater downloads into the test's fresh folder; each test closes it in a finally
            // block.
            var updater = new PRMUpdates();
            updater.Init("Rules");
            updater.DownloadFolder = folder;
            return updater;
        }

        /// <summary>
        /// Adds Manager/&lt;version&gt; with two files to the live updates folder; the tests expect
        /// the running service to list the new files without a restart. Each test uses its own
        /// version number.
        /// </summary>
        string Served(string version)
        {
            string dir = Path.Combine(s.Updates, "Manager", version);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "A.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "B.txt"), "b");
            return dir;
        }

        [Fact]
        public async Task CurrentFilesAreSkipped_SavedListMeansNoUpdates()
        {
            string served = Served("31.1"), dir = s.NewDir();
            var u = Updater(dir);
            try
            {
                // Check, then download both files, then the saved list makes the next check report
                // nothing.
                Assert.True(await u.CheckForManagerUpdates(s.Url, "31.1", false));
                Assert.Equal(2, await u.GetCurrentUpdates(s.Url, dir, "31.1"));
                Assert.False(await u.CheckForManagerUpdates(s.Url, "31.1", false));
                // Moving B.txt's write time a minute ahead makes the check report an update, and
                // only B is fetched because A is current.
                File.SetLastWriteTime(Path.Combine(served, "B.txt"), DateTime.Now.AddMinutes(1));
                Assert.True(await u.CheckForManagerUpdates(s.Url, "31.1", false));
                Assert.Equal(1, await u.GetCurrentUpdates(s.Url, dir, "31.1"));
                // With the saved list gone, the check reports updates again, yet nothing is
                // fetched because both files on disk are current.
                File.Delete(Path.Combine(dir, "LastUpdate.xml"));
                Assert.True(await u.CheckForManagerUpdates(s.Url, "31.1", false));
                Assert.Equal(0, await u.GetCurrentUpdates(s.Url, dir, "31.1"));
            }
            finally
            {
                // Close runs even when an assert fails.
                u.Close();
            }
        }

        [Fact]
        public async Task OutsidePathIsRefused_MissingFileStopsTheDownload_NoListIsSaved()
        {
            string served = Served("32.1"), dir = s.NewDir();
            // On Linux '\' is part of a file name (made outside MONO_IOMAP); the service reads it as a folder separator, as on Windows.
            Service.Run("touch", @"'..\Escape.txt'", served);
            var u = Updater(dir);
            try
            {
                Assert.True(await u.CheckForManagerUpdates(s.Url, "32.1", false));
                // The refusal message shows the name with '/', and nothing is written outside the
                // folder.
                var refused = await Assert.ThrowsAsync<ApplicationException>(() => u.GetCurrentUpdates(s.Url, dir, "32.1"));
                Assert.Contains("outside the download folder: ../Escape.txt", refused.Message);
                Assert.False(File.Exists(Path.Combine(s.Root, "Escape.txt")));
                // A refused download saves no list.
                Assert.False(File.Exists(u.UpdateXMLFileName));

                served = Served("33.1");
                Assert.True(await u.CheckForManagerUpdates(s.Url, "33.1", false));
                // B.txt is deleted after the check, so it is still listed but its fetch returns
                // 404. A.txt is kept, and no list is saved, so a later check still finds updates.
                File.Delete(Path.Combine(served, "B.txt"));
                var missing = await Assert.ThrowsAsync<HttpRequestException>(() => u.GetCurrentUpdates(s.Url, dir, "33.1"));
                Assert.Contains("404", missing.Message);
                Assert.True(File.Exists(Path.Combine(dir, "A.txt")));
                Assert.False(File.Exists(u.UpdateXMLFileName));
            }
            finally
            {
                u.Close();
            }
        }
    }
}
