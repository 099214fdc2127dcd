// Stand-in for the vendor's central server: one routing table of the endpoints that 001 (on its
// central URL) and 006 (on CentralServerURL) call and that no part of the project serves. Each
// answers in the shape its caller parses: pushes and uploads are kept, files are handed back from
// the folder, and where the caller would act on a command the answer is "nothing to do".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CentralServerStandIn
{
    public static class Routes
    {
        static readonly object Ack = new { IsSuccessful = true, ErrorMessage = "" };
        static readonly object[] None = new object[0];

        public static Dictionary<string, Func<Call, object>> Table(Store store)
        {
            var tokens = new ConcurrentDictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
            var table = new Dictionary<string, Func<Call, object>>();
            Action<string, Func<Call, object>> action = (name, handler) => table[Server.RouteKey("api/action/" + name)] = handler;

            // Pushes: the body (or, for a GET, the query) is kept under the endpoint's name.
            foreach (var name in new[] { "UpdateServerHeartBeat2", "PushCounterLatestHealthCheckLog", "PushClientServerUsage",
                "PushClientBackupFileList", "PushClientServerITSetting", "SendServerCounterHealthCheck", "InsertCameraVerificationStatuses",
                "AccuracyTuningCompleteModule", "UpdateListOfCompanyCreationRequest", "sendMail", "CallTelegramToSend" })
                action(name, Push(store, name, Ack));
            action("UpdateIsCreatedRetailCamModuleDB", Push(store, "UpdateIsCreatedRetailCamModuleDB", "true"));
            action("SyncDataIssueSupportData", Push(store, "SyncDataIssueSupportData", None));

            // File uploads (WebClient.UploadFile, multipart): kept under the endpoint's name.
            foreach (var name in new[] { "UploadRemoteToggleCountingSerialList", "uploaddataintegrityreport", "UploadClientServerBranchList",
                "UploadClientServerCompanyList", "UploadClientServerUserList", "UploadClientServerCounterHistoryList", "PushClientServerCounterHeartBeat" })
                action(name, Upload(store, name, null));
            action("UploadVerificationThumbnail", Upload(store, "UploadVerificationThumbnail", "serial"));
            action("UploadVerificationReportSB", Upload(store, "UploadVerificationReportSB", "key"));
            // Where the web app, serving as central server, lists them (GetCentralServerBackupFileList).
            action("UploadDBBackup", call =>
            {
                var part = call.Parts().FirstOrDefault();
                if (part == null)
                    return new Failure("no file");
                if (!string.Equals(Store.MD5Of(part.Content), call["md5"], StringComparison.OrdinalIgnoreCase))
                    return new Failure("MD5 mismatch");
                return store.SaveFile(Path.Combine("RccpBackup", "DBBackup", Path.GetFileName(call["sID"])), call["fileName"], part.Content) == null
                    ? new Failure("bad file name") : Ack;
            });

            // Chunked upload: chunks, then the merge, then the Process call that takes the merged file.
            action("UploadChunkFile", call =>
            {
                var parts = call.Parts();
                if (parts.Count == 0)
                    return new Failure("no file");
                foreach (var part in parts)
                {
                    if (!string.Equals(Store.MD5Of(part.Content), call["MD5"], StringComparison.OrdinalIgnoreCase))
                        return new Failure("MD5 mismatch");
                    store.SaveFile("Chunks", part.FileName ?? part.Name, part.Content);
                }
                return Ack;
            });
            action("MergeChunkFile", call =>
            {
                var upload = JObject.Parse(call.Text);
                string token = (string)upload["media_token"] ?? "";
                string fileName = ((string)upload["file_name"] ?? "") + ((string)upload["media_type"] ?? "");
                bool ok = store.MergeChunks(token, (long?)upload["total_segment_index"] ?? 0, call["FileMD5"],
                    call["Type"].Length > 0 ? call["Type"] : "Merged", fileName.Length > 0 ? fileName : token);
                upload["command"] = ok ? "SUCCESS" : "FAIL";
                return upload;
            });
            foreach (var name in new[] { "ProcessOnlineSimSB", "ProcessOfflineSimSB", "ProcessCompiledCounterLiveView" })
                action(name, call =>
                {
                    var file = JObject.Parse(call.Text);
                    string md5 = (string)file["MD5"];
                    return store.TakeMerged(md5, Path.Combine(name, Path.GetFileName((string)file["Serial"] ?? "")), (string)file["FileName"])
                        ? Ack : new { IsSuccessful = false, ErrorMessage = "No merged upload with MD5 " + md5 };
                });

            // Files handed back from the folder.
            action("DownloadOfflineSimSettingSB", call => store.ReadFile(Path.Combine("OfflineSimSetting", Path.GetFileName(call["serial"]) + ".db")));
            action("DownloadVerificationResult", call => store.ReadFile(Path.Combine("VerificationResult", Path.GetFileName(call["fileName"]))));
            action("GetFAQHTMLList", call => new
            {
                IsSuccessful = true,
                ErrorMessage = "",
                FileList = store.ListFiles("FAQ").Select(f => new { FileName = f, FileDownloadURL = call.BaseUrl + "FAQ/" + Uri.EscapeDataString(f) }).ToList()
            });
            action("DeleteLanguageBackupFile", call => store.DeleteFile(Path.Combine("LanguageBackup", Path.GetFileName(call["backupFileName"]))) ? "true" : "false");

            // Nothing to do: no command, request, update or setting is waiting for the caller.
            action("GetCentralServerReturnDataSet", call => None);
            foreach (var name in new[] { "GetOfflineSimSettingSB", "GetScheduleSB", "GetVideoScheduleSB", "GetVerificationReportSettingSB" })
                action(name, call => new { result = None });
            action("CheckRemoteReportGenerationRequest", call => new { IsSuccessful = true, ErrorMessage = "", ThisServerRequestList = None });
            action("GetDataIssueFeedbackCategory", call => None);
            action("CheckServerRebootCommand", call => "0");
            action("ShouldInstallRetailCamModule", call => "false");
            action("CheckVersion", call => "");
            action("checkUpdate", call => new { result = "0.0.0" });
            action("syncPageAccess", call => new { RevisionNumber = int.MaxValue, Pages = None });
            action("BackUpLanguageLibrary", call => "");
            action("CentralServerMinimumVersion", call => "0");

            // Support portal sign-in: a token is handed out for the posted user and cleared on request.
            action("GenerateSupportPortalToken_CSA", call =>
            {
                var token = JObject.Parse(call.Text);
                token["AccessToken"] = Guid.NewGuid();
                token["CreatedDateTime"] = DateTime.UtcNow;
                token["ExpiryDateTime"] = DateTime.UtcNow.AddDays(1);
                tokens[(string)token["AccessToken"]] = token;
                return new { IsSuccessful = true, ErrorMessage = "", SupportPortalAccessToken = token };
            });
            action("ClearSupportPortalToken_CSA", call =>
            {
                JObject removed;
                return tokens.TryRemove(call["t"], out removed) ? Ack : new { IsSuccessful = false, ErrorMessage = "No such token" };
            });

            // Reseller and support portals (ResellerPortalURL / SupportPortalURL fall back to CentralServerURL).
            table[Server.RouteKey("Reseller/GetResellerList")] = call => None;
            table[Server.RouteKey("RMACase/GetRMAInfoListUsingSerial")] = call => new { errorMessage = "", Data = None, statusCode = 200 };
            foreach (var name in new[] { "GetBillingSummaryList", "GetBillingDetailList" })
                table[Server.RouteKey("BusinessManagement/" + name)] = call => new { Data = None, Paging = new { PageNumber = 1, TotalResult = 0 } };
            return table;
        }

        static Func<Call, object> Push(Store store, string name, object answer)
        {
            return call =>
            {
                store.Keep(name, call.Body.Length > 0 ? call.Text : call.Query.ToString());
                return answer;
            };
        }

        static Func<Call, object> Upload(Store store, string name, string subFolderKey)
        {
            return call =>
            {
                var parts = call.Parts().Where(p => p.FileName != null).ToList();
                if (parts.Count == 0)
                    return new Failure("no file");
                string folder = subFolderKey == null ? name : Path.Combine(name, Path.GetFileName(call[subFolderKey]));
                foreach (var part in parts)
                    if (store.SaveFile(folder, part.FileName, part.Content) == null)
                        return new Failure("bad file name");
                return Ack;
            };
        }
    }
}
