// Stand-in for the update web service behind PRMUpdates' BaseURL (UpdatesURL = http://127.0.0.1:<port>/Updates/{0}).
// Serves one folder of updates, laid out as <folder>/<type>/<version>/<files>, on 127.0.0.1 only:
//   GET  /Updates/Cmd/{type}/{version}               the list of the files, computed from the folder (empty body when none)
//   GET  /Updates/File/{type}/{version}?filePath=…   one file (404 when missing)
//   POST /Updates/RemoteTrace                        appends the message to UpdateService.log beside this program
// A version without a folder of its own is served from the nearest shorter one (20.2.0.0 -> 20.2), named in Root.
// A '\' in a file's name is listed as a folder separator, as on Windows (run it without MONO_IOMAP to keep such names).
// Usage: mono UpdateService.exe <folder> <port>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace UpdateService
{
    /// <summary>
    /// Runs a small HTTP server on loopback that answers update requests from one folder. Start
    /// opens an HttpListener and a background thread that accepts each request and queues it on the
    /// thread pool, so requests may be answered at the same time. Answer splits the path, resolves
    /// the version folder through VersionFolder, and then lists files with UpdateList, streams one
    /// file, or appends a log line. The log file is the only state the requests share, and a lock
    /// guards it.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Appends from concurrent pool threads go through this lock so that log lines do not
        /// interleave.
        /// </summary>
        static readonly object _lockLog = new object();

        public static void Main(string[] args)
        {
            Start(args[0], int.Parse(args[1]));
            Console.WriteLine($"Serving {Path.GetFullPath(args[0])} on http://127.0.0.1:{args[1]}/Updates/");
            // The accept thread is a background thread, so the process would end without this
            // wait.
            Thread.Sleep(Timeout.Infinite);
        }

        public static string LogFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateService.log");

        public static HttpListener Start(string folder, int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the returned listener is stopped or closed, and the
                    // break then ends the accept loop.
                    try { context = listener.GetContext(); } catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(Path.GetFullPath(folder), context));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(string folder, HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                string[] parts = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                string command = parts.Length > 1 ? parts[1] : "";
                // Cmd and File share this lookup; dir stays null when the path is too short or no
                // version folder exists.
                string dir = parts.Length > 3 ? VersionFolder(folder, parts[2], parts[3]) : null;
                if (command == "Cmd" && parts.Length > 3)
                {
                    Write(response, dir == null ? "" : UpdateList(dir, parts[2]));
                }
                else if (command == "File" && parts.Length > 3)
                {
                    // Without filePath the path is the folder itself, which File.Exists rejects,
                    // so the answer is 404.
                    string file = dir == null ? null : Path.Combine(dir, request.QueryString["filePath"] ?? "");
                    if (file == null || !File.Exists(file))
                    {
                        response.StatusCode = 404;
                    }
                    else
                    {
                        // The length is set before any body bytes are written, so the response is
                        // sent with a fixed length rather than chunked.
                        response.ContentLength64 = new FileInfo(file).Length;
                        using (var stream = File.OpenRead(file))
                        {
                            stream.CopyTo(response.OutputStream);
                        }
                    }
                }
                else if (command == "RemoteTrace" && request.HttpMethod == "POST")
                {
                    string message = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (_lockLog)
                    {
                        // A request without an Instance header leaves an empty field between the
                        // two spaces.
                        File.AppendAllText(LogFile, $"{DateTime.Now:s} {request.Headers["Instance"]} {message}{Environment.NewLine}");
                    }
                    Write(response, "");
                }
                else
                {
                    response.StatusCode = 404;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                response.StatusCode = 500;
            }
            // Every branch ends here, including 404 and 500 answers that have no body.
            response.Close();
        }

        // <folder>/<type>/<version>, or the nearest shorter version that has a folder.
        static string VersionFolder(string folder, string type, string version)
        {
            for (string v = version; !string.IsNullOrEmpty(v); v = v.Contains(".") ? v.Substring(0, v.LastIndexOf('.')) : "")
            {
                string dir = Path.Combine(folder, type, v);
                if (Directory.Exists(dir))
                {
                    return dir;
                }
            }
            return null;
        }

        static string UpdateList(string dir, string type)
        {
            // The ordinal sort keeps the order of the list independent of culture, and files in
            // subfolders are included.
            var files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).Select(f => new FileInfo(f)).ToList();
            if (files.Count == 0)
            {
                return "";
            }
            string version = Path.GetFileName(dir);
            // Each DownloadFile cuts the folder path and its separator from the full name, so
            // dir/a/b.dll becomes a/b.dll.
            return new XElement("Updates",
                new XAttribute("Type", type), new XAttribute("Version", version), new XAttribute("Root", version),
                new XAttribute("LastCount", files.Count), new XAttribute("LastUpdated", files.Max(f => f.LastWriteTime).ToString("s")),
                files.Select(f => new XElement("File",
                    new XAttribute("DownloadFile", f.FullName.Substring(dir.Length + 1).Replace('\\', '/')),
                    new XAttribute("Date", f.LastWriteTime.ToString("s")),
                    new XAttribute("Size", f.Length)))).ToString();
        }

        static void Write(HttpListenerResponse response, string text)
        {
            // Empty lists and trace answers also go out with the XML content type.
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
