/*
 * Moves a file that a camera has just uploaded from a staging folder into its final folder, chosen
 * by the upload's type string, and for video and offline-sim uploads records the upload in a
 * schedule. There are two entry points. processUploadFile reads the media time out of the uploaded
 * name and logs any failure without reporting it. processuploadedFileType takes the media time
 * from the caller, names the file after the camera serial and returns a JsonResultVM success flag.
 * Both check names with EnsurePlainFileName, delete any existing target, then move, because
 * File.Move refuses to overwrite.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.Models;
using System.Drawing.Imaging;
using System.Data.Entity.Core.Metadata.Edm;
using System.Net.Http;
using TormeTo.Services.MongoService;
using System.Data.Entity.Validation;
using System.Data.Entity;
using LinqKit;
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Routes one upload by file_type and derives the media time from the uploaded name itself;
        /// every failure, including a rejected name, ends in the outer catch and is only written to
        /// the exception log.
        /// </summary>
        public void processUploadFile(
            string currentPath,
            string tobemovePath,
            string file_type,
            string file_name,
            string file_extension,
            FFCamera cam)
        {
            try
            {

                var fileNameOri = file_name + "." + file_extension;
                // A rejected name throws ArgumentException before any file is touched, so nothing
                // is moved or deleted for it.
                EnsurePlainFileName(fileNameOri);
                var fileNameOriWitoutExtension = fileNameOri.Substring(0, fileNameOri.LastIndexOf('.'));

                string inner_name = "";
                string mediaDateTime = "";
                if (file_type == "NormalVideo")
                {
                    // The name must hold at least three underscore-separated parts; for
                    // "X_Y_123456.h264" this gives location_bl "X", location "Y" and mediaDateTime
                    // "123456", and the file becomes "X_Y_<Serial>_123456.h264".
                    string[] s = fileNameOri.Split('_');
                    var location_bl = s[0];

                    var location = s[1];


                    var LastStr = s[2];
                    int index = LastStr.IndexOf("."); // Gets the first index where its found.
                    // If the third part has no dot, for example with four or more parts, IndexOf
                    // returns -1 and Substring throws, which the outer catch logs.
                    mediaDateTime = LastStr.Substring(0, index);

                    var file_extensionOri = fileNameOri.Substring(fileNameOri.LastIndexOf('.'));
                    string fileName = location_bl + "_" + location + "_" + cam.Serial + "_" + mediaDateTime + "." + file_extension;

                    // File.Move throws when the target exists, so an earlier upload with the same
                    // derived name is removed first and the newer file wins.
                    if (System.IO.File.Exists(Path.Combine(tobemovePath, fileName)))
                    {
                        System.IO.File.Delete(Path.Combine(tobemovePath, fileName));
                    }
                    // The source path is built by plain concatenation, so currentPath must already
                    // end with a directory separator.
                    System.IO.File.Move(currentPath + file_name + "." + file_extension, Path.Combine(tobemovePath, fileName));

                    // The comparison is case-sensitive and includes the dot; for a video the
                    // schedule is keyed by the name without time, with the time passed separately.
                    if (file_extensionOri == ".h264")
                    {
                        inner_name = location_bl + "_" + location + "_" + cam.Serial;
                        newCreateVideoSchedulePi(cam, inner_name, mediaDateTime, false);

                        Trace.WriteLine(inner_name);
                        Trace.WriteLine("Server file path: " + currentPath + file_name + "." + file_extension);
                    }
                    else if (file_extensionOri ==  ".txt")
                    {
                        // Any read or JSON error in the counting file is swallowed here, so the
                        // moved file stays in place and the method carries on as if counting had
                        // succeeded.
                        try
                        {                           
                            string path = Path.Combine(tobemovePath, fileName);
                            string json = File.ReadAllText(path);
                            var videoSchedule = JsonConvert.DeserializeObject<VideoScheduleTXTViewModel>(json);
                            if (videoSchedule != null)
                            {
                                if (videoSchedule.countingData != null)
                                {
                                    // Totals are summed over all counting entries; an empty
                                    // countingData list still calls the update, with 0 and 0.
                                    var inCount = videoSchedule.countingData.Sum(x => x.inCount);
                                    var outCount = videoSchedule.countingData.Sum(x => x.outCount);
                                    UpdateVideoSchedulePiInOut(cam, mediaDateTime, inCount, outCount);
                                }
                               
                            }
                        }
                        catch (Exception)
                        {

                        }
                    
                    }
                }
                else if (file_type == "OfflineSim")
                {
                    // Offline-sim uploads go into an OfflineSim subfolder, joined with a Windows
                    // backslash and created if missing, and they keep their uploaded name.
                    tobemovePath = tobemovePath + "\\OfflineSim";
                    Utility.CreateMultipleDirectoryIfNotExists(tobemovePath);
                    if (System.IO.File.Exists(Path.Combine(tobemovePath, fileNameOri)))
                    {
                        System.IO.File.Delete(Path.Combine(tobemovePath, fileNameOri));
                    }
                    System.IO.File.Move(currentPath + file_name + "." + file_extension, Path.Combine(tobemovePath, fileNameOri));

                    // The name is parsed only after the move and needs at least four parts, the
                    // fourth holding the dot; a shorter name leaves the file moved but creates no
                    // schedule.
                    string[] s = fileNameOri.Split('_');
                    var LastStr = s[3];
                    int index = LastStr.IndexOf(".");
                    mediaDateTime = LastStr.Substring(0, index);

                    // Only zip archives create an offline-sim schedule; other extensions are just
                    // stored.
                    if (file_extension == "zip")
                    {
                        CreateOfflineSimSchedule(cam, fileNameOri, mediaDateTime, false, 2);
                    }
                }

                else if (file_type == "UploadLiveviewJPG")
                {
          
                    string underCounter = @"CounterLiveview\";

                    // RCCPPATH is joined to the subfolder by concatenation rather than
                    // Path.Combine, and the folder is created on first use.
                    string newTobemovePath = RCCPPATH +underCounter;
                    if (!Directory.Exists(newTobemovePath))
                    {
                        Directory.CreateDirectory(newTobemovePath);
                    }

                    if (System.IO.File.Exists(Path.Combine(newTobemovePath, fileNameOri)))
                    {
                        System.IO.File.Delete(Path.Combine(newTobemovePath, fileNameOri));
                    }
                    System.IO.File.Move(currentPath + file_name + "." + file_extension, Path.Combine(newTobemovePath, fileNameOri));
                }

                else if (file_type == "uploadTest")
                {
                    // Test uploads are only deleted from the staging folder and never stored.
                    System.IO.File.Delete(currentPath + file_name + "." + file_extension);
                }

            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller cannot tell a failed move from a
                // successful one.
                Utility.WriteExceptionLog(ex, file_name, file_type);
            }
            
        }


        /// <summary>
        /// Same routing as processUploadFile, but the target name is built from cam.Serial and the
        /// caller's mediaDateTime instead of being parsed. It handles two more types, SUPERBUG and
        /// fpsLogs, and it reports the outcome in the returned result.
        /// </summary>
        public JsonResultVM processuploadedFileType(
            string currentPath,
            string tobemovePath,
            string file_type,
            string file_name,
            string file_extension,
            FFCamera cam, string mediaDateTime)
        {
            var result = new JsonResultVM();
            try
            {
                var fileNameOri = file_name + "." + file_extension;               
                EnsurePlainFileName(fileNameOri);
                // Used both for the new name and for the h264/txt checks, so the extension keeps
                // its upload casing and those checks are case-sensitive.
                var file_extensionOri = "." + file_extension;


                if (file_type == "NormalVideo")
                {                   
                    // With serial "S1", mediaDateTime "123" and extension "txt" this yields
                    // "S1_NormalVideo_123.txt".
                    string fileName = cam.Serial + "_NormalVideo_" + mediaDateTime + file_extensionOri;
                    // Checked again because Serial and mediaDateTime come from outside and could
                    // carry separators or characters that are not valid in a name.
                    EnsurePlainFileName(fileName);
                    


                    if (System.IO.File.Exists(Path.Combine(tobemovePath, fileName)))
                    {
                        System.IO.File.Delete(Path.Combine(tobemovePath, fileName));
                    }
                    System.IO.File.Move(currentPath + fileNameOri, Path.Combine(tobemovePath, fileName));

                    if (file_extensionOri == ".h264")
                    {
                        // The schedule name is the serial plus "_NormalVideo", matching the prefix
                        // of the stored file name.
                        newCreateVideoSchedulePi(cam, cam.Serial + "_NormalVideo", mediaDateTime, false);

                        Trace.WriteLine(fileName);
                        Trace.WriteLine("Server file path: " + currentPath + file_name + "." + file_extension);
                    }
                    else if (file_extensionOri == ".txt")
                    {
                        try
                        {
                            string path = Path.Combine(tobemovePath, fileName);
                            string json = File.ReadAllText(path);
                            var videoSchedule = JsonConvert.DeserializeObject<VideoScheduleTXTViewModel>(json);

                            if (videoSchedule != null)
                            {
                                if (videoSchedule.countingData != null)
                                {
                                    var inCount = videoSchedule.countingData.Sum(s => s.inCount);
                                    var outCount = videoSchedule.countingData.Sum(s => s.outCount);
                                    UpdateVideoSchedulePiInOut(cam, mediaDateTime, inCount, outCount);
                                }

                            }
                        }
                        catch (Exception)
                        {

                        }

                    }
                }
                else if (file_type == "OfflineSim")
                {
                    tobemovePath = tobemovePath + "\\OfflineSim";
                    Utility.CreateMultipleDirectoryIfNotExists(tobemovePath);
                    if (System.IO.File.Exists(Path.Combine(tobemovePath, fileNameOri)))
                    {
                        // Removes any copy stored under the uploaded name, as processUploadFile
                        // stores it, before the serial-based name is also cleared.
                        System.IO.File.Delete(Path.Combine(tobemovePath, fileNameOri));
                    }

                    // The target keeps the uploaded extension, and the schedule check below uses
                    // the same extension.
                    var fileName = cam.Serial + "_OfflineSim_" + mediaDateTime + file_extensionOri;
                    EnsurePlainFileName(fileName);
                    if (System.IO.File.Exists(Path.Combine(tobemovePath, fileName)))
                    {
                        System.IO.File.Delete(Path.Combine(tobemovePath, fileName));
                    }
                    System.IO.File.Move(currentPath + file_name + "." + file_extension, Path.Combine(tobemovePath, fileName));

                    if (file_extension == "zip")
                    {
                        // The schedule gets the renamed file name, so it matches the file now in
                        // the OfflineSim folder.
                        CreateOfflineSimSchedule(cam, fileName, mediaDateTime, false, 2);
                    }
                }

                else if (file_type == "UploadLiveviewJPG")
                {
                    string underCounter = @"CounterLiveview\";

                    string newTobemovePath = RCCPPATH + underCounter;
                    if (!Directory.Exists(newTobemovePath))
                    {
                        Directory.CreateDirectory(newTobemovePath);
                    }

                    if (System.IO.File.Exists(Path.Combine(newTobemovePath, fileNameOri)))
                    {
                        System.IO.File.Delete(Path.Combine(newTobemovePath, fileNameOri));
                    }
                    System.IO.File.Move(currentPath + file_name + "." + file_extension, Path.Combine(newTobemovePath, fileNameOri));
                }

                else if (file_type == "uploadTest")
                {
                    System.IO.File.Delete(currentPath + file_name + "." + file_extension);
                }
                else if (file_type == "SUPERBUG")
                {
                    // SUPERBUG files go straight into tobemovePath under their uploaded name, and
                    // the folder tree is created if absent.
                    string newTobemovePath = tobemovePath; 


                    if (!Directory.Exists(newTobemovePath))
                    {
                        Utility.CreateMultipleDirectoryIfNotExists(newTobemovePath);
                    }

                    if (System.IO.File.Exists(Path.Combine(newTobemovePath, fileNameOri)))
                    {
                        System.IO.File.Delete(Path.Combine(newTobemovePath, fileNameOri));
                    }
                    System.IO.File.Move(currentPath + file_name + "." + file_extension, Path.Combine(newTobemovePath, fileNameOri));
                }
                else if (file_type == "fpsLogs")
                {
                    string underCounter = @"Counter\fpslogs\";

                    string newTobemovePath = RCCPPATH + underCounter;
                    // The serial prefix keeps same-named logs from different cameras apart;
                    // "fps.log" from camera S1 becomes "S1_fps.log".
                    var fileNameFps = cam.Serial + "_" + file_name + "." + file_extension;
                    if (!Directory.Exists(newTobemovePath))
                    {
                        Directory.CreateDirectory(newTobemovePath);
                    }

                    if (System.IO.File.Exists(Path.Combine(newTobemovePath, fileNameFps)))
                    {
                        System.IO.File.Delete(Path.Combine(newTobemovePath, fileNameFps));
                    }
                    System.IO.File.Move(currentPath + file_name + "." + file_extension, Path.Combine(newTobemovePath, fileNameFps));
                }

                // Reached for any file_type that raises no exception, including one that matches
                // no branch and so moves nothing.
                result.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                // Only the exception message reaches the caller; the full exception goes to the
                // log.
                result.errorMessage = ex.Message;
                Utility.WriteExceptionLog(ex, "processuploadedfiletype failed");
            }

            return result;
        }

        /// <summary>
        /// Accepts only a bare file name: null or empty names, "." and "..", names with characters
        /// invalid in a file name, and names that Path.GetFileName would shorten are all rejected
        /// with ArgumentException.
        /// </summary>
        private static void EnsurePlainFileName(string name)
        {
            // For "sub/a.txt", Path.GetFileName returns "a.txt", which differs from the input, so
            // a name carrying a directory part fails even where separators pass the character
            // check.
            if (string.IsNullOrEmpty(name)
                || name == "." || name == ".."
                || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || Path.GetFileName(name) != name)
            {
                throw new ArgumentException("Invalid file name: " + name);
            }
        }
    }	
}
