/*
 * Downloads update files listed in an XML manifest from an HTTP update service into a local
 * folder. It skips files that are already current, extracts 7z archives, and saves the manifest
 * once everything has been applied. An instance must be set up with Init, which creates the HTTP
 * client, sets the defaults and attaches a trace listener, and it must be released with Close.
 * Between those calls the manifest text sits in UpdateXML, filled by CheckForManagerUpdates or
 * GetUpdateXML and then consumed by GetCurrentUpdates. The static entry points each build their
 * own instance and choose folder, channel and version. Some then launch an installer process or
 * write status back to a database, using process-wide static flags and locks to avoid repeating
 * work.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using System.Threading;
using SevenZip;

namespace InstallationManager
{    
    public class PRMUpdates
    {
        /// <summary>
        /// Folder segment under CommonApplicationData that holds the shared Updates, Installation
        /// and logs folders.
        /// </summary>
        static string CompanyNameShort = "Dralano";
        /// <summary>
        /// Static, so LocalTrace calls from every instance in the process share one lock and
        /// timestamped lines do not interleave.
        /// </summary>
        static object _lockTrace = new object();
        /// <summary>
        /// Lets only one RunWeeklyUpdates run at a time in this process; that method releases it in
        /// its finally block on every exit path.
        /// </summary>
        static SemaphoreSlim _lockWeeklyUpdates = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Created by Init and disposed by Close; every network method dereferences it, so Init
        /// must run first.
        /// </summary>
        private HttpClient client;
        /// <summary>
        /// Added to the process-wide Trace.Listeners by Init and removed by Close, so a later
        /// instance does not keep writing into this instance's closed writer.
        /// </summary>
        private TextWriterTraceListener myTrace;
        /// <summary>
        /// Manifest text carried between calls: CheckForManagerUpdates, or a direct assignment from
        /// GetUpdateXML, fills it, and GetCurrentUpdates and DownloadUpdates parse it. Null or
        /// empty means there is nothing to download.
        /// </summary>
        public string UpdateXML { get; set; } = null;
        /// <summary>
        /// The hotfix path sets this to HF so that its saved manifest is kept apart from the
        /// regular one in the same folder.
        /// </summary>
        public string UpdateXMLPrefix { get; set; }
        /// <summary>
        /// Saved copy of the last fully applied manifest, for example
        /// DownloadFolder\HFLastUpdate.xml with prefix HF, or plain LastUpdate.xml when the prefix
        /// is null or empty.
        /// </summary>
        public string UpdateXMLFileName
        {
            get
            {
                return Path.Combine(DownloadFolder, UpdateXMLPrefix + "LastUpdate.xml");
            }
        }
        /// <summary>
        /// Init sets this to the parent of the program's base directory; most static entry points
        /// overwrite it before downloading.
        /// </summary>
        public string DownloadFolder { get; set; }
        /// <summary>
        /// Shared Updates folder under CommonApplicationData, used as the default root for weekly
        /// and console downloads.
        /// </summary>
        public string DralanoDownloadFolder
        {
            get
            {
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyNameShort, "Updates");
            }
        }
        /// <summary>
        /// Default root for the installation archive and hotfix folders when no folder argument is
        /// given.
        /// </summary>
        public string DralanoInstallationFolder
        {
            get
            {
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyNameShort, "Installation");
            }
        }
        /// <summary>
        /// Can be set before Init; Init fills in the logs subfolder only when this is null or
        /// empty, and ProcessAutoUpgrade relies on that.
        /// </summary>
        public string LogFolder { get; set; }
        /// <summary>
        /// Filled by Init from the entry assembly's version; some entry points replace it with a
        /// version passed in.
        /// </summary>
        public string AppVer { get; set; }
        /// <summary>
        /// Format string with a {0} placeholder. Each request fills it with a command path such as
        /// Cmd/Manager/19.4 or RemoteTrace.
        /// </summary>
        public string BaseURL { get; set; }
        /// <summary>
        /// Set by DownloadUpdates when a file ending in Manager.exe or PRMUpdates.dll is
        /// downloaded; callers read it to decide on Application.Restart.
        /// </summary>
        public bool RestartManager { get; private set; } = false;
        /// <summary>
        /// Nothing in this class assigns it after initialisation; DownloadManagerUpdates appends it
        /// to its derived version.
        /// </summary>
        public string ManagerVersion { get; private set; } = "";
        /// <summary>
        /// When false, LocalTrace writes lines without the timestamp prefix.
        /// </summary>
        private bool TraceWithTime = true;
        public PRMUpdates(bool TraceWithTime)
        {
            this.TraceWithTime = TraceWithTime;
        }
        public PRMUpdates()
        {
        }

        /// <summary>
        /// Tolerates repeated calls because every step checks for null and then clears its field.
        /// ExternalGetManagerUpdates relies on this by closing before a restart and again in its
        /// finally block.
        /// </summary>
        public void Close()
        {
            // Cancelling first ends any outstanding request before the handler is disposed.
            this.client?.CancelPendingRequests();
            this.client?.Dispose();
            this.client = null;
            if (myTrace != null)
            {
                Trace.Listeners.Remove(myTrace);
                myTrace.Close();
                myTrace = null;
            }
        }

        /// <summary>
        /// Must run before any network or tracing call: it creates the HTTP client, fills AppVer,
        /// DownloadFolder and BaseURL, creates the log folder and attaches the listener. logName
        /// picks the sink: empty writes log.txt, Console writes to standard output, a name ending
        /// in .log is used as is, and any other name gets -log.txt appended, so AppServer becomes
        /// AppServer-log.txt.
        /// </summary>
        public void Init(string logName = "")
        {

            this.client = new HttpClient(new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            });
            // A fifteen-minute timeout leaves room for large archive downloads; GetUpdateXML adds
            // its own ten-second token on top.
            this.client.Timeout = new TimeSpan(0, 15, 0);

            this.client.DefaultRequestHeaders.Add("Instance", string.Format("{0}@{1}.{2}", Environment.UserName, Environment.MachineName, Environment.UserDomainName));

            AppVer = Assembly.GetEntryAssembly().GetName().Version.ToString();
            // One level above the running program's folder, so downloaded files land beside the
            // program folder rather than inside it.
            DownloadFolder = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;

            // Lookup order is environment variable, then app setting, then the built-in default;
            // the first non-empty value wins.
            BaseURL = Environment.GetEnvironmentVariable("UpdatesURL");
            if (string.IsNullOrEmpty(BaseURL))
            {
                BaseURL = ConfigurationManager.AppSettings["UpdatesURL"];
            }
            if (string.IsNullOrEmpty(BaseURL))
            {
                BaseURL = "https://services.updates.example/Updates/{0}";
            }

            if (string.IsNullOrEmpty(LogFolder))
            {
                LogFolder = Path.Combine(DralanoDownloadFolder, "logs");
            }
            if (!Directory.Exists(LogFolder))
            {
                Directory.CreateDirectory(LogFolder);
            }

            if (string.IsNullOrEmpty(logName))
            {
                // Append mode with FileShare.ReadWrite lets several instances or processes write
                // to the same log file, and TextWriter.Synchronized serialises use of the writer.
                myTrace = new TextWriterTraceListener(TextWriter.Synchronized(new StreamWriter(new FileStream(Path.Combine(LogFolder, "log.txt"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))));
            }
            else if (logName == "Console")
            {
                myTrace = new TextWriterTraceListener(TextWriter.Synchronized(Console.Out));
            }
            else
            {
                string LogFullName = logName.EndsWith(".log") ? logName : logName + "-log.txt";
                myTrace = new TextWriterTraceListener(TextWriter.Synchronized(new StreamWriter(new FileStream(Path.Combine(LogFolder, LogFullName), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))));
            }

            Trace.Listeners.Add(myTrace);
            // AutoFlush pushes each line out immediately, so the log is complete even when the
            // process restarts right after writing.
            Trace.AutoFlush = true;
        }
        /// <summary>
        /// Writes to every registered Trace listener, not only this instance's. It trims the text
        /// and, when TraceWithTime is set, prefixes the local time right-aligned in 19 characters.
        /// </summary>
        public void LocalTrace(string str)
        {
            lock (_lockTrace)
            {
                if (TraceWithTime)
                {
                    Trace.WriteLine(string.Format("{0,19} {1}", DateTime.Now, str.Trim()));
                }
                else
                {
                    Trace.WriteLine(str.Trim());
                }
            }
        }
        /// <summary>
        /// Posts the message as a JSON string literal to the RemoteTrace command. Failures never
        /// reach the caller: cancellation is dropped silently, and any other error is written to
        /// the local log.
        /// </summary>
        public async Task RemoteTrace(string str)
        {
            try
            {
                string Url = string.Format(BaseURL, string.Format("RemoteTrace"));
                string json = string.Concat(str.Select(c => c == '"' || c == '\\' ? "\\" + c : c < ' ' ? $"\\u{(int)c:x4}" : c.ToString()));
                using (var response = await client?.PostAsync(Url, new StringContent(string.Format("\"{0}\"", json), System.Text.Encoding.UTF8, "application/json")))
                {
                    response.EnsureSuccessStatusCode();
                    // Reading the body completes the exchange; the content itself is discarded.
                    await response.Content.ReadAsStringAsync();
                }
            }
            catch (TaskCanceledException)
            {
            }
            catch (Exception e)
            {
                LocalTrace(e.Message);
            }
        }

        public void CheckDiskSpace()
        {
            DriveInfo driveInfo = new DriveInfo(DownloadFolder);
            // Integer division reports whole gigabytes only, so 1.9 GB free prints as 1.
            LocalTrace($"Free Disk Space: {driveInfo.AvailableFreeSpace / 1024 / 1024 / 1024} GB - {DownloadFolder}");
        }

        /// <summary>
        /// Checks for updates to the Installation Manager itself.
        /// </summary>
        /// <param name="AllowRestart">Manager will restart itself if new updates were applied.</param>
        /// <returns></returns>
        public static async Task<bool> ExternalGetManagerUpdates(bool AllowRestart = true)
        {
            // Returns true whenever no exception occurs, including when there were no updates. It
            // returns false only when a step threw, after logging the URL, folder and version.
            PRMUpdates Updater = new PRMUpdates();
            try
            {
                Updater.Init();

                // Checks the Manager channel against the entry assembly's version and stores the
                // manifest in UpdateXML, which the next call needs.
                bool updatesAvailable = await Updater.CheckForManagerUpdates(Updater.BaseURL, Updater.AppVer, false, true);
                if (updatesAvailable)
                {
                    await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, Updater.AppVer, true);

                    if (Updater.RestartManager && AllowRestart)
                    {
                        // Closing first releases the log file and HTTP client before
                        // Application.Restart; the second Close in the finally block then finds
                        // nothing to release.
                        Updater.Close();
                        Application.Restart();
                    }
                }
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"ExternalGetManagerUpdates: {Updater.BaseURL} - {Updater.DownloadFolder} - {Updater.AppVer}\r{e.Message}");
                return false;
            }
            finally
            {
                Updater.Close();
            }
            return true;
        }

        /// <summary>
        /// Wrapper method for external programs to call if only updaing the Installation Manager itself.
        /// </summary>
        /// <param name="Verbose"></param>
        /// <returns></returns>
        public async Task GetManagerUpdates(bool Verbose = true)
        {
            // Uses whatever UpdateXML already holds, so CheckForManagerUpdates must have run on
            // this instance first; otherwise the call only logs that no updates are available.
            await GetCurrentUpdates(BaseURL, DownloadFolder, AppVer, Verbose);
        }

        /// <summary>
        /// Check if updates are available for standard application
        /// </summary>
        /// <param name="baseURL"></param>
        /// <param name="appVersion"></param>
        /// <param name="allowTest"></param>
        /// <returns></returns>
        public async Task<bool> CheckForManagerUpdates(string baseURL, string appVersion, bool allowTest, bool Verbose = true)
        {
            // Starts as true and becomes false only when the manifest is empty or identical to the
            // saved copy. No saved file, an unparseable LastUpdated, or any difference therefore
            // all report updates.
            bool ret = true;
            string msg = "Updates are available, please download them now.";

            if (allowTest)
            {
                // allowTest switches the query to the Test channel, whose archives DownloadUpdates
                // extracts into a Version subfolder.
                UpdateXML = await GetUpdateXML(baseURL, "Test", appVersion, Verbose);
            }
            else
            {
                UpdateXML = await GetUpdateXML(baseURL, "Manager", appVersion, Verbose);
            }

            if (string.IsNullOrEmpty(UpdateXML))
            {
                ret = false;
                msg = "No updates available.";
            }
            else
            {
                // The manifest root must carry LastCount and LastUpdated attributes; Attribute
                // returns null when one is absent, and reading .Value then throws.
                XDocument xmlDoc = XDocument.Parse(UpdateXML);
                XElement xmlUpdates = xmlDoc.Root;
                int LastCount = 0;
                Int32.TryParse(xmlUpdates.Attribute("LastCount").Value, out LastCount);
                DateTime LastUpdated = DateTime.MinValue;
                if (DateTime.TryParse(xmlUpdates.Attribute("LastUpdated").Value, out LastUpdated))
                {
                    msg += " " + LastCount.ToString() + " - " + LastUpdated.ToString();
                    // DownloadUpdates writes this file only after every listed item succeeded, so
                    // it records the last manifest that was fully applied.
                    if (File.Exists(UpdateXMLFileName))
                    {
                        XDocument xmlDocSaved = XDocument.Load(UpdateXMLFileName);
                        XElement xmlUpdateSaved = xmlDocSaved.Root;
                        string Version = xmlUpdateSaved.Attribute("Version").Value;
                        int LastCountSaved = 0;
                        Int32.TryParse(xmlUpdateSaved.Attribute("LastCount").Value, out LastCountSaved);
                        DateTime LastUpdatedSaved;
                        if (DateTime.TryParse(xmlUpdateSaved.Attribute("LastUpdated").Value, out LastUpdatedSaved))
                        {
                            // Matching timestamp and count are not enough; the whole documents
                            // must also be deep-equal. Example: saved and fresh both have
                            // LastCount 12 and the same LastUpdated, but one file's Size differs,
                            // so ret stays true.
                            if (LastUpdatedSaved == LastUpdated && LastCountSaved == LastCount)
                            {
                                if (XNode.DeepEquals(xmlDocSaved, xmlDoc))
                                {
                                    ret = false;
                                    msg = "No updates available.";
                                }
                            }
                            else
                            {
                                // The root needs a Version attribute on this path too; an empty
                                // value only drops the suffix from the message.
                                string updateVersion = xmlUpdates.Attribute("Version").Value;
                                if (!string.IsNullOrEmpty(updateVersion))
                                {
                                    msg += $"  Updated version: {updateVersion}";
                                }
                            }
                        }
                    }
                }
            }
            if (Verbose)
            {
                LocalTrace(string.Format(msg));
            }

            return ret;
        }

        /// <summary>
        /// Standard routine to download new update files
        /// </summary>
        /// <param name="baseURL"></param>
        /// <param name="downloadFolder"></param>
        /// <param name="appVersion"></param>
        /// <returns></returns>
        public async Task<int> GetCurrentUpdates(string baseURL, string downloadFolder, string appVersion, bool Verbose = true)
        {
            if (Verbose)
            {
                LocalTrace($"GetCurrentUpdates {baseURL} - {downloadFolder} - {appVersion}");
            }

            // Returns the number of files actually downloaded, or 0 when UpdateXML is empty.
            int ret = 0;
            if (string.IsNullOrEmpty(UpdateXML))
            {
                LocalTrace($"GetCurrentUpdates - No updates available");
            }
            else
            {
                // Get current updates.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(UpdateXML);
                // The manifest root must be named Updates; any other root leaves this null, and
                // the next line throws.
                var updatesElement = doc.SelectSingleNode("Updates") as XmlElement;
                string updateType = updatesElement.GetAttribute("Type");
                string updateRoot = updatesElement.GetAttribute("Root");
                var updateVersion = updatesElement.GetAttribute("Version");

                // Manifest attributes override the arguments. Type picks the download channel and
                // defaults to Manager; Root replaces appVersion in file URLs and in the download
                // lock name, so a Root of 19.4 fetches File/Manager/19.4/... whatever version was
                // passed in.
                ret = await DownloadUpdates(baseURL, downloadFolder, string.IsNullOrEmpty(updateType) ? "Manager" : updateType,
                    string.IsNullOrEmpty(updateRoot) ? appVersion : updateRoot, Verbose);
                if (Verbose)
                {
                    LocalTrace($"GetCurrentUpdates complete. {ret} items updated, version is {updateVersion}");
                }
            }
            return ret;
        }

        /// <summary>
        /// Downloads the list of updates from the update service.
        /// </summary>
        /// <param name="baseURL"></param>
        /// <param name="downloadType"></param>
        /// <param name="appVersion"></param>
        /// <param name="Verbose"></param>
        /// <returns></returns>
        public async Task<string> GetUpdateXML(string baseURL, string downloadType, string appVersion, bool Verbose = true)
        {
            // Returns the manifest text, or null when the request is cancelled. The body is parsed
            // once purely to reject malformed XML, and a parse error counts as a failed attempt.
            string _updateXML = null;
            int retryCount = 2;
            // With downloadType Manager and appVersion 19.4.1.2392, the {0} placeholder becomes
            // Cmd/Manager/19.4.1.2392.
            string Url = string.Format(baseURL, string.Format("Cmd/{0}/{1}", downloadType, appVersion));

            if (Verbose)
            {
                LocalTrace($"GetUpdateXML URL {Url}");
            }

            // One ten-second token spans every attempt plus the five-second pause between them, so
            // a second attempt gets only what remains of those ten seconds.
            CancellationTokenSource CTS = new CancellationTokenSource(new TimeSpan(0, 0, 10));
            int Retry = 1;
            while (Retry <= retryCount)
            {
                try
                {
                    using (var response = await client?.GetAsync(Url, CTS.Token))
                    {
                        response.EnsureSuccessStatusCode();
                        _updateXML = await response.Content.ReadAsStringAsync();
                        if (!string.IsNullOrEmpty(_updateXML))
                        {
                            XmlDocument tmp = new XmlDocument();
                            tmp.LoadXml(_updateXML);
                        }
                        break;
                    }
                }
                catch (TaskCanceledException)
                {
                    // Cancellation ends the loop without retrying or throwing, and the method
                    // returns null.
                    break;
                }
                catch (Exception e)
                {
                    _updateXML = null;
                    // With retryCount 2, the first failure is logged locally and remotely and then
                    // retried after a pause; the second failure is rethrown to the caller.
                    if (Retry >= retryCount)
                    {
                        throw;
                    }
                    string msg = $"GetUpdateXML error: {Url} - {e.Message}";
                    LocalTrace(msg);
                    await RemoteTrace(msg);
                }
                // Reached only after a caught failure, since success and cancellation both break
                // out. The pause is 5 seconds times the attempt number.
                await Task.Delay(new TimeSpan(0, 0, 5 * Retry));
                Retry++;
            }

            return _updateXML;
        }


        /// <summary>
        /// Downloads updates from the update service.
        /// </summary>
        /// <param name="baseURL">base url with a {0} placeholder for the command</param>
        /// <param name="downloadFolder">Folder used to download all updates</param>
        /// <param name="downloadType">Update type e.g. Manager, System, ForApril, ofcWebClinic etc.</param>
        /// <param name="appVersion">. i.e 19.4 -- v19.4.1   19.4.1.2392</param>
        /// <param name="Verbose"></param>
        /// <returns></returns>
        private async Task<int> DownloadUpdates(string baseURL, string downloadFolder, string downloadType, string appVersion, bool Verbose)
        {
            // Each file gets up to retryCount + 1 attempts, three here, through the inner for loop
            // below.
            int retryCount = 2;
            var sw = Stopwatch.StartNew();
            int totalSize = 0;
            int totalCount = 0;
            // A named semaphore is visible to other processes on the machine, so only one download
            // per version root runs at a time across processes. The wait gives up after 100
            // minutes.
            Semaphore sphIMDownload = null;

            try
            {
                sphIMDownload = new Semaphore(1, 1, "Manager-Download-" + appVersion);
                if (!sphIMDownload.WaitOne(new TimeSpan(0, 100, 0)))
                {
                    throw new ApplicationException("PRMUpdate - download Semaphore timeout.  Update has been canceled.");
                }
                try
                {
                    // Get current updates.
                    XmlDocument doc = new XmlDocument();
                    // Unlike GetCurrentUpdates, this requires Type and Version attributes on the
                    // root; Attributes[...] returns null for a missing one, and .Value then
                    // throws.
                    doc.LoadXml(UpdateXML);
                    var updatesElement = doc.SelectSingleNode("Updates") as XmlElement;
                    string updateType = updatesElement.Attributes["Type"].Value;
                    string updateVersion = updatesElement.Attributes["Version"].Value;
                    var updateList = doc.SelectNodes("Updates/File");
                    if (Verbose)
                    {
                        LocalTrace($"Available update count: {updateList.Count}");
                    }
                    // Download the updates.
                    foreach (XmlElement updateItem in updateList)
                    {
                        if (updateItem.NodeType == XmlNodeType.Comment)
                            continue;

                        string updateFilePath = updateItem.Attributes["DownloadFile"].Value;
                        string date = updateItem.Attributes["Date"].Value;
                        // Size must be an integer string. Anything else throws and aborts the
                        // whole run before the manifest is saved.
                        int itemSize = Convert.ToInt32(updateItem.Attributes["Size"].Value);
                        DateTime dtFile;
                        // An unparseable Date leaves dtFile at DateTime.MinValue, and that value
                        // is later stamped onto the downloaded file.
                        DateTime.TryParse(date, out dtFile);
                        var fileName = Path.Combine(downloadFolder, updateFilePath);
                        // Every DownloadFile path must resolve inside downloadFolder. One that
                        // climbs out with .. or is absolute stops the whole run, because
                        // Path.Combine returns an absolute second argument unchanged.
                        if (!IsInsideFolder(downloadFolder, fileName))
                        {
                            throw new ApplicationException($"PRMUpdate - update file is outside the download folder: {updateFilePath}");
                        }
                        // Content goes to a .new file and is moved onto the real name only after
                        // the copy completes, so the target never holds a half-written file.
                        string fileNameNew = fileName + ".new";
                        bool download = true;
                        if (File.Exists(fileName))
                        {
                            FileInfo fileInfo = new FileInfo(fileName);
                            // fileName already exists and is the latest
                            if ((fileInfo.LastWriteTime == dtFile && fileInfo.Length == itemSize) || (fileInfo.LastWriteTime > dtFile))
                            {
                                download = false;
                                if (Verbose)
                                {
                                    LocalTrace($"Update is the latest: {updateFilePath}");
                                }
                            }
                        }

                        // Download if required....
                        if (download)
                        {
                            // Totals count files that needed fetching, not attempts; they feed the
                            // summary line and the return value.
                            totalSize += itemSize;
                            totalCount++;
                            if (Verbose)
                            {
                                // Sizes over 1024 bytes print as whole kilobytes, so 5000 bytes
                                // shows as 4 KB.
                                LocalTrace($"Download update: {updateFilePath} - {(itemSize > 1024 ? itemSize / 1024 : itemSize)} {(itemSize > 1024 ? "KB" : "B")}");
                            }

                            // Make sure the target folder exists.
                            string dir = Path.GetDirectoryName(fileName);
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }

                            // Free space is measured on the drive that holds this file's folder
                            // and is checked before extraction.
                            DriveInfo DriveSpace = new DriveInfo(dir);
                            for (int i = 0; i <= retryCount; i++)
                            {
                                // The URL carries channel and version in the path, with the file's
                                // relative path as the filePath query value.
                                string Url = string.Format(baseURL, string.Format("File/{0}/{1}?filePath={2}", downloadType, appVersion, updateFilePath));

                                try
                                {
                                    // Replacing the Manager executable or this library first moves
                                    // the current file to .old and flags RestartManager, so the
                                    // new copy can take the name while the old one may still be
                                    // loaded.
                                    if (fileName.EndsWith("Manager.exe") | fileName.EndsWith("PRMUpdates.dll"))
                                    {
                                        this.RestartManager = true;
                                        if (File.Exists(fileName + ".old"))
                                        {
                                            File.Delete(fileName + ".old");
                                        }
                                        if (File.Exists(fileName))
                                        {
                                            File.Move(fileName, fileName + ".old");
                                        }
                                    }

                                    // copy the response[file] to the local file
                                    try
                                    {
                                        // ResponseHeadersRead returns once the headers arrive, so
                                        // the body streams to disk instead of being buffered in
                                        // memory; the client's fifteen-minute timeout still
                                        // applies.
                                        using (var response = await client?.GetAsync(Url, HttpCompletionOption.ResponseHeadersRead))
                                        {
                                            response.EnsureSuccessStatusCode();
                                            using (var fileStream = File.Create(fileNameNew))
                                            {
                                                await response.Content.CopyToAsync(fileStream);
                                            }
                                            if (File.Exists(fileName))
                                            {
                                                File.Delete(fileName);
                                            }
                                            File.Move(fileNameNew, fileName);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A timeout is rethrown as a plain Exception, so the retry
                                        // handler below treats it as a retryable failure instead
                                        // of the TaskCanceledException branch that abandons the
                                        // file.
                                        if (ex is TaskCanceledException)
                                        {
                                            throw new Exception("Timeout waiting for GetResponseStream().CopyToAsync");
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }
                                    // Both timestamps are set to the manifest Date, which is what
                                    // the skip test compares on the next run.
                                    FileInfo fi = new FileInfo(fileName);
                                    fi.CreationTime = dtFile;
                                    fi.LastWriteTime = dtFile;

                                    // After download, archives are extracted into downloadFolder
                                    // itself, not into the archive's own subfolder. Under a Test
                                    // manifest they go into a subfolder named after Version.
                                    if (File.Exists(fileName) & fileName.EndsWith(".7z"))
                                    {
                                        if (Verbose)
                                        {
                                            LocalTrace($"Extracting file: {fileName}");
                                        }
                                        using (SevenZipExtractor se = new SevenZipExtractor(fileName))
                                        {
                                            // Refuses to extract unless free space exceeds the
                                            // unpacked size. The message contains the word space,
                                            // so the retry handler rethrows it at once.
                                            if (DriveSpace.AvailableFreeSpace <= se.UnpackedSize)
                                            {
                                                throw new Exception("There is not enough space on the disk to extract the file.");
                                            }
                                            se.ExtractArchive(downloadFolder + ((updateType == "Test") ? "\\" + updateVersion : ""));
                                        }
                                        if (Verbose)
                                        {
                                            LocalTrace($"Finished Extracting file");
                                        }
                                    }

                                    break;
                                }
                                catch (TaskCanceledException)
                                {
                                    // A TaskCanceledException reaching this point ends the
                                    // attempts for this file, and the outer loop moves on to the
                                    // next item.
                                    break;
                                }
                                catch (Exception e)
                                {
                                    // The last attempt, an out-of-space error, and HTTP 503, 500
                                    // or 404 responses are rethrown at once. They are matched by
                                    // text in the message, such as the status code that
                                    // EnsureSuccessStatusCode puts there.
                                    if (i == retryCount)
                                    {
                                        throw;
                                    }
                                    if (e.Message.Contains("space"))
                                    {
                                        throw;
                                    }
                                    if (e.Message.Contains("503"))
                                    {
                                        throw;
                                    }
                                    if (e.Message.Contains("500"))
                                    {
                                        throw;
                                    }
                                    if (e.Message.Contains("404"))
                                    {
                                        throw;
                                    }
                                    if (Verbose)
                                    {
                                        LocalTrace($"File download error: {e.Message}");
                                    }
                                    // Before a retry, an existing executable, library or symbol
                                    // file is moved to .old, so the next attempt can write the
                                    // name even when the current file is in use.
                                    if (File.Exists(fileName) & (fileName.EndsWith(".exe") | fileName.EndsWith(".dll") | fileName.EndsWith(".pdb")))
                                    {
                                        // Rename the file, it may not be in use.
                                        if (File.Exists(fileName + ".old"))
                                        {
                                            File.Delete(fileName + ".old");
                                        }
                                        File.Move(fileName, fileName + ".old");
                                        if (Verbose)
                                        {
                                            LocalTrace($"File renamed: {fileName}.old");
                                        }
                                    }
                                    else if (File.Exists(fileName) & fileName.EndsWith(".7z"))
                                    {
                                        // Sometimes 7z zip file is not fully downloaded, plus the next download will be a new file name, delete it.
                                        File.Delete(fileName);
                                        if (Verbose)
                                        {
                                            LocalTrace($"Retrying 7z : {fileName}");
                                        }
                                    }
                                }
                                // Back-off in whole minutes: no wait after the first failure and
                                // one minute after the second. The third failure has already been
                                // rethrown.
                                await Task.Delay(new TimeSpan(0, i, 0));
                            }
                        }
                    }
                    // Write out the update file -- only after a successful download.
                    doc.Save(UpdateXMLFileName);
                }
                finally
                {
                    // Only reachable after WaitOne succeeded, so the release always matches a
                    // successful wait.
                    sphIMDownload.Release();
                }
            }
            finally
            {
                if (sphIMDownload != null)
                {
                    // Closes this process's handle to the named semaphore on every path, including
                    // a wait timeout.
                    sphIMDownload.Close();
                    sphIMDownload = null;
                }
            }
            sw.Stop();
            if (totalCount > 0 & Verbose)
            {
                // Printed only when something was downloaded and Verbose is set; durations under a
                // minute show as < 1.
                LocalTrace($"Actual update count: {totalCount} size: {(totalSize > 1024 ? totalSize / 1024 : totalSize)} {(totalSize > 1024 ? "KB" : "B")} minutes: {(sw.Elapsed.TotalMinutes < 1 ? "< 1" : sw.Elapsed.TotalMinutes.ToString("######.##"))}");
            }
            // Files skipped as current do not count toward the returned number.
            return totalCount;
        }

        /// <summary>
        /// Resolves both paths to full form, then requires the candidate to begin with the base
        /// folder plus one separator.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // An empty base falls back to the process's current directory.
            string basePath = string.IsNullOrEmpty(baseFolder) ? Directory.GetCurrentDirectory() : Path.GetFullPath(baseFolder);
            // Trimming and then appending exactly one separator makes this a whole-segment test:
            // base C:\Data does not accept C:\DataOld\x. Case is ignored, as on Windows paths.
            basePath = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Normalisation resolves .. segments, so C:\Data\..\Other\a.dll becomes C:\Other\a.dll
            // and fails the test.
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Check updates, Download, and Install updates at installation ab database initial configuration.
        /// </summary>
        /// <param name="_baseURL"></param>
        /// <param name="PRMDBVer"></param>
        /// <param name="CustomerNumber"></param>
        /// <param name="Server"></param>
        /// <param name="Database"></param>
        /// <returns></returns>
        public static async Task<bool> RunWeeklyUpdates(string _baseURL, string PRMDBVer, string CustomerNumber, string Server, string Database)
        {
            // Waits with no timeout; the finally block releases the lock so the next caller can
            // proceed after success or failure.
            await _lockWeeklyUpdates.WaitAsync();

            PRMUpdates Updater = new PRMUpdates();
            string msg = "";

            try
            {
                // The database name doubles as the log name, giving Database-log.txt, or log.txt
                // when it is empty.
                Updater.Init(Database);

                // es level install we need to get the file into the main PRM folder
                string DownloadFolder = Updater.DralanoDownloadFolder;
                // A machine-level environment variable, when set, replaces the shared Updates
                // folder as the download root.
                string DralanoFolder = Environment.GetEnvironmentVariable("DralanoFolder", EnvironmentVariableTarget.Machine);
                if (!string.IsNullOrEmpty(DralanoFolder))
                {
                    DownloadFolder = DralanoFolder;
                }

                if (!string.IsNullOrEmpty(_baseURL))
                {
                    Updater.BaseURL = _baseURL;
                }

                // Contains is a substring test. A folder path that already includes the version
                // text, such as ...\19.4, is used as is; otherwise the version becomes a
                // subfolder.
                if (!string.IsNullOrEmpty(PRMDBVer) && !DownloadFolder.Contains(PRMDBVer))
                {
                    DownloadFolder = Path.Combine(DownloadFolder, PRMDBVer);
                }

                int count = 0;
                Updater.DownloadFolder = DownloadFolder;

                // The database version selects the manifest. The comparison uses the saved
                // manifest in the chosen folder, and the result stays in UpdateXML for the
                // download.
                bool updatesAvailable = await Updater.CheckForManagerUpdates(Updater.BaseURL, PRMDBVer, false, true);
                if (updatesAvailable)
                {
                    count = await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, PRMDBVer, true);
                }

                msg = $"RunWeeklyUpdates: {count} {PRMDBVer} {CustomerNumber} {Server} {Database}";
                Updater.LocalTrace(msg);
                await Updater.RemoteTrace(msg);

                // Start installation process
                string installMgrFolder = new System.IO.DirectoryInfo(Assembly.GetExecutingAssembly().Location).Parent.FullName;
                string mgrFullFileDeployed = Path.Combine(Updater.DownloadFolder, "Installation", "Manager.exe");
                // Double quotes are stripped from server and database so each stays one quoted
                // argument. Server SQL1 and database Main give CustomInstall "SQL1" "Main"
                // "folder" "this folder".
                string startManager = $"CustomInstall \"{Server?.Replace("\"", "")}\" \"{Database?.Replace("\"", "")}\" \"{Updater.DownloadFolder}\" \"{installMgrFolder}\"";
                Updater.LocalTrace($"RunWeeklyUpdates: {mgrFullFileDeployed} {startManager} ");
                // Starts the installer from the Installation subfolder of the download folder and
                // returns without waiting for it.
                Process.Start(mgrFullFileDeployed, startManager);
                Updater.LocalTrace("Manager.exe started for: " + CustomerNumber);
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"RunWeeklyUpdates: {e.Message} ");
                await Updater.RemoteTrace($"RunWeeklyUpdates: {msg}{Environment.NewLine} -  {e.Message}");
                // Rethrows after tracing so the caller sees the failure; the finally block still
                // closes the instance and releases the lock.
                throw;
            }
            finally
            {
                Updater.Close();
                _lockWeeklyUpdates.Release();
            }
            return true;
        }

        /// <summary>
        /// Check updates, Download, and Install updates at installation ab database initial configuration.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static int RunWeeklyUpdatesConsole(string[] args)
        {
            // args = Server, Database, PRMDBVer
            string Server = "";
            // With fewer than three args, server, database and version all stay empty, and the
            // shared Updates folder is used without a version subfolder.
            string Database = "";
            string PRMDBVer = "";
            int ret = 0;
            PRMUpdates Updater = new PRMUpdates();

            try
            {
                if (args != null && args.Length > 2)
                {
                    Server = args[0];
                    Database = args[1];
                    PRMDBVer = args[2];
                }

                Updater.Init("Console");

                // es level install we need to get the file into the main PRM folder
                string DownloadFolder = Updater.DralanoDownloadFolder;
                if (!string.IsNullOrEmpty(PRMDBVer) && !DownloadFolder.Contains(PRMDBVer))
                {
                    DownloadFolder = Path.Combine(DownloadFolder, PRMDBVer);
                }

                Updater.DownloadFolder = DownloadFolder;

                // This synchronous entry point blocks on the async check and download.
                if (Updater.CheckForManagerUpdates(Updater.BaseURL, PRMDBVer, false, true).Result)
                {
                    _ = Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, PRMDBVer, true).Result;
                }

                // The install step runs in this process through reflection, passing server,
                // database and folder, and its int result becomes this method's return value.
                Updater.LocalTrace($"RunWeeklyUpdates: {Server} {Database} {Updater.DownloadFolder} ");

                // Console update -----------------------------------------------------
                ret = PRMUpdates.ExecuteCommand("InstallationManager2020.dll",
                    "CustomInstallConsole", new string[]
                    {
                        Server, Database, Updater.DownloadFolder
                    });
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"RunWeeklyUpdates: {e.Message}");
                throw;
            }
            finally
            {
                Updater.Close();
            }
            return ret;
        }
        /// <summary>
        /// Execute a method in another assembly.
        /// </summary>
        /// <param name="asmName">Assembly name.</param>
        /// <param name="methodName">Method name.</param>
        /// <param name="parms">Method parameters.</param>
        /// <returns></returns>
        public static int ExecuteCommand(string asmName, string methodName, string[] parms)
        {
            try
            {
                // Execute the procedture.
                Assembly toExecute = Assembly.LoadFrom(asmName);
                // Requires a non-public static method on InstallationManager.MainForm that takes
                // one string[] parameter. The array is wrapped in an object[] so that it arrives
                // as that single argument rather than being spread.
                object result = toExecute
                    .GetType("InstallationManager.MainForm")
                    .GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .Invoke(null, new object[] { parms });
                // Non-int results, including null from a void method, map to 0; any failure
                // returns -1.
                if (result is int)
                {
                    return (int)result;
                }
                return 0;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.ToString());
                // The message box appears only in an interactive session, so a service run only
                // writes to the trace.
                if (Environment.UserInteractive)
                {
                    MessageBox.Show(e.ToString(), "Installation Manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return -1;
            }
        }

        /// <summary>
        /// Nothing in this class resets this flag, so GetAppServerUpdates does its work at most
        /// once per process, and later calls return at once.
        /// </summary>
        private static int doThisOnceFlag = 0;
        public static async Task GetAppServerUpdates(string CustomerNumber, bool allowRestart)
        {
            if (1 == Interlocked.Exchange(ref doThisOnceFlag, 1))
            {
                return;
            }

            PRMUpdates Updater = new PRMUpdates();
            try
            {
                Updater.Init("AppServer");

                // This is called from the AppService running as "Local System."  Some folders are not accessible.
                Updater.DownloadFolder = new System.IO.DirectoryInfo(Assembly.GetExecutingAssembly().Location).Parent.FullName;
                // Test if folder is accessible
                try
                {
                    // Creating and deleting a probe file checks write access to the target folder.
                    // On failure the method closes and returns without logging anything.
                    using (StreamWriter sw = File.CreateText(Path.Combine(Updater.DownloadFolder, "TestAccess.txt")))
                    {
                        sw.Close();
                    }
                    File.Delete(Path.Combine(Updater.DownloadFolder, "TestAccess.txt"));
                }
                catch (Exception)
                {
                    Updater.Close();
                    return;
                }

                Updater.LocalTrace($"GetAppServerUpdates: {Updater.BaseURL} {Updater.DownloadFolder} {Updater.AppVer} ");
                // Queries the AppServer channel directly with the program's own version and skips
                // CheckForManagerUpdates, so there is no comparison with the saved manifest. The
                // per-file date and size checks alone decide what gets fetched.
                Updater.UpdateXML = await Updater.GetUpdateXML(Updater.BaseURL, "AppServer", Updater.AppVer, false);
                if (string.IsNullOrEmpty(Updater.UpdateXML))
                {
                    return;
                }

                // Runs quietly; any error is logged by the catch below and never reaches the
                // caller.
                int count = await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, Updater.AppVer, false);
                allowRestart = false;
                if (allowRestart && count > 0)
                {
                    XmlDocument config = new XmlDocument();
                    config.Load(AppDomain.CurrentDomain.BaseDirectory.Trim() + "\\Prm.Config");
                    string serviceName = ((System.Xml.XmlElement)config.SelectSingleNode("./configuration/service")).GetAttribute("name");
                    if (!string.IsNullOrEmpty(serviceName))
                    {
                        string restartService = $"start cmd.exe /c \"ping -n 10 localhost && net stop {serviceName} && ping -n 180 localhost && net start {serviceName}\" ";
                        Updater.LocalTrace("Restarting service: " + serviceName);
                        Trace.Flush();
                        Process.Start("cmd.exe", restartService);
                    }
                    else
                    {
                        Updater.LocalTrace($"The Prm.Config did not contain a service name for restarting.");
                    }
                }
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"GetAppServerUpdates: {e.Message} ");
            }
            finally
            {
                Updater.Close();
            }
        }

        public async static Task<string> DownloadManagerUpdates(string[] args)
        {
            int count = 0;
            // Trace lines from this instance carry no timestamp.
            PRMUpdates Updater = new PRMUpdates(false);

            try
            {
                // args must hold at least one element; an empty or null array throws here, and the
                // method reports Failed.
                string CustomerNumber = args[0];
                Updater.Init();
                Updater.LocalTrace($"Checking for Installation Manager updates.");

                string PRMDBVer = Updater.AppVer.Substring(0, Updater.AppVer.Length - 2) + Updater.ManagerVersion;
                bool updatesAvailable = await Updater.CheckForManagerUpdates(Updater.BaseURL, PRMDBVer, false, false);
                if (updatesAvailable)
                {
                    Updater.LocalTrace($"Downloading and applying Installation Manager updates.");
                    // Downloads against the full AppVer rather than the shortened value, unless
                    // the manifest's Root attribute replaces it.
                    count = await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, Updater.AppVer, false);

                    if (Updater.RestartManager)
                    {
                        Updater.LocalTrace($"Installation Manager will restart now.");
                        Application.Restart();
                    }
                    Updater.LocalTrace($"Installation Manager updates completed.");
                }
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"DownloadManagerUpdates error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return "Failed";
            }
            finally
            {
                Updater.Close();
            }
            return $"Success: {count}";
        }

        public async static Task<string> DownloadHotfixUpdates(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates(false);

            try
            {
                string CustomerNumber = args[0];
                Updater.Init();

                // args[1] replaces the entry assembly's version; args[2], when present, replaces
                // the default download folder.
                Updater.AppVer = args[1];
                if (args.Length > 2)
                {
                    Updater.DownloadFolder = args[2];
                }

                // this is hotfix
                Updater.UpdateXMLPrefix = "HF";

                // With the HF prefix, both the comparison and the save use HFLastUpdate.xml, so
                // hotfix and regular manifests in one folder do not mask each other.
                bool updatesAvailable = await Updater.CheckForManagerUpdates(Updater.BaseURL, Updater.AppVer, false, false);
                if (updatesAvailable)
                {
                    await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, Updater.AppVer, true);
                }
                Updater.UpdateXMLPrefix = "";
            }
            catch (Exception e)
            {
                Updater.LocalTrace("DownloadHotfixUpdates error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                // The failure text starts with Failed, which DownloadUpdate searches for to detect
                // an error.
                return "Failed " + e.Message;
            }
            finally
            {
                Updater.Close();
            }
            return $"Download Hotfix complete";
        }

        public async static Task<string> DownloadWeeklyUpdates(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates(false);
            int count = 0;

            try
            {
                // Both args are required; the second selects the manifest and also the version
                // subfolder.
                string CustomerNumber = args[0];
                string PRMDBVer = args[1];
                Updater.Init();

                // es level install we need to get the file into the main PRM folder
                string DownloadFolder = Updater.DralanoDownloadFolder;
                if (!string.IsNullOrEmpty(PRMDBVer) && !DownloadFolder.Contains(PRMDBVer))
                {
                    DownloadFolder = Path.Combine(DownloadFolder, PRMDBVer);
                }

                Updater.DownloadFolder = DownloadFolder;

                bool updatesAvailable = await Updater.CheckForManagerUpdates(Updater.BaseURL, PRMDBVer, false, false);
                if (updatesAvailable)
                {
                    count = await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, PRMDBVer, true);
                }
            }
            catch (Exception e)
            {
                Updater.LocalTrace("DownloadWeeklyUpdates error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return "Failed";
            }
            finally
            {
                Updater.Close();
            }
            return $"Success: {count}";
        }

        public async static Task<(bool result, string msg)> DownloadPRMupdates(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates();
            string saveFolder = Updater.DownloadFolder;

            try
            {
                string DralanoFolder = "";
                string UpdateTypeLog = args[0];
                string hotfixVersion = args[1];
                if (args.Length > 2)
                {
                    DralanoFolder = args[2];
                }
                // args[0] names the log, and args[1] is the version for the AutoUpgradeAppServer
                // channel. args[2] optionally sets the folder; otherwise this assembly's folder is
                // used.
                Updater.Init(UpdateTypeLog);

                if (string.IsNullOrEmpty(DralanoFolder))
                {
                    Updater.DownloadFolder = new System.IO.DirectoryInfo(Assembly.GetExecutingAssembly().Location).Parent.FullName;
                }
                else
                {
                    Updater.DownloadFolder = DralanoFolder;
                }
                // Like GetAppServerUpdates, this skips the saved-manifest comparison; only the
                // per-file checks avoid refetching.
                Updater.UpdateXML = await Updater.GetUpdateXML(Updater.BaseURL, "AutoUpgradeAppServer", hotfixVersion, false);
                if (string.IsNullOrEmpty(Updater.UpdateXML))
                {
                    // Service folder will not have AutoUpgradeAppServer.xml file, skip hotifx4
                    return (true, "No updates found");
                }

                await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, hotfixVersion, false);
            }
            catch (Exception e)
            {
                Updater.LocalTrace("DownloadPRMupdates error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return (false, e.Message);
            }
            finally
            {
                Updater.DownloadFolder = saveFolder;
                Updater.Close();
            }
            return (true, "DownloadPRMupdates complete");
        }
        public async static Task<(bool result, string msg)> DownloadInstallation7z(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates();

            try
            {
                string CustomerNumber = args[0];
                string InstallVersion = args[1];
                string DralanoFolder = args[2];
                // All three args are required, and the first doubles as the log name.
                Updater.Init(CustomerNumber);

                // The version becomes a subfolder unless the path already contains it, so a folder
                // DownloadUpdate has already suffixed is not nested twice.
                if (!string.IsNullOrEmpty(InstallVersion) && !DralanoFolder.Contains(InstallVersion))
                {
                    DralanoFolder = Path.Combine(DralanoFolder, InstallVersion);
                }

                Updater.DownloadFolder = DralanoFolder;
                // Fetches the AutoUpgrade manifest for the install version; an empty result counts
                // as success with nothing to do.
                Updater.UpdateXML = await Updater.GetUpdateXML(Updater.BaseURL, "AutoUpgrade", InstallVersion, false);
                if (string.IsNullOrEmpty(Updater.UpdateXML))
                {
                    return (true, "No updates found");
                }
                await Updater.GetCurrentUpdates(Updater.BaseURL, Updater.DownloadFolder, InstallVersion, true);
            }
            catch (Exception e)
            {
                Updater.LocalTrace("DownloadInstallation7z error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return (false, e.Message);
            }
            finally
            {
                Updater.Close();
            }
            return (true, "Download Installation.7z complete");
        }

        public async static Task<(bool result, string msg)> DownloadUpdate(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates();
            try
            {
                await Task.Delay(1);
                string UpdateTypeLog = args[0];
                string hotfixVersion = args[1];
                string DralanoFolder = args[2];
                // args needs four entries, and the fourth must be exactly true to enable tracing.
                bool Verbose = args[3] == "true";

                if (string.IsNullOrEmpty(hotfixVersion))
                {
                    return (false, "Hotfix Version is missing");
                }

                Updater.Init(UpdateTypeLog);
                if (string.IsNullOrEmpty(DralanoFolder))
                {
                    DralanoFolder = Updater.DralanoInstallationFolder;
                }

                // The install version is the first two dot-separated parts of the hotfix version,
                // so 19.4.1.2392 gives 19.4. A version with no dot throws and is returned as a
                // DownloadUpdate failure.
                string installVersion = hotfixVersion.Split('.')[0] + "." + hotfixVersion.Split('.')[1];
                if (!string.IsNullOrEmpty(installVersion) && !DralanoFolder.Contains(installVersion))
                {
                    DralanoFolder = Path.Combine(DralanoFolder, installVersion);
                }
                if (Verbose)
                {
                    Updater.LocalTrace($"Download Installation.7z: " + Updater.BaseURL + " " + installVersion + " " + DralanoFolder);
                }
                (bool result, string msg) = await DownloadInstallation7z(new string[] { UpdateTypeLog, installVersion, DralanoFolder, "false" });
                // The base installation archive must succeed before the hotfix download starts,
                // and both go into the same version folder.
                if (!result)
                {
                    return (result, msg);
                }
                if (Verbose)
                {
                    Updater.LocalTrace($"Download Hotfix: " + Updater.BaseURL + " " + hotfixVersion + " " + DralanoFolder);
                }

                var status = await DownloadHotfixUpdates(new string[] { UpdateTypeLog, hotfixVersion, DralanoFolder });
                // DownloadHotfixUpdates reports failure only through its text, hence the test for
                // the Failed substring.
                if (status.Contains("Failed"))
                {
                    return (false, "Download Hotfix " + status);
                }
                return (true, status);
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"DownloadUpdate error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return (false, $"DownloadUpdate: {e.Message}");
            }
            finally
            {
                Updater.Close();
            }
        }

        public async static Task<(bool result, string msg)> ResetUpdate(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates();
            try
            {
                await Task.Delay(1);
                string UpdateTypeLog = args[0];
                string installVersion = args[1];
                string DralanoFolder = args[2];
                bool Verbose = args[3] == "true";

                Updater.Init(UpdateTypeLog);
                if (string.IsNullOrEmpty(DralanoFolder))
                {
                    DralanoFolder = Updater.DralanoInstallationFolder;
                }

                // An empty installVersion leaves the base folder un-narrowed, so the recursive
                // delete below applies to the base folder itself.
                if (!string.IsNullOrEmpty(installVersion) && !DralanoFolder.Contains(installVersion))
                {
                    DralanoFolder = Path.Combine(DralanoFolder, installVersion);
                }
                if (Verbose)
                {
                    Updater.LocalTrace($"ResetUpdate: " + Updater.BaseURL + " " + installVersion + " " + DralanoFolder);
                }

                if (Directory.Exists(DralanoFolder))
                {
                    // The recursive delete also removes the saved manifests in that folder, so the
                    // next download finds no saved manifest to compare against.
                    Directory.Delete(DralanoFolder, true);
                }

                return (true, "Deleted " + DralanoFolder);
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"ResetUpdate error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return (false, $"ResetUpdate: {e.Message}");
            }
            finally
            {
                Updater.Close();
            }
        }

        public async static Task<(bool result, string msg)> RunTest(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates();
            try
            {
                await Task.Delay(1);
                string UpdateTypeLog = args[0];
                string installVersion = args[1];
                string DralanoFolder = args[2];
                string emailTo = args[3];
                bool Verbose = args[4] == "true";

                Updater.Init(UpdateTypeLog);

                if (string.IsNullOrEmpty(DralanoFolder))
                {
                    DralanoFolder = Updater.DralanoInstallationFolder;
                }

                if (!string.IsNullOrEmpty(installVersion) && !DralanoFolder.Contains(installVersion))
                {
                    DralanoFolder = Path.Combine(DralanoFolder, installVersion);
                }
                if (Verbose)
                {
                    Updater.LocalTrace($"RunTest: " + Updater.BaseURL + " " + installVersion + " " + DralanoFolder);
                }

                // Starts the installer's email command and returns without waiting; success means
                // only that the process started.
                RunCommand(DralanoFolder + "\\Installation\\NoUAC.Manager.exe", "sendemail " + emailTo + " AutoUpgrade RunTest");

                return (true, "RunTest complete");
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"RunTest:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return (false, $"RunTest: {e.Message}");
            }
            finally
            {
                Updater.Close();
            }
        }

        public async static Task<(bool result, string msg)> RunUpdate(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates();
            try
            {
                await Task.Delay(1);
                string UpdateTypeLog = args[0];
                string hotfixVersion = args[1];
                string DralanoFolder = args[2];
                bool Verbose = args[3] == "true";
                string server = args[4];
                string database = args[5];
                string AppServiceName = args[6];
                string emailTo = args[7];
                // Nine positional args are required; fewer throw here and come back as an Upgrade
                // failure.
                string clientinstallpath = args[8];

                Updater.Init(UpdateTypeLog);
                if (string.IsNullOrEmpty(DralanoFolder))
                {
                    DralanoFolder = Updater.DralanoInstallationFolder;
                }

                string installVersion = hotfixVersion.Split('.')[0] + "." + hotfixVersion.Split('.')[1];
                if (!string.IsNullOrEmpty(installVersion) && !DralanoFolder.Contains(installVersion))
                {
                    DralanoFolder = Path.Combine(DralanoFolder, installVersion);
                }
                if (Verbose)
                {
                    Updater.LocalTrace($"RunUpdate: " + Updater.BaseURL + " " + hotfixVersion + " " + DralanoFolder);
                }
                //-------
                string autoUpgradeFile = DralanoFolder + "\\Installation\\AutoUpgradeAnswerFile.xml";
                string newAutoUpgradeFile = DralanoFolder + "\\Installation\\NewAutoUpgradeAnswerFile.xml";
                string managerPath = DralanoFolder + "\\Installation\\NoUAC.Manager.exe";

                XmlDocument doc = new XmlDocument();
                // The template answer file is left unchanged, and the edited copy is saved under
                // the new name. Each // query takes the first matching element anywhere in the
                // document; a missing element makes SetAttribute throw, which is reported as an
                // Upgrade failure.
                doc.Load(autoUpgradeFile);
                XmlElement node1 = doc.DocumentElement.SelectSingleNode("//InstallAction") as XmlElement;
                node1.SetAttribute("Parms", "Update " + hotfixVersion);
                XmlElement node = doc.DocumentElement.SelectSingleNode("//SendEmail") as XmlElement;
                node.SetAttribute("SendTo", emailTo);
                node.SetAttribute("Status", server);
                XmlElement node2 = doc.DocumentElement.SelectSingleNode("//SqlConnection") as XmlElement;
                node2.SetAttribute("ServerName", (server == null) ? "" : server);
                XmlElement node3 = doc.DocumentElement.SelectSingleNode("//Migration") as XmlElement;
                node3.SetAttribute("DatabaseName", (database == null) ? "" : database);
                node3.SetAttribute("AppServiceName", AppServiceName);
                XmlElement node4 = doc.DocumentElement.SelectSingleNode("//AppServer") as XmlElement;
                node4.SetAttribute("AppServerAction", "Update");
                XmlElement node5 = doc.DocumentElement.SelectSingleNode("//Client") as XmlElement;
                node5.SetAttribute("ClientLocation", clientinstallpath);
                doc.Save(newAutoUpgradeFile);
                //------
                if (managerPath == null)
                {
                    managerPath = "";
                }
                // The answer-file path is quoted so spaces in the folder survive; the call returns
                // as soon as the installer starts.
                RunCommand(managerPath, newAutoUpgradeFile == null?"":$"\"{newAutoUpgradeFile}\"");

                return (true, "Upgrade started");
            }
            catch (Exception e)
            {
                Updater.LocalTrace($"Upgrade: " + Updater.BaseURL + Environment.NewLine + e.Message);
                return (false, $"Upgrade: {e.Message}");
            }
            finally
            {
                Updater.Close();
            }
        }

        /// <summary>
        /// Start time of the last accepted ProcessAutoUpgrade call; calls within one minute of it
        /// return without doing any work.
        /// </summary>
        static DateTime ProcessingStarted = DateTime.MinValue;
        /// <summary>
        /// Shared log name for the auto-upgrade paths; each helper they call attaches its own
        /// listener to the same file.
        /// </summary>
        static string UpdateTypeLog = "Replication.PRMUpdates.log";
        /// <summary>
        /// Flags switched with Interlocked, where 0 means not yet and 1 means started or done.
        /// Command 4 in ProcessAutoUpgrade resets the two download flags, and nothing here resets
        /// RunUpdateStarted.
        /// </summary>
        static int DownloadUpdateStarted = 0;
        static int DownloadUpdateCompleted = 0;
        static int RunUpdateStarted = 0;
        /// <summary>
        /// Set before the first hotfix archive download in this process and cleared only when that
        /// download fails, so a successful download is not repeated.
        /// </summary>
        static int DownloadPRMupdatesCompleted = 0;
        public async static Task<(bool result, string msg)> ProcessAutoUpgrade(string[] args)
        {
            PRMUpdates Updater = new PRMUpdates();
            try
            {
                // Calls at 10:00:00 and 10:01:05 both run, while a call at 10:00:40 returns (true,
                // "") at once.
                TimeSpan ts = DateTime.Now - ProcessingStarted;
                if (ts.TotalMinutes > 1)
                {
                    ProcessingStarted = DateTime.Now;
                }
                else
                {
                    return (true, "");
                }

                // args are server, database, upgrade XML and log folder. The log folder is set
                // before Init so that Init keeps it.
                Updater.LogFolder = args[3];
                Updater.Init(UpdateTypeLog);

                string upgradexml = args[2];
                string server = args[0];
                string database = args[1];
                // Connects to the named server and database with Windows authentication, tagged
                // with the AutoUpgrade application name.
                string connString = new SqlConnectionStringBuilder
                {
                    DataSource = server ?? "",
                    IntegratedSecurity = true,
                    InitialCatalog = database ?? "",
                    ApplicationName = "AutoUpgrade"
                }.ConnectionString;
                string AppServiceName = "";

                XmlDocument Doc = new XmlDocument();
                Doc.LoadXml(upgradexml);
                string downloadFolder = Doc.DocumentElement.GetAttribute("downloadfolder");
                string hotfixVersion = Doc.DocumentElement.GetAttribute("hotfixversion");
                // Same two-part split as DownloadUpdate, so the hotfixversion attribute needs at
                // least one dot.
                string installVersion = hotfixVersion.Split('.')[0] + "." + hotfixVersion.Split('.')[1];
                string emailTo = Doc.DocumentElement.GetAttribute("emailto");
                string clientinstallpath = Doc.DocumentElement.GetAttribute("clientinstallpath");

                // Update Hotfix .7z
                if (0 == Interlocked.Exchange(ref DownloadPRMupdatesCompleted, 1))
                {
                    // This call claimed the flag when it was 0, so the download runs once per
                    // process; a failed result clears the flag so a later call tries again.
                    if (!(await DownloadPRMupdates(new string[] { UpdateTypeLog, hotfixVersion })).result)
                    {
                        Interlocked.Exchange(ref DownloadPRMupdatesCompleted, 0);
                    }
                }
                // The upgrade XML must contain server and client elements. The server's command
                // picks the action, and the client's state and status carry the result back.
                XmlElement serverNode = Doc.DocumentElement.SelectSingleNode("//server") as XmlElement;
                XmlElement clientNode = Doc.DocumentElement.SelectSingleNode("//client") as XmlElement;
                // array("0"=>"No Updates","1"=>"Ready","2"=>"Update Complete","3"=>"Running","4"=>"Complete","5"=>"Failed"
                string activeCommand = serverNode.GetAttribute("command");
                switch (activeCommand)
                {
                    case "1": // Download Updates
                        {
                            // The first caller to set the started flag performs the download.
                            // Later callers report state 1 Downloading while it is unfinished and
                            // leave the client node untouched once it is done.
                            if (1 == Interlocked.Exchange(ref DownloadUpdateStarted, 1))
                            {
                                if (DownloadUpdateCompleted == 0)
                                {
                                    clientNode.SetAttribute("state", "1");
                                    clientNode.SetAttribute("status", "Downloading");
                                }
                            }
                            else
                            {
                                (bool result, string msg) = await DownloadUpdate(new string[] { UpdateTypeLog, hotfixVersion, downloadFolder, "true" });
                                // Marked complete even when the download failed; state 5 and the
                                // filtered message carry the failure.
                                Interlocked.Exchange(ref DownloadUpdateCompleted, 1);
                                Updater.LocalTrace("DownloadUpdate " + (result ? "complete" : "failed"));
                                clientNode.SetAttribute("state", result ? "2" : "5");
                                if (result)
                                {
                                    clientNode.SetAttribute("status", "DownloadUpdate complete");
                                }
                                else
                                {
                                    clientNode.SetAttribute("status", FilterStatus(msg));
                                }
                            }

                        }
                        break;
                    case "2": // RunUpdate
                        // Nothing is done once the client reports Complete or Failed, or after
                        // this process has already started the update.
                        string runState = clientNode.GetAttribute("state");
                        if (runState == "4" || runState == "5")// Complete or Failed
                        {
                            Updater.LocalTrace("RunUpdate status: " + clientNode.GetAttribute("status"));
                        }
                        else if (1 == Interlocked.Exchange(ref RunUpdateStarted, 1))
                        {
                        }
                        else
                        {
                            (bool result, string msg) = await DownloadUpdate(new string[] { UpdateTypeLog, hotfixVersion, downloadFolder, "true" });
                            // The download is run again before upgrading; files already current
                            // are skipped by their date and size checks.
                            if (!result)
                            {
                                clientNode.SetAttribute("state", "5");
                                clientNode.SetAttribute("status", FilterStatus(msg));
                                break;
                            }
                            // where is actual service not just prmappservice2390 (prmappservice2390-hotfix4)
                            int dwProcID = Process.GetCurrentProcess().Id;
                            // Finds, through WMI, the Windows service whose process id is this
                            // process. If several match, the last name wins; if none match, the
                            // fallback below applies.
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Service where ProcessId = " + dwProcID.ToString());
                            foreach (ManagementObject queryObj in searcher.Get())
                            {
                                AppServiceName = queryObj["Name"].ToString();
                            }
                            if (AppServiceName == "")
                            {
                                AppServiceName = "PRMAppService2520";
                                Updater.LocalTrace("ProcessAutoUpgrade warning: AppServiceName not found, using " + AppServiceName);
                            }

                            Updater.LocalTrace("RunUpdate started");
                            // State 3 Running is recorded before RunUpdate, which only starts the
                            // installer and does not wait for it.
                            clientNode.SetAttribute("state", "3");
                            clientNode.SetAttribute("status", "Upgrade started");

                            (result, msg) = await RunUpdate(new string[] { UpdateTypeLog, hotfixVersion, downloadFolder, "true", server, database, AppServiceName, emailTo, clientinstallpath });
                            if (!result)
                            {
                                clientNode.SetAttribute("state", "5");
                                clientNode.SetAttribute("status", FilterStatus(msg));
                            }
                        }
                        break;
                    case "3": // RunTest
                        {
                            (bool result, string msg) = await RunTest(new string[] { UpdateTypeLog, installVersion, downloadFolder, emailTo, "true" });
                            // A successful test maps to state 4 and a failure to 5.
                            clientNode.SetAttribute("state", result ? "4" : "5");
                            clientNode.SetAttribute("status", FilterStatus(msg));
                        }
                        break;
                    case "4": // ResetUpdate
                        {
                            // this may be Server? only
                            Interlocked.Exchange(ref DownloadUpdateStarted, 0);
                            // Clearing both download flags lets a later command 1 download again
                            // after the folder has been deleted; RunUpdateStarted and the hotfix
                            // flag stay set.
                            Interlocked.Exchange(ref DownloadUpdateCompleted, 0);

                            (bool result, string msg) = await ResetUpdate(new string[] { UpdateTypeLog, installVersion, downloadFolder, "true" });
                            clientNode.SetAttribute("state", result ? "4" : "5");
                            clientNode.SetAttribute("status", FilterStatus(msg));
                        }
                        break;
                    default:
                    // Any other command, including 0, reports state 0.
                    clientNode.SetAttribute("state", "0");

                        break;
                }

                // Set version fields
                Assembly asm = typeof(PRMUpdates).Assembly;
                // Records this assembly's version, its file write time and the current time on the
                // client node.
                clientNode.SetAttribute("version", asm.GetName().Version.ToString());
                clientNode.SetAttribute("build", File.GetLastWriteTime(asm.Location).ToString());
                clientNode.SetAttribute("date", DateTime.Now.ToString());

                // Update the database entry
                upgradexml = Doc.DocumentElement.OuterXml;
                // Writes the whole modified document back through the stored procedure with @type
                // 1, the same write mode UpdateUpgradeXML uses after reading with @type 0.
                using (SqlConnection conn = new SqlConnection(connString))
                {
                    conn.Open();
                    using (SqlCommand com = new SqlCommand("PRMAutoUpgradeXML", conn))
                    {
                        com.CommandType = CommandType.StoredProcedure;
                        com.Parameters.AddWithValue("@name", server);
                        com.Parameters.AddWithValue("@upgradexml", upgradexml);
                        com.Parameters.AddWithValue("@type", 1);
                        // The returned text is assigned but not used afterwards.
                        upgradexml = com.ExecuteScalar() as string; // return the same
                    }
                }
            }
            catch (Exception e)
            {
                Updater.LocalTrace("ProcessAutoUpgrade error:" + Updater.BaseURL + Environment.NewLine + e.Message);
                return (false, $"Failed: {e.Message}");
            }
            finally
            {
                Updater.Close();
            }
            return (true, "");
        }
        static public string FilterStatus(string status)
        {
            // Backslashes become slashes and single quotes are removed, so C:\x's becomes C:/xs; a
            // null status throws.
            return status.Replace(@"\", "/").Replace("'", "");
        }
        /// <summary>
        /// Starts the process hidden and without the shell, then disposes only the Process handle.
        /// The child keeps running, and its exit code is never observed.
        /// </summary>
        public static void RunCommand(string cmd, string args)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(cmd, args);

            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;

            using (Process p = Process.Start(startInfo))
            {
            }
        }
        public static void UpdateUpgradeXML(string[] args)
        {
            string server = args[0];
            string database = args[1];
            string connString = new SqlConnectionStringBuilder
            {
                DataSource = server ?? "",
                IntegratedSecurity = true,
                InitialCatalog = database ?? "",
                ApplicationName = "AutoUpgrade"
            }.ConnectionString;
            string status = args[2];
            string state = args[3];

            string upgradexml = "";
            PRMUpdates Updater = new PRMUpdates();
            // Init runs before the try, so a failure creating the log or client reaches the caller
            // instead of being logged.
            Updater.Init(UpdateTypeLog);

            try
            {
                Updater.LocalTrace("RunUpdate status: " + status);

                // Update the database entry
                using (SqlConnection conn = new SqlConnection(connString))
                {
                    conn.Open();
                    using (SqlCommand com = new SqlCommand("PRMAutoUpgradeXML", conn))
                    {
                        com.CommandType = CommandType.StoredProcedure;
                        com.Parameters.AddWithValue("@name", server);
                        com.Parameters.AddWithValue("@upgradexml", upgradexml);
                        com.Parameters.AddWithValue("@type", 0);
                        upgradexml = com.ExecuteScalar() as string;
                    }
                    XmlDocument Doc = new XmlDocument();
                    // A null or non-string scalar result makes LoadXml throw, and the catch only
                    // logs the message.
                    Doc.LoadXml(upgradexml);
                    XmlElement clientNode = Doc.DocumentElement.SelectSingleNode("//client") as XmlElement;
                    clientNode.SetAttribute("state", state);
                    clientNode.SetAttribute("status", status);
                    upgradexml = Doc.DocumentElement.OuterXml;
                    using (SqlCommand com = new SqlCommand("PRMAutoUpgradeXML", conn))
                    {
                        com.CommandType = CommandType.StoredProcedure;
                        com.Parameters.AddWithValue("@name", server);
                        com.Parameters.AddWithValue("@upgradexml", upgradexml);
                        com.Parameters.AddWithValue("@type", 1);
                        upgradexml = com.ExecuteScalar() as string;
                    }
                }
                return;
            }
            catch (Exception e)
            {
                Updater.LocalTrace("UpdateUpgradeXML error:" + e.Message);
                return;
            }
            finally
            {
                Updater.Close();
            }
        }
    }
}
