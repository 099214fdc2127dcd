// Stand-in for the vendor's central server, which commands each customer server and is not rebuilt.
// A plain HTTP server on 127.0.0.1 for the Api/Action endpoints QuadeVia (001) calls that exist
// nowhere in the project: what is pushed or uploaded is kept in the data folder (one folder per
// endpoint) and handed back where a later call asks for it (chunks merged, files downloaded);
// where the caller would act on a command the answer is "nothing to do". The actions the web app
// (006) holds, and any other Api/Action name, go on to the web app's URL; other GET paths
// (RccpBackup/..., Fensatix/...) are files of the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CentralServerStandIn
{
    public class CentralServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string webAppUrl;

        public string DataFolder { get; }
        public int Port { get; }

        public CentralServer(int port, string dataFolder, string webAppUrl)
        {
            Port = port;
            DataFolder = Path.GetFullPath(dataFolder);
            this.webAppUrl = (webAppUrl ?? "").TrimEnd('/') + "/";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            Directory.CreateDirectory(DataFolder);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Close();

        void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            int status = 200;
            byte[] answer;
            try
            {
                byte[] body = ReadAll(request.InputStream);
                string path = request.Url.AbsolutePath.Trim('/');
                var segments = path.Split('/');
                if (segments.Length == 3 && segments[0].Equals("Api", StringComparison.OrdinalIgnoreCase) && segments[1].Equals("Action", StringComparison.OrdinalIgnoreCase))
                {
                    string action = segments[2];
                    string text = Act(action, request, body);
                    answer = text == null ? Forward(request, body, out status) : Encoding.UTF8.GetBytes(text);
                }
                else
                {
                    string file = Inside(DataFolder, Uri.UnescapeDataString(path));
                    if (file != null && File.Exists(file))
                        answer = File.ReadAllBytes(file);
                    else
                    {
                        status = 404;
                        answer = Encoding.UTF8.GetBytes("Not found");
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = Encoding.UTF8.GetBytes(ex.Message);
            }
            try
            {
                context.Response.StatusCode = status;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The caller has gone; nothing is left to answer.
            }
        }

        /// <summary>The answer of one action, or null for an action the web app serves.</summary>
        string Act(string action, HttpListenerRequest request, byte[] body)
        {
            var query = request.QueryString;
            switch (action.ToLowerInvariant())
            {
                // Pushes: kept, and answered as a successful method response.
                case "updateserverheartbeat2":
                case "pushclientservercounterheartbeat":
                case "pushcounterlatesthealthchecklog":
                case "sendservercounterhealthcheck":
                case "pushclientserverusage":
                case "pushclientserveritsetting":
                case "pushclientbackupfilelist":
                case "uploaddbbackup":
                case "uploadclientserverbranchlist":
                case "uploadclientservercompanylist":
                case "uploadclientserveruserlist":
                case "uploadclientservercounterhistorylist":
                case "uploadremotetogglecountingseriallist":
                case "uploaddataintegrityreport":
                case "uploadverificationthumbnail":
                case "uploadverificationreportsb":
                case "insertcameraverificationstatuses":
                case "accuracytuningcompletemodule":
                case "updatelistofcompanycreationrequest":
                case "updateiscreatedretailcammoduledb":
                    Keep(action, request, body);
                    return Json(new { IsSuccessful = true, ErrorMessage = "" });

                // Data the central server would send down: none waiting.
                case "getcentralserverreturndataset":
                case "getdataissuefeedbackcategory":
                    return "[]";
                case "syncdataissuesupportdata":
                    Keep(action, request, body);
                    return "[]";
                case "getofflinesimsettingsb":
                case "getschedulesb":
                case "getvideoschedulesb":
                case "getverificationreportsettingsb":
                    Keep(action, request, body);
                    return Json(new { result = new object[0] });
                case "checkremotereportgenerationrequest":
                    return Json(new { IsSuccessful = true, ErrorMessage = "", ThisServerRequestList = new object[0] });
                case "getfaqhtmllist":
                    return Json(new { IsSuccessful = true, ErrorMessage = "", FileList = new object[0] });

                // Commands: none.
                case "checkserverrebootcommand":
                    return "0";
                case "shouldinstallretailcammodule":
                    return "false";
                case "checkversion":
                    return "0";
                case "checkupdate":
                    return Json(new { result = "0" });
                case "syncpageaccess":
                    return Json(new { RevisionNumber = int.MaxValue, Pages = (object)null });
                case "backuplanguagelibrary":
                case "deletelanguagebackupfile":
                    return "";

                // Files kept earlier, handed back.
                case "downloadofflinesimsettingsb":
                    return ReadKept("OfflineSimSetting", query["serial"] + ".db");
                case "downloadverificationresult":
                    return ReadKept("VerificationResult", query["fileName"]);

                // Chunked uploads: each chunk is kept by its media token, then merged.
                case "uploadchunkfile":
                    return UploadChunk(request, body);
                case "mergechunkfile":
                    return MergeChunks(query["FileMD5"], body);
                case "processonlinesimsb":
                case "processofflinesimsb":
                case "processcompiledcounterliveview":
                    Keep(action, request, body);
                    return Json(new { IsSuccessful = true, ErrorMessage = "" });

                default:
                    return null;
            }
        }

        void Keep(string action, HttpListenerRequest request, byte[] body)
        {
            string folder = Path.Combine(DataFolder, action);
            Directory.CreateDirectory(folder);
            string stamp = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var files = MultipartFiles(request.ContentType, body);
            if (files.Count == 0)
                File.WriteAllBytes(Path.Combine(folder, stamp + ".txt"), body);
            foreach (var file in files)
                File.WriteAllBytes(Path.Combine(folder, stamp + "-" + Path.GetFileName(file.Key)), file.Value);
            if (!string.IsNullOrEmpty(request.Url.Query))
                File.WriteAllText(Path.Combine(folder, stamp + ".query"), request.Url.Query);
        }

        string ReadKept(string folder, string name)
        {
            string file = Inside(Path.Combine(DataFolder, folder), name ?? "");
            if (file == null || !File.Exists(file))
                throw new FileNotFoundException(folder + "/" + name);
            return Encoding.UTF8.GetString(File.ReadAllBytes(file));
        }

        /// <summary>A chunk named &lt;serial or file&gt;_&lt;media token&gt;_&lt;segment&gt;.chunk, checked against its MD5.</summary>
        string UploadChunk(HttpListenerRequest request, byte[] body)
        {
            foreach (var file in MultipartFiles(request.ContentType, body))
            {
                var parts = Path.GetFileNameWithoutExtension(file.Key).Split('_');
                if (parts.Length < 3)
                    throw new InvalidDataException("Chunk name without media token and segment: " + file.Key);
                string md5 = request.QueryString["MD5"];
                if (!string.IsNullOrEmpty(md5) && !string.Equals(md5, Md5(file.Value), StringComparison.OrdinalIgnoreCase))
                    throw new InvalidDataException("MD5 mismatch for " + file.Key);
                string folder = ChunkFolder(parts[parts.Length - 2]);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, int.Parse(parts[parts.Length - 1]) + ".chunk"), file.Value);
            }
            return Json(new { IsSuccessful = true, ErrorMessage = "" });
        }

        string MergeChunks(string fileMD5, byte[] body)
        {
            var upload = JObject.Parse(Encoding.UTF8.GetString(body));
            string token = (string)upload["media_token"];
            long total = (long?)upload["total_segment_index"] ?? 0;
            string folder = ChunkFolder(token);
            string mergedFolder = Path.Combine(DataFolder, "MergeChunkFile");
            Directory.CreateDirectory(mergedFolder);
            string merged = Path.Combine(mergedFolder, Path.GetFileName((string)upload["file_name"] ?? token));
            using (var output = File.Create(merged))
                for (long i = 1; i <= total; i++)
                {
                    var chunk = File.ReadAllBytes(Path.Combine(folder, i + ".chunk"));
                    output.Write(chunk, 0, chunk.Length);
                }
            bool same = string.IsNullOrEmpty(fileMD5) || string.Equals(fileMD5, Md5(File.ReadAllBytes(merged)), StringComparison.OrdinalIgnoreCase);
            if (same)
                Directory.Delete(folder, true);
            else
                File.Delete(merged);
            upload["command"] = same ? "SUCCESS" : "FAIL";
            return upload.ToString(Formatting.None);
        }

        string ChunkFolder(string token)
        {
            return Inside(Path.Combine(DataFolder, "UploadChunkFile"), token) ?? throw new InvalidDataException("Invalid media token: " + token);
        }

        /// <summary>The web app's answer to the same request, or 502 when it can't be reached.</summary>
        byte[] Forward(HttpListenerRequest request, byte[] body, out int status)
        {
            try
            {
                var forward = (HttpWebRequest)WebRequest.Create(webAppUrl + request.Url.PathAndQuery.TrimStart('/'));
                forward.Method = request.HttpMethod;
                if (request.ContentType != null)
                    forward.ContentType = request.ContentType;
                if (request.HttpMethod != "GET")
                    using (var stream = forward.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                HttpWebResponse response;
                try { response = (HttpWebResponse)forward.GetResponse(); }
                catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
                using (response)
                {
                    status = (int)response.StatusCode;
                    return ReadAll(response.GetResponseStream());
                }
            }
            catch (WebException ex)
            {
                status = 502;
                return Encoding.UTF8.GetBytes("Web app not reached: " + ex.Message);
            }
        }

        /// <summary>The files of a multipart/form-data body, by their file name.</summary>
        static List<KeyValuePair<string, byte[]>> MultipartFiles(string contentType, byte[] body)
        {
            var files = new List<KeyValuePair<string, byte[]>>();
            if (contentType == null || !contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
                return files;
            string boundary = contentType.Split(';').Select(p => p.Trim()).First(p => p.StartsWith("boundary=")).Substring(9).Trim('"');
            byte[] marker = Encoding.ASCII.GetBytes("--" + boundary);
            var starts = new List<int>();
            for (int i = IndexOf(body, marker, 0); i >= 0; i = IndexOf(body, marker, i + marker.Length))
                starts.Add(i);
            for (int n = 0; n + 1 < starts.Count; n++)
            {
                int headerStart = starts[n] + marker.Length + 2;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headerStart);
                if (headerEnd < 0 || headerEnd > starts[n + 1])
                    continue;
                string headers = Encoding.UTF8.GetString(body, headerStart, headerEnd - headerStart);
                int nameAt = headers.IndexOf("filename=\"", StringComparison.OrdinalIgnoreCase);
                if (nameAt < 0)
                    continue;
                nameAt += 10;
                string name = headers.Substring(nameAt, headers.IndexOf('"', nameAt) - nameAt);
                int contentStart = headerEnd + 4;
                int contentEnd = starts[n + 1] - 2;
                files.Add(new KeyValuePair<string, byte[]>(name, body.Skip(contentStart).Take(contentEnd - contentStart).ToArray()));
            }
            return files;
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        /// <summary>The full path of name inside folder, or null when it would leave the folder.</summary>
        static string Inside(string folder, string name)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, name));
            return full.StartsWith(root) && full.Length > root.Length ? full : null;
        }

        static string Md5(byte[] data)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
        }

        static string Json(object value) => JsonConvert.SerializeObject(value);

        static byte[] ReadAll(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }

    public static class Program
    {
        /// <summary>Usage: CentralServerStandIn.exe [PORT] [DATA_FOLDER] [WEB_APP_URL]</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            var server = new CentralServer(port, args.Length > 1 ? args[1] : "central-data", args.Length > 2 ? args[2] : "http://127.0.0.1:8080/");
            server.Start();
            Console.WriteLine("Central server stand-in listening on 127.0.0.1:" + port + ", data in " + server.DataFolder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
