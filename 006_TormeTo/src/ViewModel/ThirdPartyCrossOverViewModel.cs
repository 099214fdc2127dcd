/*
 * Holds data shapes for action logs, device counting and firmware patch logs, firmware and patch
 * staging, mirror event logs, imported-file results and video asset lookups. ExtendedWebClient is
 * the one type with behaviour: it applies its own timeout to each request the base WebClient
 * creates. Firmware staging and patch staging each use the same set of shapes: a stage record, a
 * counter entry, that entry plus a file name, a bare file name and an update model. Apart from a
 * few initialisers, the types carry no logic, shared state or required call order.
 */
using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;

namespace TormeTo.ViewModel
{
    public class EslActionLogViewModel
    {
        public Int64 ID { get; set; }
        public int EslItemType { get; set; }    //1=>Asset, 2=>AssetType
        public string ItemID { get; set; }          
        public int ActionID { get; set; }       //1=>Create, 2=>Update, 3=>Delete
        public int UserID { get; set; }
        /// <summary>
        /// Nullable, so a log row may have no occurrence time; the text form lives separately in
        /// OccurredDateTimeString.
        /// </summary>
        public DateTime? OccurredDateTime { get; set; }
        public string ActionDetails { get; set; }
        public string Username { get; set; }
        public string ActionLogDetailString { get; set; }
        public string OccurredDateTimeString { get; set; }
        public int tmz { get; set; } //timezone
    }

    /// <summary>
    /// WebClient has no timeout setting of its own, so this subclass stores one and applies it in
    /// GetWebRequest to each request built for a call.
    /// </summary>
    public class ExtendedWebClient : WebClient
    {
        /// <summary>
        /// Milliseconds, the unit WebRequest.Timeout uses, so 100000 is 100 seconds. The value is
        /// read when each request is created, so a change affects only later requests.
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Passing a value sets the timeout. A call with no argument binds to the parameterless
        /// constructor below, which sets the same 100000.
        /// </summary>
        public ExtendedWebClient(int timeout = 100000)
        {
            this.Timeout = timeout;
        }

        public ExtendedWebClient()
        {
            this.Timeout = 100000;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            // The base builds the request for the address. A null result is passed through
            // unchanged, and the timeout is set only on a real request.
            var request = base.GetWebRequest(address);
            if (request != null) request.Timeout = this.Timeout;

            return request;
        }
    }

    public class JetsonCommissionViewModel
    {
        public string companySerial { get; set; }
        public string jetsonserial { get; set; }
        public string previous_version { get; set; }
        public string isRMA { get; set; }
        public string remark { get; set; }
    }

    public class GetThresholdInfoViewModel
    {
        public long id { get; set; }
        public string output { get; set; }
        public int threshold { get; set; }
        public List<String> detail { get; set; }
    }

    public class uploadNotificationHistoryViewModel
    {
        public int threshold { get; set; }
        public string message {get;set;}
        public string duration { get; set; }
        public string detail { get; set; }
    }

    public class JetsonCountingHourlyViewModel
    {

        public List<Data> Data { get; set; }
        public string DateTime { get; set; }
        public int uploadFlag { get; set; }
       
    }

    public class Data
    {

        public int countersCount { get; set; }
        /// <summary>
        /// As Int32 fields, these timestamps cannot hold current Unix times in milliseconds, which
        /// exceed 2147483647, so they fit second-based values.
        /// </summary>
        public int unixTimestamp { get; set; }
        public int liveCountRefreshRate { get; set; }
        public int localTimestamp { get; set; }
        public int peopleCount { get; set; }
        public string calculateMethod { get; set; }
        public string date { get; set; }
        public int updateTimestamp { get; set; }

    }

