using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TormeTo.Services.SingularService
{
    public class CrossServerCheckingService : ICrossServerCheckingService
    {
        private readonly SystemSettingsService sysSettingSvc;
        /// <summary>
        /// Domains probed in list order, where the first server that answers wins.
        /// validateCurrentDomain also uses the list to decide whether the caller's domain counts as
        /// one of the servers.
        /// </summary>
        private List<string> serverlist = new List<string>();
        /// <summary>
        /// Serves two roles: it is the fallback result of getFileLocatedDomain, and it is the
        /// filesystem base that resolveLocalPath joins relative paths onto.
        /// </summary>
        private string rootDomain = Utility.Root();
        /// <summary>
        /// Prefix joined in front of server names when URLs are built. It is instance state:
        /// getCurrentDomainWithPort overwrites it, and every request built after that uses the new
        /// scheme.
        /// </summary>
        private string requestProtocal = "http://";
        /// <summary>
        /// Set only in the constructor. While false, every file-server branch below is skipped.
        /// </summary>
        private bool enabledFileServer = false;
        private string fileServerAddress = "";

        public CrossServerCheckingService(SystemSettingsService sysSettingSvc)
        {
            this.sysSettingSvc = sysSettingSvc;
            serverlist = sysSettingSvc.getServerDomainValue();
            GetFileServerResponse response = sysSettingSvc.GetFileServerResponse();
            // Address and port are copied only when the file server is enabled. Otherwise the
            // address stays "" and the flag stays false. For example, URL "U" with port "8080"
            // becomes "U:8080".
            if (response.fileServerAddress.IsEnabled)
            {
                this.enabledFileServer = response.fileServerAddress.IsEnabled;
                this.fileServerAddress = response.fileServerAddress.URL;
                if (response.fileServerAddress.FileServerPort.IsNotNullOrEmpty())
                {
                    this.fileServerAddress = this.fileServerAddress + ":" + response.fileServerAddress.FileServerPort;
                }
            }
        }

        /// <summary>
        /// Case-insensitive substring test, so a current domain of "Media.Host:81" matches a server
        /// entry "media.host". An empty server list gives false, which sends callers down the
        /// local-disk path.
        /// </summary>
        public bool validateCurrentDomain(string currentDomain)
        {
            foreach (string server in this.serverlist)
            {
                if (currentDomain.ToLower().Contains(server.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Besides returning the host, this sets requestProtocal from the live request, which
        /// changes the URLs built by every later lookup on this instance.
        /// </summary>
        public string getCurrentDomainWithPort()
        {
            this.requestProtocal = System.Web.HttpContext.Current.Request.Url.Scheme + "://";
            string host = System.Web.HttpContext.Current.Request.Url.Host;
            int port = System.Web.HttpContext.Current.Request.Url.Port;
            // The port is kept only when it is neither 80 nor 443, whatever the scheme. Port 8080
            // gives "host:8080", while port 443 gives just "host". The result never includes the
            // scheme.
            if (port != 80 && port != 443)
            {
                host = host + ":" + port.ToString();
            }
            return host;
        }

        /// <summary>
        /// Returns the address of the first location holding the file. The file server is tried
        /// first whenever it is enabled, then each configured server if the current domain is
        /// valid, and rootDomain is returned when neither finds the file.
        /// </summary>
        public string getFileLocatedDomain(string currentDomain, string filePath, bool checkLocal = true)
        {
            bool validate = validateCurrentDomain(currentDomain);
            string responseText = "";
            bool responseBoolean = false;
            filePath = filePath.Replace("\\", "/");
            string fileServer = this.fileServerAddress; ;
            if (this.enabledFileServer)
            {
                // checkFileServer returns the file server address on success and "" otherwise, so
                // any non-empty result can be returned as it is.
                string checkFileServerResult = checkFileServer(filePath);
                if(checkFileServerResult != "")
                {
                    return checkFileServerResult;
                }
            }

            if (validate)
            {
                foreach (string server in this.serverlist)
                {
                    // Any path containing "mp4" is first checked with a media request against this
                    // server. If that check fails, the text fetch below still runs against the
                    // same server before the loop moves on.
                    if (filePath.Contains("mp4"))
                    {
                        responseBoolean = checkMediaExist(currentDomain, filePath, server);
                        if (responseBoolean)
                        {
                            return server;
                        }
                    }

                    // Passing the server as selectedDomain makes getTxtFileContain issue a single
                    // request to that server only. A non-empty body counts as found, so non-media
                    // files are detected by downloading their content.
                    responseText = getTxtFileContain(currentDomain, filePath, false, server);
                    if (responseText.IsNotNullOrEmpty())
                    {
                        return server;
                    }
                }
            }

            // Returned both when the current domain is invalid and when no server has the file.
            return rootDomain;
        }

        /// <summary>
        /// Returns fileServerAddress when the request for the path succeeds with status text "OK",
        /// and "" otherwise. GetResponse throws on error statuses and on connection failures, and
        /// the empty catch turns all of these into "".
        /// </summary>
        public string checkFileServer(String filePath)
        {
            filePath = filePath.Replace("\\", "/");
            bool response = false;
            try
            {
                string uri = fileServerAddress + "/" + filePath;
                var request = (HttpWebRequest)WebRequest.Create(uri);
                using (var webResponse = (HttpWebResponse)request.GetResponse())
                {
                    response = webResponse.StatusDescription == "OK" ? true : false;
                }
            }
            catch (Exception e)
            {

            }
            return response == true ? fileServerAddress : "";
        }

        /// <summary>
        /// Slashes are turned into backslashes and the path is resolved under the site root. The
        /// result is "" when the path falls outside the root, the file is missing, or the read
        /// fails. FormatJson is applied only when jsonFormat is set.
        /// </summary>
        public string getTxtFileContainLocal(string filePath, bool jsonFormat = false)
        {
            filePath = filePath.Replace("/", "\\");
            string responseText = "";
            try
            {
                string localPath = resolveLocalPath(filePath);
                if (localPath != null)
                {
                    responseText = File.ReadAllText(localPath);
                }
            }
            catch (Exception e)
            {

            }

            return jsonFormat ? Utility.FormatJson(responseText) : responseText;
        }

        /// <summary>
        /// Fetches a file's text. An invalid current domain reads the local disk without trying any
        /// server. A given selectedDomain gets one request. With no selectedDomain, the file server
        /// is tried and then each configured server in order.
        /// </summary>
        public string getTxtFileContain(string currentDomain, string filePath, bool jsonFormat = false, string selectedDomain = "")
        {
            filePath = filePath.Replace("\\", "/");
            bool validate = validateCurrentDomain(currentDomain);
            if (validate == false)
            {
                return getTxtFileContainLocal(filePath, false);
            }

            string responseText = "";
            try
            {
                //selected domain first
                if (selectedDomain.IsNotNullOrEmpty())
                {
                    var request = (HttpWebRequest)WebRequest.Create(requestProtocal + selectedDomain + "/" + filePath);
                    if (selectedDomain.Contains(requestProtocal))
                    {
                        request = (HttpWebRequest)WebRequest.Create(selectedDomain + "/" + filePath);
                    }
                    responseText = readResponseText(request);
                }
                else
                {
                    // Recurses with the file server address as selectedDomain, so the inner call
                    // makes exactly one request. A body of the text "null" is treated as not
                    // found. The inner call has already applied FormatJson when jsonFormat is set,
                    // which is why its result is returned directly.
                    if (this.enabledFileServer && selectedDomain == "")
                    {
                        responseText = getTxtFileContain(currentDomain, filePath, jsonFormat, this.fileServerAddress);
                        if (responseText != "" && responseText != "null")
                        {
                            return responseText;
                        }
                    }
                    // Each server has its own try block, so an unreachable server or an error
                    // status only skips that server. The first non-empty body ends the loop.
                    foreach (string server in this.serverlist)
                    {
                        try
                        {
                            var request = (HttpWebRequest)WebRequest.Create(requestProtocal + server + "/" + filePath);
                            responseText = readResponseText(request);
                            if (responseText.IsNotNullOrEmpty())
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
                
            }
            catch (Exception e)
            {

            }
            return jsonFormat ? Utility.FormatJson(responseText) : responseText;
        } //End getTxtFileContain

        /// <summary>
        /// True only when the path resolves inside the site root and a file exists there. Escaping
        /// paths and I/O errors both give false.
        /// </summary>
        public bool checkMediaExistLocal(string filePath)
        {
            filePath = filePath.Replace("/", "\\");
            bool responseBoolean = false;
            try
            {
                string localPath = resolveLocalPath(filePath);
                responseBoolean = localPath != null && File.Exists(localPath);
            }
            catch (Exception e)
            {

            }

            return responseBoolean;
        }

        /// <summary>
        /// Joins rootDomain and filePath as plain strings, then normalises the result with
        /// GetFullPath so that ".." segments collapse. The path is rejected when it no longer
        /// starts with the root. For example, root "C:\site" with "\..\x.txt" resolves to
        /// "C:\x.txt", which is outside "C:\site\", so the method returns null.
        /// </summary>
        private string resolveLocalPath(string filePath)
        {
            string basePath = Path.GetFullPath(rootDomain + Path.DirectorySeparatorChar);
            // The base is forced to end in a separator, so a sibling folder such as "C:\site2"
            // cannot pass the prefix test for "C:\site".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath = basePath + Path.DirectorySeparatorChar;
            }
            // The comparison is case-insensitive, which matches how Windows paths compare.
            string fullPath = Path.GetFullPath(rootDomain + filePath);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }

        /// <summary>
        /// Sends the request and reads the whole response body as text; the reader and the
        /// response are disposed before it returns.
        /// </summary>
        private static string readResponseText(HttpWebRequest request)
        {
            // GetResponse throws on error statuses, so a missing file reaches callers as an
            // exception that they catch, never as an empty string.
            using (var webResponse = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Checks whether a media file exists. The outer call, with no selectedDomain, tries the
        /// file server first through a recursive call. An invalid current domain falls back to the
        /// local disk, and otherwise either the given domain or each configured server is
        /// requested.
        /// </summary>
        public bool checkMediaExist(string currentDomain, string filePath, string selectedDomain = "")
        {
            filePath = filePath.Replace("\\", "/");
            bool responseBoolean = false;
            bool validate = validateCurrentDomain(currentDomain);
            try
            {
                if (this.enabledFileServer && selectedDomain == "")
                {
                    // The recursive call gets a non-empty selectedDomain, so it skips this branch.
                    // When the current domain is invalid, it stops at the local check below, which
                    // means the file server itself is only requested for valid domains.
                    responseBoolean = checkMediaExist(currentDomain, filePath, this.fileServerAddress);
                    if (responseBoolean)
                    {
                        return responseBoolean;
                    }
                }
                if (!validate)
                {
                    return checkMediaExistLocal(filePath);
                }

                //selected domain first
                if (selectedDomain.IsNotNullOrEmpty())
                {
                    var request = (HttpWebRequest)WebRequest.Create(requestProtocal + selectedDomain + "/" + filePath);
                    if (selectedDomain.Contains(requestProtocal))
                    {
                        request = (HttpWebRequest)WebRequest.Create(selectedDomain + "/" + filePath);
                    }

                    // Only a status text of exactly "OK" counts as found. Error statuses throw and
                    // end up in the outer catch, which returns false.
                    using (var webResponse = (HttpWebResponse)request.GetResponse())
                    {
                        responseBoolean = webResponse.StatusDescription == "OK" ? true : false;
                    }
                }
                else 
                {
                    
                    // Servers are tried in order, each in its own try block. The first "OK"
                    // response sets the result and ends the loop.
                    foreach (string server in this.serverlist)
                    {
                        try
                        {
                            var request = (HttpWebRequest)WebRequest.Create(requestProtocal + server + "/" + filePath);
                            using (var webResponse = (HttpWebResponse)request.GetResponse())
                            {
                                if (webResponse.StatusDescription == "OK")
                                {
                                    responseBoolean = true;
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
               
            }
            catch (Exception e)
            {

            }
            return responseBoolean;
        }//check media exist

        public string formatSelectedDomain(string selectedDomain)
        {
            if (selectedDomain != Utility.Root() && !selectedDomain.Contains("http") && selectedDomain != "../..")
            {
                selectedDomain = this.requestProtocal + selectedDomain.Trim('/');
            }
            else if(selectedDomain == Utility.Root())
            {
                selectedDomain = "../..";
            }
            return selectedDomain;
        }

        /// <summary>
        /// Wraps the single path in a list and returns the first result. The fallback object has
        /// every flag false and covers the case where no result comes back.
        /// </summary>
        public VideoAssetViewModels getMediaAsset(string currentDomain, string filePath, bool getTxt = false, bool getMedia = false, string mediaExt = "", bool getShort = false, bool getShortTxt = false)
        {
            List<string> filePaths = new List<string> { filePath };
            VideoAssetViewModels input = getMediaAssets(currentDomain, filePaths, getTxt, getMedia, mediaExt, getShort, getShortTxt).FirstOrDefault();
            if(input == null)
            {
                return new VideoAssetViewModels()
                {
                    txtExist = false,
                    mediaExist = false,
                    shortExist = false
                };
            }
            return input;
        }

        /// <summary>
        /// Builds one result per input path in input order, through up to four independent lookups:
        /// text, media, short video and short text. Each lookup tries the file server when it is
        /// enabled, then the configured servers if the domain is valid, or the local root if it is
        /// not. Location and path are set only on success.
        /// </summary>
        public List<VideoAssetViewModels> getMediaAssets(string currentDomain, List<string> filePaths, bool getTxt = false, bool getMedia = false, string mediaExt = "", bool getShort = false, bool getShortTxt = false)
        {
            filePaths.ForEach(x => x = x.Replace("\\", "/"));
            List<VideoAssetViewModels> outputs = new List<VideoAssetViewModels>();

            // Computed once and shared by every file and every lookup in the loop.
            bool validate = validateCurrentDomain(currentDomain);
            VideoAssetViewModels output;
            foreach (string file in filePaths)
            {
                output = new VideoAssetViewModels();
                output.fileName = file;
                output.txtExist = false;
                output.mediaExist = false;
                output.shortExist = false;
                if (getTxt)
                {
                    string responseText = "";
                    // The text variant sits beside the media file. A file "v/clip" gives
                    // "/v/clip.txt", which is appended directly to the file server address or to
                    // the scheme plus server.
                    string filePath = "/" + file + ".txt";
                    if (this.enabledFileServer)
                    {
                        try
                        {
                            //if fileserver not match, no die and go on to others..
                            var request = (HttpWebRequest)WebRequest.Create(fileServerAddress + filePath);
                            responseText = readResponseText(request);
                            if (responseText.IsNotNullOrEmpty())
                            {
                                output.txtExist = true;
                                output.txtLocatedDomain = this.fileServerAddress;
                                output.txtContent = responseText;
                                output.txtContentJson = Utility.FormatJson(responseText);
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    //local
                    if(validate && !output.txtExist)
                    {
                        // Skipped when the file server already supplied the text, so configured
                        // servers are requested only after a file-server miss.
                        foreach (string server in this.serverlist)
                        {
                            try
                            {
                                //if fileserver not match, no die and go on to others..
                                var request = (HttpWebRequest)WebRequest.Create(requestProtocal + server + filePath);
                                responseText = readResponseText(request);
                                if (responseText.IsNotNullOrEmpty())
                                {
                                    output.txtExist = true;
                                    output.txtLocatedDomain = server;
                                    output.txtContent = responseText;
                                    output.txtContentJson = Utility.FormatJson(responseText);
                                    break;
                                }
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }

                    //currentdomain невалид
                    if (!validate && !output.txtExist)
                    {
                        try
                        {
                            // getTxtFileContainLocal resolves this path under the site root and
                            // returns "" on a miss, so the flag stays false.
                            responseText = getTxtFileContainLocal(filePath);
                            if (responseText.IsNotNullOrEmpty())
                            {
                                output.txtExist = true;
                                output.txtLocatedDomain = Utility.Root();
                                output.txtContent = responseText;
                                output.txtContentJson = Utility.FormatJson(responseText);
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    
                    if (output.txtExist)
                    {
                        // Normalises the stored location: a server name gains the scheme, and the
                        // site root becomes "../..".
                        output.txtLocatedDomain = formatSelectedDomain(output.txtLocatedDomain);
                        output.txtPath = filePath;
                    }
                }

                if (getMedia)
                {
                    string filePath = "/" + file;
                    // Extension rules: a null mediaExt appends nothing, "" appends ".mp4", and any
                    // other value is appended as it is, such as ".webm" giving "/v/clip.webm".
                    if (mediaExt != null)
                    {
                        if (mediaExt == "")
                        {
                            filePath = filePath + ".mp4";
                        }
                        else
                        {
                            filePath = filePath + mediaExt;
                        }
                    }
                        
                    //fileServer
                    if (this.enabledFileServer)
                    {
                        try
                        {
                            // checkFileServer returns "" on any failure, so only a non-empty
                            // result marks the media as found on the file server.
                            string checkFileServerResult = checkFileServer(filePath);
                            if (checkFileServerResult.IsNotNullOrEmpty())
                            {
                                output.mediaExist = true;
                                output.mediaLocatedDomain = this.fileServerAddress;
                            }
                        }
                        catch(Exception e)
                        {

                        }
                    }
                    if (validate && !output.mediaExist)
                    {
                        foreach (string server in this.serverlist)
                        {
                            try
                            {
                                //if fileserver not match, no die and go on to others..
                                var request = (HttpWebRequest)WebRequest.Create(requestProtocal + server + filePath);
                                using (var webResponse = (HttpWebResponse)request.GetResponse())
                                {
                                    if (webResponse.StatusDescription == "OK")
                                    {
                                        output.mediaExist = true;
                                        output.mediaLocatedDomain = server;
                                        // The last-modified time is recorded only for hits on
                                        // configured servers. File-server and local hits leave it
                                        // unset.
                                        output.mediaLastModified = webResponse.LastModified;
                                        break;
                                    }
                                }
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }

                    //currentdomain невалид
                    if (!validate && !output.mediaExist)
                    {
                        try
                        {
                            //if not in serverlist, still check if it exist in downloader.
                            //checkMediaLocal will follow to media path..
                            output.mediaExist = checkMediaExistLocal(filePath);
                            if (output.mediaExist)
                            {
                                output.mediaLocatedDomain = Utility.Root();
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    if (output.mediaExist)
                    {
                        output.mediaLocatedDomain = formatSelectedDomain(output.mediaLocatedDomain);
                        output.mediaPath = filePath;
                    }
                }


                if (getShort)
                {
                    // The short video always uses ".mp4", whatever mediaExt holds.
                    string filePath = "/" + file + "_short" + ".mp4";
                    //fileServer
                    if (this.enabledFileServer)
                    {
                        try
                        {
                            string checkFileServerResult = checkFileServer(filePath);
                            if (checkFileServerResult.IsNotNullOrEmpty())
                            {
                                output.shortExist = true;
                                output.shortLocatedDomain = this.fileServerAddress;
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    if (validate && !output.shortExist)
                    {
                        foreach (string server in this.serverlist)
                        {
                            try
                            {
                                //if fileserver not match, no die and go on to others..
                                var request = (HttpWebRequest)WebRequest.Create(requestProtocal + server + filePath);
                                using (var webResponse = (HttpWebResponse)request.GetResponse())
                                {
                                    if (webResponse.StatusDescription == "OK")
                                    {
                                        output.shortExist = true;
                                        output.shortLocatedDomain = server;
                                        break;
                                    }
                                }
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }

                    //currentdomain невалид
                    if (!validate && !output.shortExist)
                    {
                        try
                        {
                            //if not in serverlist, still check if it exist in downloader.
                            //checkMediaLocal will follow to media path..
                            output.shortExist = checkMediaExistLocal(filePath);
                            if (output.shortExist)
                            {
                                output.shortLocatedDomain = Utility.Root();
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    if (output.shortExist)
                    {
                        output.shortLocatedDomain = formatSelectedDomain(output.shortLocatedDomain);
                        output.shortPath = filePath;
                    }
                }

                if (getShortTxt)
                {
                    string responseText = "";
                    // The short text path follows the same pattern, so "v/clip" gives
                    // "/v/clip_short.txt".
                    string filePath = "/" + file + "_short.txt";
                    
                    if (this.enabledFileServer)
                    {
                        try
                        {
                            //if fileserver not match, no die and go on to others..
                            var request = (HttpWebRequest)WebRequest.Create(fileServerAddress + filePath);
                            responseText = readResponseText(request);
                            if (responseText.IsNotNullOrEmpty())
                            {
                                output.shortTxtExist = true;
                                output.shortTxtLocatedDomain = this.fileServerAddress;
                                output.shortTxtContent = responseText;
                                output.shortTxtContentJson = Utility.FormatJson(responseText);
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }

                    //local
                    if (validate && !output.shortTxtExist)
                    {
                        foreach (string server in this.serverlist)
                        {
                            try
                            {
                                //if fileserver not match, no die and go on to others..
                                var request = (HttpWebRequest)WebRequest.Create(requestProtocal + server + filePath);
                                responseText = readResponseText(request);
                                if (responseText.IsNotNullOrEmpty())
                                {
                                    output.shortTxtExist = true;
                                    output.shortTxtLocatedDomain = server;
                                    output.shortTxtContent = responseText;
                                    output.shortTxtContentJson = Utility.FormatJson(responseText);
                                    break;
                                }
                            }
                            catch (Exception e)
                            {

                            }

                        }
                    }

                    //currentdomain невалид
                    if (!validate && !output.shortTxtExist)
                    {
                        try
                        {
                            responseText = getTxtFileContainLocal(filePath);
                            if (responseText.IsNotNullOrEmpty())
                            {
                                output.shortTxtExist = true;
                                output.shortTxtLocatedDomain = Utility.Root();
                                output.shortTxtContent = responseText;
                                output.shortTxtContentJson = Utility.FormatJson(responseText);
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }

                    if (output.shortTxtExist)
                    {
                        output.shortTxtLocatedDomain = formatSelectedDomain(output.shortTxtLocatedDomain);
                        output.shortTxtPath = filePath;
                    }
                }

                // A result is added for every input path, even when nothing was found, so the
                // output lines up with the input list.
                outputs.Add(output);
            } //end of foreach file

            return outputs;
        }

        public VideoAssetViewModels getMediaAssetOnSpecificDomain(string url, bool getTxt = false, bool getMedia = false, string mediaExt = "", bool getShort = false, bool getShortTxt = false)
        {
            Regex regex = new Regex("https?://[^/]*/");
            Match match = regex.Match(url);
            var locatedDomain = match.Success ? match.Value : Utility.Root();

            VideoAssetViewModels output = new VideoAssetViewModels();
            if (getTxt)
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(url + ".txt");
                    var responseText = readResponseText(request);
                    if (responseText.IsNotNullOrEmpty())
                    {
                        output.txtExist = true;
                        // txtPath stores the URL without ".txt", whereas shortTxtPath below
                        // includes the "_short.txt" suffix.
                        output.txtPath = url;
                        output.txtLocatedDomain = locatedDomain;
                        output.txtContent = responseText;
                        output.txtContentJson = Utility.FormatJson(responseText);
                    }
                }
                catch (Exception e)
                {

                }
            }

            if (getMedia)
            {
                try
                {
                    // This default is written back into mediaExt, so the short video block below
                    // reuses the same extension.
                    if (mediaExt.IsNullOrEmpty())
                    {
                        mediaExt = ".mp4";
                    }

                    var request = (HttpWebRequest)WebRequest.Create(url + mediaExt);
                    using (var webResponse = (HttpWebResponse)request.GetResponse())
                    {
                        if (webResponse.StatusDescription == "OK")
                        {
                            output.mediaExist = true;
                            output.mediaPath = url;
                            output.mediaLocatedDomain = locatedDomain;
                            output.mediaLastModified = webResponse.LastModified;
                        }
                    }

                }
                catch (Exception e)
                {

                }
            }
            if (getShort)
            {
                try
                {
                    if (mediaExt.IsNullOrEmpty())
                    {
                        mediaExt = ".mp4";
                    }

                    // The short video URL puts "_short" before the extension, and shortPath is
                    // stored without the extension.
                    var request = (HttpWebRequest)WebRequest.Create(url + "_short" + mediaExt);
                    using (var webResponse = (HttpWebResponse)request.GetResponse())
                    {
                        if (webResponse.StatusDescription == "OK")
                        {
                            output.shortExist = true;
                            output.shortPath = url + "_short";
                            output.shortLocatedDomain = locatedDomain;
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }

            if (getShortTxt)
            {
                try
                {
                    // Any non-empty body marks the short text as found, and error statuses throw
                    // into the empty catch, which leaves the flag false.
                    var request = (HttpWebRequest)WebRequest.Create(url + "_short.txt");
                    var responseText = readResponseText(request);
                    if (responseText.IsNotNullOrEmpty())
                    {
                        output.shortTxtExist = true;
                        output.shortTxtPath = url + "_short.txt";
                        output.shortTxtLocatedDomain = locatedDomain;
                        output.shortTxtContent = responseText;
                        output.shortTxtContentJson = Utility.FormatJson(responseText);
                    }
                }
                catch (Exception e)
                {

                }
            }

            return output;
        }

    }

}
