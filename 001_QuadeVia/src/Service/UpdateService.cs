// Downloads the update ZIPs the central server offers (control panel, this service, counter
// firmware and soft patches) into their RccpBackup/Fensatix folders, keeping a ZIP only when its
// MD5 matches, and installs the control panel and service ZIPs whose number is above the local
// version file. Written from its callers in Service1 (DownloadFFCCPUpdateZIPAndUpdate, OnStart).
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace QuadeVia.Service
{
    public static class UpdateService
    {
        public static string LogDirectory = Utility.GetDirectoryLocation("UpdateServiceLog");

        /// <summary>Downloads the control panel ZIPs when the central version is above the local one.</summary>
        public static void DownloadFFCCPZip(string localVersion, string newVersion)
        {
            if (VersionNumber(newVersion) > VersionNumber(localVersion))
                DownloadLatest("DownloadFFCCPZip", "", "RccpBackup/Update_Archive/", Utility.GetDirectoryLocation("FFCCPUpdateZIP"));
        }

        public static void DownloadSBZIP()
        {
            DownloadLatest("DownloadSBZIP", "sb", "RccpBackup/Update_Archive_QuadeVia/", Utility.GetDirectoryLocation("SBUpdateZIP"));
        }

        public static void DownloadAndUpdateCounterFirmware()
        {
            DownloadLatest("DownloadAndUpdateCounterFirmware", "cfw", "Fensatix/UpdatePi/", Utility.RCCPPATH() + @"Fensatix\UpdatePi\", "counterFirmware");
        }

        public static void DownloadAndUpdateSoftPatch()
        {
            DownloadLatest("DownloadAndUpdateSoftPatch", "csp", "Fensatix/UpdatePi/patches/", Utility.RCCPPATH() + @"Fensatix\UpdatePi\patches\", "counterSoftPatch");
        }

        /// <summary>Installs the downloaded control panel ZIP of newVersion over the control panel folder.</summary>
        public static void UpdateFFCCP(string localVersion, string newVersion)
        {
            if (VersionNumber(newVersion) > VersionNumber(localVersion))
                InstallNewest("UpdateFFCCP", Utility.GetDirectoryLocation("FFCCPUpdateZIP"), Utility.RCCPPATH() + @"RccpBackup\Tools\version", Utility.RCCPPATH(), false);
        }

        /// <summary>Installs the newest downloaded service ZIP above version_quadevia into the service folder.</summary>
        public static void SBUpdate(bool restartService)
        {
            InstallNewest("SBUpdate", Utility.GetDirectoryLocation("SBUpdateZIP"), Utility.RCCPPATH() + @"RccpBackup\Tools\version_quadevia", Service1.SBPATH, restartService);
        }

        /// <summary>A secondary server takes the control panel version of the central server it follows.</summary>
        public static void FensaTixSecondaryServerCPUpdate()
        {
            if (!Service1.IsFensaTixSecondaryServer)
                return;
            var exceptionVM = ExceptionVM.Create();
            try
            {
                string localVersion = File.ReadAllText(Utility.RCCPPATH() + @"RccpBackup\Tools\version");
                string newVersion;
                using (var wc = new Service1.WebClientWithTimeouts() { Timeout = Service1.timeout })
                    newVersion = wc.DownloadString(Service1.centralServerUrl + "/Api/Action/CheckVersion?software=CP");
                DownloadFFCCPZip(localVersion, newVersion);
                UpdateFFCCP(localVersion, newVersion);
            }
            catch (Exception ex)
            {
                exceptionVM = ExceptionVM.Create(ex);
                Utility.NewLogWriter("FensaTixSecondaryServerCPUpdate", 0, exceptionVM, LogDirectory);
            }
        }

        static void DownloadLatest(string methodName, string fileType, string centralFolder, string localFolder, string md5Type = "")
        {
            var exceptionVM = ExceptionVM.Create();
            try
            {
                Utility.NewLogWriter(methodName, 3, exceptionVM, LogDirectory);
                Utility.CreateMultipleDirectoryIfNotExists(localFolder);
                using (var wc = new Service1.WebClientWithTimeouts() { Timeout = Service1.timeout })
                {
                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = Encoding.UTF8;
                    string response = wc.UploadString(Service1.centralServerUrl + "/Api/Action/GetServerLatestVersion?fileType=" + fileType + "&sID=" + Service1.identification?.GUID, "");
                    var versions = JsonConvert.DeserializeObject<List<FFCCPVersionVM>>(response) ?? new List<FFCCPVersionVM>();
                    foreach (var version in versions.Where(v => v.DownloadUpdateZip && !string.IsNullOrEmpty(v.ZIPFileName)))
                    {
                        if (Path.GetFileName(version.ZIPFileName) != version.ZIPFileName)
                            throw new InvalidOperationException("Invalid ZIP file name: " + version.ZIPFileName);
                        string localFile = localFolder + version.ZIPFileName;
                        if (File.Exists(localFile))
                            continue;
                        wc.DownloadFile(Service1.centralServerUrl + centralFolder + version.ZIPFileName, localFile);
                        if (!string.IsNullOrEmpty(version.MD5) && !Service1.IsValidZIPMD5(version.MD5, localFile, md5Type))
                        {
                            File.Delete(localFile);
                            exceptionVM.ExtraInformation += version.ZIPFileName + " MD5 mismatch, deleted\n";
                        }
                        else
                            exceptionVM.ExtraInformation += version.ZIPFileName + " downloaded\n";
                    }
                }
                Utility.NewLogWriter(methodName, 1, exceptionVM, LogDirectory);
            }
            catch (Exception ex)
            {
                exceptionVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.NewLogWriter(methodName, 0, exceptionVM, LogDirectory);
            }
        }

        static void InstallNewest(string methodName, string zipFolder, string versionFile, string targetFolder, bool restartService)
        {
            var exceptionVM = ExceptionVM.Create();
            try
            {
                Utility.NewLogWriter(methodName, 3, exceptionVM, LogDirectory);
                int installed = File.Exists(versionFile) ? VersionNumber(File.ReadAllText(versionFile)) : 0;
                var newest = Directory.Exists(zipFolder)
                    ? new DirectoryInfo(zipFolder).GetFiles("*.zip").Concat(new DirectoryInfo(zipFolder).GetFiles("*.ZIP")).GroupBy(f => f.FullName).Select(g => g.First())
                        .OrderByDescending(f => VersionNumber(Path.GetFileNameWithoutExtension(f.Name))).FirstOrDefault()
                    : null;
                int newestNumber = newest == null ? 0 : VersionNumber(Path.GetFileNameWithoutExtension(newest.Name));
                if (newestNumber <= installed)
                {
                    exceptionVM.ExtraInformation = "No update: installed " + installed + ", newest ZIP " + newestNumber;
                    Utility.NewLogWriter(methodName, 1, exceptionVM, LogDirectory);
                    return;
                }

                using (var zip = ZipFile.Read(newest.FullName))
                    zip.ExtractAll(targetFolder, ExtractExistingFileAction.OverwriteSilently);
                File.WriteAllText(versionFile, newestNumber.ToString());
                exceptionVM.ExtraInformation = newest.Name + " installed into " + targetFolder;
                Utility.NewLogWriter(methodName, 1, exceptionVM, LogDirectory);

                if (restartService)
                    Process.Start("cmd.exe", "/c sc stop QuadeVia & sc start QuadeVia");
            }
            catch (Exception ex)
            {
                exceptionVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.NewLogWriter(methodName, 0, exceptionVM, LogDirectory);
            }
        }

        /// <summary>The number in a version file or a ZIP name: its first part of digits between '_'.</summary>
        static int VersionNumber(string text)
        {
            foreach (var part in (text ?? "").Trim().Split('_', '.', ' '))
                if (part.Length > 0 && part.All(char.IsDigit) && int.TryParse(part, out int number))
                    return number;
            return 0;
        }
    }
}