    public class CounterFirmwarePatchLogViewModel
    {
        public DateTime LocalTime { get; set; }
        public DateTime UTCTime { get; set; }
        public string PatchVersion { get; set; }
        public string ReasonSuccessOrFail { get; set; }
        /// <summary>
        /// Also an Int32, with the same limit as the timestamps in Data.
        /// </summary>
        public int Timestamp { get; set; }
        public int UploadFlag { get; set; }
    }
    public class CounterParamArchiveResult
    {
        public bool success { get; set; }
        public string errorMessage { get; set; }
    }

    public class FirmwareStageViewModel
    {
        public long FirmwareID { get; set; }
        public string FirmwareName { get; set; }
        public string Stage { get; set; }
        /// <summary>
        /// MaxAPICall and CurrentAPICalled are two plain counts; nothing in this record compares
        /// them or keeps one within the other.
        /// </summary>
        public int MaxAPICall { get; set; }
        public int CurrentAPICalled { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string CreatedBy { get; set; }
    }

    //input serialize json to C# method
    public class FirmwareStageCounter
    {
        public int id { get; set; }
        public string serial { get; set; }
        public long companyId { get; set; }
        public string companyCode { get; set; }
        public string companyName { get; set; }
        public string server { get; set; }
        public bool betaRelease { get; set; }
        public string counterCameraType { get; set; }
        public bool counterCall { get; set; }
    }

    /// <summary>
    /// Has the same fields as FirmwareStageCounter plus fileName. The two are unrelated classes, so
    /// values must be copied member by member, not assigned.
    /// </summary>
    public class updateFirmwareStageJsonFile
    {
        public int id { get; set; }
        public string serial { get; set; }
        public long companyId { get; set; }
        public string companyCode { get; set; }
        public string companyName { get; set; }
        public string server { get; set; }
        public bool betaRelease { get; set; }
        public string counterCameraType { get; set; }
        public bool counterCall { get; set; }
        public string fileName { get; set; }
    }

    /// <summary>
    /// Wraps only the file name, the one field updateFirmwareStageJsonFile adds to the counter
    /// entry.
    /// </summary>
    public class FirmwareStageFileName
    {
        public String fileName { get; set; }
    }

    //update controller
    public class UpdateFirmwareStageViewModel
    {
        /// <summary>
        /// Adds a row ID and fileName to the stage fields. FirmwareID is an int here but a long in
        /// FirmwareStageViewModel, so copying from that type needs an explicit conversion.
        /// </summary>
        public int ID { get; set; }
        public int FirmwareID { get; set; }
        public string FirmwareName { get; set; }
        public string Stage { get; set; }
        public int MaxAPICall { get; set; }
        public int CurrentAPICalled { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string CreatedBy { get; set; }
        public string fileName { get; set; }
    }

    public class MagicMirrorCompanyVM
    {
        public string MirrorName { get; set; }
        public string MirrorId { get; set; }
    }

    public class MagicMirrorEventLog
    {
        /// <summary>
        /// Timestamps come as a UTC and local pair, plus a creation time. Category holds the enum
        /// kind and Data the event payload.
        /// </summary>
        public DateTime UploadedUTCDateTime { get; set; }
        public Guid DeviceId { get; set; }
        public DateTime UploadedLocalDateTime { get; set; }
        public Guid Id { get; set; }
        public MagicMirrorCategory Category { get; set; }
        public String MediaId { get; set; }
        public String PlaylistId { get; set; }
        public String PlaylistScheduleId {get; set; }
        public DateTime CreatedDataTime { get; set; }
        /// <summary>
        /// A nested reference that stays null unless set, so reading members such as Data.Email
        /// needs a null check first.
        /// </summary>
        public MagicMirrorData Data { get; set; }
    }

    public class MagicMirrorData
    {
        public DateTime EventTime { get; set; }
        public String Content { get; set; }
        public String Email { get; set; }
        public Boolean Disclaimer1 { get; set; }
        public Boolean Disclaimer2 { get; set; }
    }

    /// <summary>
    /// One aggregate row: an id, a creation time, a category and the number of events counted for
    /// them.
    /// </summary>
    public class MMAggregatedVM
    {
        public String Id { get; set; }
        public DateTime CreatedDateTime{ get; set; }
        public MagicMirrorCategory Category{ get; set; }
        public Int64 EventCount { get; set; }
    }

    public class ProcessImportedFileResponse
    {
        /// <summary>
        /// Starts true, so a response counts as successful unless something sets it false. Filling
        /// errors does not change it.
        /// </summary>
        public Boolean IsSuccessful { get; set; } = true;
        public String processOutputFilePath { get; set; }
        public String sandboxOutputFilePath { get; set; }
        public string importedFilePath { get; set; }
        public string errors { get; set; }
        public string customMappingFilePath { get; set; }
    }

    /// <summary>
    /// Describes one asset name across up to four files: the main media, a short media and a .txt
    /// beside each. Each file carries an exist flag, a path and the domain where it was found, and
    /// each txt content is kept both as raw text and as a JSON string.
    /// </summary>
    public class VideoAssetViewModels{
        public String fileName { get; set; }
        public Boolean txtExist { get; set; } //.txt file
        public String txtPath { get; set; } 
        public String txtLocatedDomain { get; set; } 
        public string txtContent { get; set; } // object in .txt file
        public string txtContentJson { get; set; } // object in .txt file
        public Boolean mediaExist { get; set; }  //main media file
        public String mediaLocatedDomain { get; set; } 
        public String mediaPath { get; set; }
        /// <summary>
        /// Only the main media carries a last-modified time. As a value type, it reads
        /// DateTime.MinValue when never set.
        /// </summary>
        public DateTime mediaLastModified { get; set; }
        public Boolean shortExist { get; set; }  //short media file
        public String shortLocatedDomain { get; set; } 
        public String shortPath { get; set; }
        
        public Boolean shortTxtExist { get; set; }      //short .txt file
        public String shortTxtPath { get; set; } 
        public String shortTxtLocatedDomain { get; set; } 
        public string shortTxtContent { get; set; } // object in short .txt file
        public string shortTxtContentJson { get; set; } // object in short .txt file
    }

    /// <summary>
    /// Has the same shape as FirmwareStageViewModel, with PatchID and PatchName in place of the
    /// firmware fields.
    /// </summary>
    public class PatchStageViewModel
    {
        public long PatchID { get; set; }
        public string PatchName { get; set; }
        public string Stage { get; set; }
        public int MaxAPICall { get; set; }
        public int CurrentAPICalled { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string CreatedBy { get; set; }
    }

    //input serialize json to C# method
    public class PatchStageCounter
    {
        public int id { get; set; }
        public string serial { get; set; }
        public long companyId { get; set; }
        public string companyCode { get; set; }
        public string companyName { get; set; }
        public string server { get; set; }
        public bool betaRelease { get; set; }
        public string counterCameraType { get; set; }
        public bool counterCall { get; set; }
    }

    /// <summary>
    /// Has the same fields as PatchStageCounter plus fileName, matching the firmware pair above.
    /// </summary>
    public class updatePatchStageJsonFile
    {
        public int id { get; set; }
        public string serial { get; set; }
        public long companyId { get; set; }
        public string companyCode { get; set; }
        public string companyName { get; set; }
        public string server { get; set; }
        public bool betaRelease { get; set; }
        public string counterCameraType { get; set; }
        public bool counterCall { get; set; }
        public string fileName { get; set; }
    }

    public class PatchStageFileName
    {
        public String fileName { get; set; }
    }

    //update controller
    public class UpdatePatchStageViewModel
    {
        public int ID { get; set; }
        /// <summary>
        /// FirmwarePatchID is an int while PatchStageViewModel.PatchID is a long, so copying from
        /// that model needs an explicit conversion.
        /// </summary>
        public int FirmwarePatchID { get; set; }
        public string FirmwarePatchName { get; set; }
        public string Stage { get; set; }
        public int MaxAPICall { get; set; }
        public int CurrentAPICalled { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string CreatedBy { get; set; }
        public string fileName { get; set; }
    }
}
