/*
 * Holds the plain data shapes the application passes between its layers. They cover time zone and
 * time server choices, document sharing rows, a generic success-or-failure result, area settings,
 * device upload and log payloads, firmware manifests, hotspot settings, translation entries and
 * the marketing tracker report. Most types are bags of auto-properties with no checks, so null,
 * zero and default values pass through unchanged and callers must validate them. Behaviour lives
 * only in TimeZoneViewModel.GetAllTimeZone, which builds a fixed list of choices, and in
 * ResponseVM, whose factories and setters pair a success flag with a message.
 * MarketingTrackerReportReturnData groups four report sections, each built from smaller classes.
 */
using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Web.Http.Filters;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Pairs a zone identifier with the label shown for it. The identifiers in GetAllTimeZone use
    /// IANA tz database names such as "Europe/Dublin" and "UTC", not Windows zone ids.
    /// </summary>
    public class TimeZoneViewModel
    {
        public string TimeZoneName { get; set; }
        public string TimeZoneValue { get; set; }

        /// <summary>
        /// The identifier comes first and the label second, which is the reverse of
        /// TimeServerViewModel's constructor. Swapping the two arguments here still compiles, but
        /// the identifier is then shown as the label.
        /// </summary>
        public TimeZoneViewModel(string timeZoneValue, string timeZoneName)
        {
            this.TimeZoneName = timeZoneName;
            this.TimeZoneValue = timeZoneValue;
        }

        /// <summary>
        /// Builds a new list on every call, so a caller can sort, filter or add to the result
        /// without changing what the next caller gets. Nothing is cached or read from the system's
        /// zone data, and each label is fixed text that does not follow daylight saving.
        /// </summary>
        public static List<TimeZoneViewModel> GetAllTimeZone()
        {
            // Entries run from the westernmost offset in their labels to the easternmost, from
            // (GMT -12:00) to (GMT +14:00), so the list can fill a drop-down in that order. Values
            // are not unique: America/Regina is both Central America and Saskatchewan, and
            // Asia/Magadan is both Magadan and Chokurdakh. One label, Monrovia, Reykjavik, carries
            // two values. A lookup by either field can therefore match more than one entry.
            var listtimezones = new List<TimeZoneViewModel>() {
                new TimeZoneViewModel("Etc/GMT+12", "(GMT -12:00) International Date Line West"),
                new TimeZoneViewModel("Etc/GMT-11", "(GMT -11:00) Coordinated Universal Time -11"),
                new TimeZoneViewModel("Pacific/Fakaofo", "(GMT -10:00) Hawaii"),
                new TimeZoneViewModel("America/Anchorage", "(GMT -9:00) Alaska"),
                new TimeZoneViewModel("America/Santa_Isabel", "(GMT -8:00) Baja California"),
                new TimeZoneViewModel("America/Dawson", "(GMT -8:00) Pacific Time (US & Canada)"),
                new TimeZoneViewModel("America/Phoenix", "(GMT -7:00) Arizona"),
                new TimeZoneViewModel("America/Chihuahua", "(GMT -7:00) Chihuahua, La Paz, Mazatlan"),
                new TimeZoneViewModel("America/Boise", "(GMT -7:00) Mountain Time (US & Canada)"),
                new TimeZoneViewModel("America/Regina", "(GMT -6:00) Central America"),
                new TimeZoneViewModel("America/Chicago", "(GMT -6:00) Central Time (US & Canada)"),
                new TimeZoneViewModel("America/Mexico_City", "(GMT -6:00) Guadalajara, Mexico City, Monterrey"),
                new TimeZoneViewModel("America/Regina", "(GMT -6:00) Saskatchewan"),
                new TimeZoneViewModel("America/Bogota", "(GMT -5:00) Bogota, Lima, Quito, Rio Branco"),
                new TimeZoneViewModel("America/Detroit", "(GMT -5:00) Eastern Time (US & Canada)"),
                new TimeZoneViewModel("America/Indianapolis", "(GMT -5:00) Indiana (East)"),
                new TimeZoneViewModel("America/Caracas", "(GMT -4:30) Caracas"),
                new TimeZoneViewModel("America/Asuncion", "(GMT -4:00) Asuncion"),
                new TimeZoneViewModel("America/Glace_Bay", "(GMT -4:00) Atlantic Time (Canada)"),
                new TimeZoneViewModel("America/Cuiaba", "(GMT -4:00) Cuiaba"),
                new TimeZoneViewModel("America/La_Paz", "(GMT -4:00) La Paz, Manaus, San Juan"),
                new TimeZoneViewModel("America/Santiago", "(GMT -4:00) Santiago"),
                new TimeZoneViewModel("America/St_Johns", "(GMT -3:30) Newfoundland"),
                new TimeZoneViewModel("America/Sao_Paulo", "(GMT -3:00) Brasilia"),
                new TimeZoneViewModel("America/Argentina", "(GMT -3:00) Buenos Aires"),
                new TimeZoneViewModel("America/Cayenne", "(GMT -3:00) Cayenne, Fortaleza"),
                new TimeZoneViewModel("America/Godthab", "(GMT -3:00) Greenland"),
                new TimeZoneViewModel("America/Montevideo", "(GMT -3:00) Montevideo"),
                new TimeZoneViewModel("Etc/GMT-2", "(GMT -2:00) Coordinated Universal Time -02"),
                new TimeZoneViewModel("Atlantic/Azores", "(GMT -1:00) Azores"),
                new TimeZoneViewModel("Atlantic/Cape_Verde", "(GMT -1:00) Cabo Verde Is"),
                new TimeZoneViewModel("Africa/Casablanca", "(GMT) Casablanca"),
                new TimeZoneViewModel("UTC", "(GMT) Coordinated Universal Time"),
                new TimeZoneViewModel("Europe/Dublin", "(GMT) Dublin, Edinburgh, Lisbon, London"),
                new TimeZoneViewModel("Africa/Monrovia", "(GMT) Monrovia, Reykjavik"),
                new TimeZoneViewModel("Atlantic/Reykjavik", "(GMT) Monrovia, Reykjavik"),
                new TimeZoneViewModel("Europe/Amsterdam", "(GMT +1:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna"),
                new TimeZoneViewModel("Europe/Belgrade", "(GMT +1:00) Belgrade, Bratislava, Budapest, Ljublijana, Prague"),
                new TimeZoneViewModel("Europe/Brussels", "(GMT +1:00) Brussels, Copenhagen, Madrid, Paris"),
                new TimeZoneViewModel("Europe/Sarajevo", "(GMT +1:00) Sarajevo, Skopje, Warsaw, Zagreb"),
                new TimeZoneViewModel("Africa/Bangui", "(GMT +1:00) West Central Africa"),
                new TimeZoneViewModel("Africa/Windhoek", "(GMT +1:00) Windhoek"),
                new TimeZoneViewModel("Asia/Amman", "(GMT +2:00) Amman"),
                new TimeZoneViewModel("Europe/Athens", "(GMT +2:00) Athens, Bucharest"),
                new TimeZoneViewModel("Asia/Beirut", "(GMT +2:00) Beirut"),
                new TimeZoneViewModel("Africa/Cairo", "(GMT +2:00) Cairo"),
                new TimeZoneViewModel("Asia/Damascus", "(GMT +2:00) Damascus"),
                new TimeZoneViewModel("Etc/GMT+2", "(GMT +2:00) E.Europe"),
                new TimeZoneViewModel("Africa/Harare", "(GMT +2:00) Harare, Pretoria"),
                new TimeZoneViewModel("Europe/Helsinki", "(GMT +2:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius"),
                new TimeZoneViewModel("Europe/Istanbul", "(GMT +2:00) Istanbul"),
                new TimeZoneViewModel("Asia/Jerusalem", "(GMT +2:00) Jerusalem"),
                new TimeZoneViewModel("Europe/Kaliningrad", "(GMT +2:00) Kaliningrad (RTZ 1)"),
                new TimeZoneViewModel("Africa/Tripoli", "(GMT +2:00) Tripoli"),
                new TimeZoneViewModel("Asia/Baghdad", "(GMT +3:00) Baghdad"),
                new TimeZoneViewModel("Asia/Kuwait", "(GMT +3:00) Kuwait, Riyadh"),
                new TimeZoneViewModel("Europe/Minsk", "(GMT +3:00) Minsk"),
                new TimeZoneViewModel("Europe/Moscow", "(GMT +3:00) Moscow, St. Petersburg, Volgograd (RTZ 2)"),
                new TimeZoneViewModel("Africa/Nairobi", "(GMT +3:00) Nairobi"),
                new TimeZoneViewModel("Asia/Tehran", "(GMT +3:30) Tehran"),
                new TimeZoneViewModel("Asia/Dubai", "(GMT +4:00) Abu Dhabi, Muscat"),
                new TimeZoneViewModel("Asia/Baku", "(GMT +4:00) Baku"),
                new TimeZoneViewModel("Europe/Samara", "(GMT +4:00) Izhevsk, Samara (RTZ 3)"),
                new TimeZoneViewModel("Indian/Mauritius", "(GMT +4:00) Port Loius"),
                new TimeZoneViewModel("Asia/Tbilisi", "(GMT +4:00) Tbilisi"),
                new TimeZoneViewModel("Asia/Yerevan", "(GMT +4:00) Yerevan"),
                new TimeZoneViewModel("Asia/Kabul", "(GMT +4:30) Kabul"),
                new TimeZoneViewModel("Asia/Ashgabat", "(GMT +5:00) Ashgabat, Tashkent"),
                new TimeZoneViewModel("Asia/Yekaterinburg", "(GMT +5:00) Ekaterinburg (RTZ 4)"),
                new TimeZoneViewModel("Asia/Karachi", "(GMT +5:00) Islamabad, Karachi"),
                new TimeZoneViewModel("Asia/Kolkata", "(GMT +5:30) Chennai, Kolkata, Mumbai, New Delhi"),
                new TimeZoneViewModel("Asia/Colombo", "(GMT +5:30) Sri Jayawardenepura"),
                new TimeZoneViewModel("Asia/Katmandu", "(GMT +5:45) Kathmandu"),
                new TimeZoneViewModel("Asia/Almaty", "(GMT +6:00) Astana"),
                new TimeZoneViewModel("Asia/Dhaka", "(GMT +6:00) Dhaka"),
                new TimeZoneViewModel("Asia/Novosibirsk", "(GMT +6:00) Novosibirsk"),
                new TimeZoneViewModel("Asia/Rangoon", "(GMT +6:30) Yangon (Rangoon)"),
                new TimeZoneViewModel("Asia/Bangkok", "(GMT +7:00) Bangkok, Hanoi, Jakarta"),
                new TimeZoneViewModel("Asia/Krasnoyarsk", "(GMT +7:00) Krasnoyarsk (RTZ 6)"),
                new TimeZoneViewModel("Asia/Chongqing", "(GMT +8:00) Beijing, Chonging, Hong Kong, Urumqi"),
                new TimeZoneViewModel("Asia/Irkutsk", "(GMT +8:00) Irkutsk (RTZ 7)"),
                new TimeZoneViewModel("Asia/Kuala_Lumpur", "(GMT +8:00) Kuala Lumpur, Singapore"),
                new TimeZoneViewModel("Australia/Perth", "(GMT +8:00) Perth"),
                new TimeZoneViewModel("Asia/Taipei", "(GMT +8:00) Taipei"),
                new TimeZoneViewModel("Asia/Ulaanbaatar", "(GMT +8:00) Ulaanbaatar"),
                new TimeZoneViewModel("Asia/Pyongyang", "(GMT +8:30) Pyongyang"),
                new TimeZoneViewModel("Asia/Tokyo", "(GMT +9:00) Osaka, Sapporo, Tokyo"),
                new TimeZoneViewModel("Asia/Seoul", "(GMT +9:00) Seoul"),
                new TimeZoneViewModel("Asia/Yakutsk", "(GMT +9:00) Yakutsk (RTZ 8)"),
                new TimeZoneViewModel("Australia/Adelaide", "(GMT +9:30) Adelaide"),
                new TimeZoneViewModel("Australia/Darwin", "(GMT +9:30) Darwin"),
                new TimeZoneViewModel("Australia/Brisbane", "(GMT +10:00) Brisbane"),
                new TimeZoneViewModel("Australia/Brisbane", "(GMT +10:00) Canberra, Melbourne, Sydney"),
                new TimeZoneViewModel("Pacific/Guam", "(GMT +10:00) Guam, Port Moresby"),
                new TimeZoneViewModel("Australia/Hobart", "(GMT +10:00) Hobart"),
                new TimeZoneViewModel("Asia/Magadan", "(GMT +10:00) Magadan"),
                new TimeZoneViewModel("Asia/Vladivostok", "(GMT +10:00)Vladivostok, Magadan (RTZ 9)"),
                new TimeZoneViewModel("Asia/Magadan", "(GMT +11:00) Chokurdakh (RTZ 10)"),
                new TimeZoneViewModel("Pacific/Guadalcanal", "(GMT +11:00) Solomon Is, New Caledonia"),
                new TimeZoneViewModel("Asia/Anadyr", "(GMT +12:00) Anadyr, Petropavlovsk-Kamchatsky (RTZ 11)"),
                new TimeZoneViewModel("Pacific/Auckland", "(GMT +12:00) Auckland, Wellington"),
                new TimeZoneViewModel("Etc/GMT-12", "(GMT +12:00) Coordinated Universal Time +12"),
                new TimeZoneViewModel("Pacific/Fiji", "(GMT +12:00) Fiji"),
                new TimeZoneViewModel("Pacific/Tongatapu", "(GMT +13:00) Nuku'alofa"),
                new TimeZoneViewModel("Pacific/Apia", "(GMT +13:00) Samoa"),
                new TimeZoneViewModel("Pacific/Kiritimati", "(GMT +14:00) Kiritimati Island")
            };

            return listtimezones;
        }
    }

    /// <summary>
    /// Name and value pair for a time server choice. Unlike TimeZoneViewModel it has no built-in
    /// list, so its entries come from the caller.
    /// </summary>
    public class TimeServerViewModel
    {
        public string TimeServerName { get; set; }
        public string TimeServerValue { get; set; }

        /// <summary>
        /// Takes the name first and the value second, the opposite order to TimeZoneViewModel.
        /// </summary>
        public TimeServerViewModel(string timeServerName, string timeServerValue)
        {
            TimeServerName = timeServerName;
            TimeServerValue = timeServerValue;
        }
    }

    /// <summary>
    /// Carries a report body as one string plus a list of chart strings. The class keeps no link
    /// between the two, and both stay null until set.
    /// </summary>
    public class externalReport
    {
        public string Report { get; set; }
        public List<string> extReportChart { get; set; }
    }

    /// <summary>
    /// Three strings returned together for a shared report: its HTML, a link and a Pass value. None
    /// is checked or encoded here, so whatever sets them decides their format.
    /// </summary>
    public class sharedReport {
        public string HTML    { get; set; }
        public string Link    { get; set; }
        public string Pass    { get; set; }
    }

    public class DownloadViewModel
    {
    }

    /// <summary>
    /// One row of a document directory listing. The update time appears both as a display string
    /// and as a DateTime, and nothing here keeps DateUpdated and DateUpdatedString in step. Sort on
    /// DateUpdated, and set both whenever either changes.
    /// </summary>
    public class DocumentSharingDirectoryViewModel
    {
        public string Category { get; set; }
        public string FileName { get; set; }
        public string FileNameWithExtension { get; set; }
        public string FileType { get; set; }
        public string FileSizeString { get; set; }
        public string DateUpdatedString { get; set; }
        public DateTime DateUpdated { get; set; }
        public string CategoryColorCode { get; set; }
        public string FilePath { get; set; }
        public long DocumentAccessID { get; set; }
    }

    /// <summary>
    /// Generic outcome of an operation: a success flag, a message and an optional extra payload.
    /// Despite its name, ErrorMessage also carries text on success, and it is empty by default
    /// there.
    /// </summary>
    public class ResponseVM
    {
        #region Constructors
        /// <summary>
        /// Leaves IsSuccessful false and both ErrorMessage and ExtraInformation null. An object
        /// made this way reads as a failure with no message until a setter runs.
        /// </summary>
        public ResponseVM()
        {
        }

        public ResponseVM(bool isSuccessful, string errorMessage)
        {
            this.IsSuccessful = isSuccessful;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Sets the flag true, and the message defaults to an empty string rather than null.
        /// GetLogText then prints "Message =  ;" with nothing between the signs.
        /// </summary>
        public static ResponseVM CreateSuccess(string errorMessage = "")
        {
            return new ResponseVM(true, errorMessage);
        }

        /// <summary>
        /// Has no default for the message, so each failure built this way must pass one, though
        /// null is still accepted.
        /// </summary>
        public static ResponseVM CreateFail(string errorMessage)
        {
            return new ResponseVM(false, errorMessage);
        }
        #endregion

        #region Attributes
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Typed object, so a reader must cast it back and knows the real type only from whoever
        /// set it. Neither SetFail nor SetSuccess clears it.
        /// </summary>
        public object ExtraInformation { get; set; } // Flexibility to include more information if need be
        #endregion

        #region Methods
        /// <summary>
        /// Joins the flag and message into one log line. For a failure with message "Not found" it
        /// returns "Success = False ; Message = Not found ;". bool.ToString gives "True" or
        /// "False", and a null message is joined as empty text.
        /// </summary>
        public string GetLogText()
        {
            return "Success = " + this.IsSuccessful.ToString() + " ; Message = " + this.ErrorMessage + " ;";
        }

        /// <summary>
        /// Changes this object in place, so one ResponseVM can be passed along and flipped to
        /// failure at the step that fails. ExtraInformation keeps whatever it held.
        /// </summary>
        public void SetFail(string errorMessage)
        {
            this.IsSuccessful = false;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Mirror of SetFail. A call without a message replaces any earlier error text with an
        /// empty string.
        /// </summary>
        public void SetSuccess(string errorMessage = "")
        {
            this.IsSuccessful = true;
            this.ErrorMessage = errorMessage;
        }
        #endregion
    }

    /// <summary>
    /// Describes one document. Each Original* property sits beside a property of the same name
    /// without the prefix, but the class keeps no link between them, so whoever fills it must set
    /// both halves. NewDocumentAccessID is a list, while DocumentAccessID holds a single ID.
    /// </summary>
    public class DocumentViewModel
    {
        public string OriginalFileName { get; set; }
        public string FileNameWithExtension { get; set; }
        public string NewFileName { get; set; }
        public string FileExtension { get; set; }
        public string OriginalCategory { get; set; }
        public string Category { get; set; }
        public string FilePath { get; set; }
        public bool OriginalIsPrivate { get; set; }
        public bool IsPrivate { get; set; }
        public string UserID { get; set; }
        public long DocumentAccessID { get; set; }
        public List<long> NewDocumentAccessID { get; set; }
    }

    /// <summary>
    /// Result for one file in a batch download. It repeats ResponseVM's flag and message fields but
    /// does not derive from it, so it cannot be passed where a ResponseVM is expected.
    /// </summary>
    public class BatchDownloadFileVM
    {
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
        public string FileURL { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>
    /// Settings for one area within a branch. ParentAreaId is nullable, so null marks an area with
    /// no parent. BranchId is never null and is zero when unset.
    /// </summary>
    public class FFAreasViewModel {
        public long ID { get; set; }
        public string Name { get; set; }
        public long BranchId { get; set; }
        public long? ParentAreaId { get; set; }
        /// <summary>
        /// Nothing here checks that a minimum is at most its maximum, that LiveThreshold1 sits
        /// below LiveThreshold2, or that any count is non-negative. Those checks are left to the
        /// code that fills the model.
        /// </summary>
        public int MinDwellThreshold { get; set; }
        public int MaxDwellThreshold { get; set; }
        public int MinDwellExclude { get; set; }
        public int MaxDwellExclude { get; set; }
        public int TargetVisitorCount { get; set; }
        /// <summary>
        /// TypeOfArea uses DataRetrievalLevel from TormeTo.Enums. An area that never sets it holds
        /// that enum's zero value.
        /// </summary>
        public DataRetrievalLevel TypeOfArea { get; set; }
        public int Capacity { get; set; }
        public int LiveThreshold1 { get; set; }
        public int LiveThreshold2 { get; set; }
        public FFBranchViewModel BranchVM { get; set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The setters are internal, so only code in the same assembly can assign these
        /// collections. Code elsewhere can read them and change their contents but cannot replace
        /// them. Both start null.
        /// </summary>
        public ICollection<AreaConfigurationSettingViewModel> AreaConfigInVMs { get; internal set; }
        public ICollection<AreaConfigurationSettingViewModel> AreaConfigOutVMs { get; internal set; }
    }

    /// <summary>
    /// Bundles an area with its configuration rows. ParentAreaId repeats the field of the same name
    /// on areaData, and the two are not kept in step.
    /// </summary>
    public class AreaConfigurationSettingVM
    {
        public List<AreaConfigurationSettingViewModel> areaConfigData { get; set; }
        public FFAreasViewModel areaData { get; set; }
        public long? ParentAreaId { get; set; }
    }

    /// <summary>
    /// Splits areas into two lists by role. The class does not check that an area appears in only
    /// one of them.
    /// </summary>
    public class FFAreaParentAndChildVMs
    {
        public List<FFAreasViewModel> ChildAreas { get; set; }
        public List<FFAreasViewModel> ParentAreas { get; set; }
    }

    /// <summary>
    /// Payload for an upload sent in segments. Property names keep their lower-case and underscore
    /// form, so a name-matching binder or serializer maps them to fields of the same spelling.
    /// Renaming one changes what it binds.
    /// </summary>
    public class FileUploadAPIViewModel
    {
        public string serial { get; set; }
        public string command { get; set; }
        public string media_token { get; set; }
        public string media_type { get; set; }
        public string file_name { get; set; }
        public long total_bytes { get; set; }
        /// <summary>
        /// segment_index, bytes_sent, total_bytes and total_segment_index are long, so counts
        /// beyond int range fit. Nothing here checks that an index stays below its total.
        /// </summary>
        public long segment_index { get; set; }
        public long bytes_sent { get; set; }
        public string type { get; set; }
        /// <summary>
        /// mediaDateTime is a string, not a DateTime, so its format is whatever the sender uses and
        /// the reader must parse it.
        /// </summary>
        public string mediaDateTime { get; set; }
        public long total_segment_index { get; set; }
        public string md5sum { get; set; }
    }

    /// <summary>
    /// A file name with a position. FileOrder is long, and ties between equal orders are not
    /// resolved here.
    /// </summary>
    public class SortedFile
    {
        public string FileName { get; set; }
        public long FileOrder { get; set; }
    }

    public class FaqViewModel
    {
        public string fileName { get; set; }
    }

    public class ChosenFaq
    {
        public string id { get; set; }
        public string question { get; set; }
        public string answer { get; set; }
    }

    /// <summary>
    /// Error is an int here, while humanDetectLog and objectLog use a bool. Code reading several of
    /// these log types must treat each Error field on its own terms.
    /// </summary>
    public class floorSpaceLog
    {
        public int Error { get; set; }
        public int Time { get; set; }
        public List<Try> Try { get; set; }
    }

    /// <summary>
    /// In and Out are separate int lists. Nothing ties their lengths to each other or to
    /// FloorCount.
    /// </summary>
    public class Try
    {
        public string ErrorMsg { get; set; }
        public int FloorCount { get; set; }
        public List<int> In { get; set; }
        public List<int> Out { get; set; }
        public int TrackZoneArea { get; set; }
    }

    /// <summary>
    /// In and NoCount hold float values, so they carry fractions, unlike the int lists on Try.
    /// </summary>
    public class humanDetectLog
    {
        public bool Error { get; set; }
        public List<float> In { get; set; }
        public List<float> NoCount { get; set; }
        public int Time { get; set; }
        public int Total { get; set; }
    }

    /// <summary>
    /// X and Y are decimal, so values parsed into them keep their decimal digits exactly instead of
    /// rounding as float or double can.
    /// </summary>
    public class objectLog
    {
        public bool Error { get; set; }
        public int Time { get; set; }
        public decimal X { get; set; }
        public decimal Y { get; set; }
    }

    /// <summary>
    /// Holds a manifest header and its packages. packageInfos is null until set, and nothing here
    /// orders it by each entry's sequence.
    /// </summary>
    public class FirmwareManifest
    {
        public string manifestVersion { get; set; }
        public List<packageInfo> packageInfos { get; set; }
        public string counterCurrentVersion { get; set; }
        public int counterCurrentBuiltNumber { get; set; }
    }

    public class packageInfo
    {
        public string packageVersion { get; set; }
        public string fileName { get; set; }
        public int sequence { get; set; }
        public string productType { get; set; }
        public string MD5 { get; set; }
        /// <summary>
        /// size is an int, so it tops out at 2,147,483,647. MD5 and signature are plain strings
        /// that this class does not verify.
        /// </summary>
        public int size { get; set; }
        public string signature { get; set; }
    }

    /// <summary>
    /// Settings for a hotspot belonging to one company. CompanyId and Company are set separately,
    /// and nothing here checks that they refer to the same company.
    /// </summary>
    public class HotspotSettingViewModel
    {
       
        public long CompanyId { get; set; }

        /// <summary>
        /// Virtual, so a derived type may override how it is read or set. It is null until
        /// assigned.
        /// </summary>
        public virtual Models.Company Company { get; set; }

        public string WifiSSID { get; set; }

        /// <summary>
        /// The channel and the port fields are plain int values with no range check, so 0 or
        /// negative numbers pass through as given.
        /// </summary>
        public int WifiChannel { get; set; }

        public string FRSecret { get; set; }

        public string FRClient { get; set; }

        public string CNetwork { get; set; }

        public string CNetMask { get; set; }

        public string CUAMListen { get; set; }

        public int CUAMPort { get; set; }

        public int CUAMUIPort { get; set; }

        public int CCOAPort { get; set; }

        public string CDNS1 { get; set; }

        public string CDNS2 { get; set; }

        public string CRadius { get; set; }

        public string CRadius2 { get; set; }

        public string CUAMAllow { get; set; }

        public string CSecret { get; set; }

        public string CUAMDomains { get; set; }

        public bool CMACAuth { get; set; }

        public string CMACPassword { get; set; }

        public string CPTnC { get; set; }

        public string CPbackgroundIMG { get; set; }

        public string CPIcon { get; set; }

        /// <summary>
        /// isSettingAdjusted and settingAdjustedDateTime are independent. The time is a
        /// non-nullable DateTime, so when never set it holds DateTime.MinValue rather than null.
        /// </summary>
        public bool isSettingAdjusted { get; set; }
        public DateTime settingAdjustedDateTime { get; set; }

        public string internalIP { get; set; }
        public string clientMac { get; set; }
        public string hotspotName { get; set; }
    }

    /// <summary>
    /// Ties an email address to a company, a serial and a hotspot MAC. status is a bare int whose
    /// numbers the class does not name.
    /// </summary>
    public class HotspotEmailViewModel
    {
        public long CompanyId { get; set; }

        public string emailaddress { get; set; }
        public string serial { get; set; }
        /// <summary>
        /// CreatedDatetime and rowCreated are separate non-nullable DateTime values. Each holds
        /// DateTime.MinValue if never set.
        /// </summary>
        public DateTime CreatedDatetime { get; set; }
        public DateTime rowCreated { get; set; }
        public string hotspotMac { get; set; }
        public int status { get; set; }
    }

    /// <summary>
    /// One resource key with its default and target-language texts; getLanguageFromResx finds an
    /// entry or null and fills it in place.
    /// </summary>
    public class LanguageModel
    {
        public string Key { get; set; }

        public string ThisLanguage { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// translated and untranslated are int counters with no link to Value, and both start at 0.
        /// </summary>
        public int translated { get; set; }

        public int untranslated { get; set; }
    }

    /// <summary>
    /// A struct, so assigning or passing it copies every field. default(ExcelLanguageModel)
    /// has every string set to null.
    /// </summary>
    public struct ExcelLanguageModel
    {
        /// <summary>
        /// Because the struct copies on assignment, changing Key, English or Value on an element
        /// read from a List&lt;ExcelLanguageModel&gt; changes only the copy. The changed element
        /// must be written back to the list.
        /// </summary>
        public string Key { get; set; }

        public string English { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A struct, so default(DllResxSync) has a null LanguageCode and syncStatus false. A copy taken
    /// from a collection does not write back when changed.
    /// </summary>
    public struct DllResxSync
    {
        public string LanguageCode { get; set; }
        public bool syncStatus { get; set; }
    }

    /// <summary>
    /// Language name with its abbreviation. As a struct it is copied on each assignment, and its
    /// default has both strings null.
    /// </summary>
    public struct languageAbbr
    {
        public string languageName { get; set; }
        public string abbr { get; set; }
    }

    /// <summary>
    /// Groups branch and report entities from Models with top graph rows and detail rows.
    /// minDateTime is non-nullable, so it is DateTime.MinValue when not set.
    /// </summary>
    public class MarketingTrackerReportViewModel { 
        public List<Models.FFBranch> branches { get; set; }
        public List<Models.MarketingTrackerReport> marketingReport { get; set; }
        public List<BranchSummaryDailyReportViewModel> topGraphData { get; set; }
        public List<MarketingTrackerDataViewModel> marketingReportDetails { get; set; }
        public DateTime minDateTime { get; set; }
    }

    /// <summary>
    /// One row of marketing tracker data. It carries both a numeric ID and a string encodedID, and
    /// the class does not derive one from the other, so both must be filled.
    /// </summary>
    public class MarketingTrackerDataViewModel {
        public string encodedID { get; set; }
        public long ID { get; set; }

        public long companyID { get; set; }

        public string Name { get; set; }

        public DateTime startDate { get; set; }

        public DateTime endDate { get; set; }

        public DateTime creationDate { get; set; }

        /// <summary>
        /// compare and compareTargetID are set independently, so a non-zero target can sit beside a
        /// compare of false.
        /// </summary>
        public bool compare { get; set; }

        public long compareTargetID { get; set; }

        public double footfallBy { get; set; }

        public double salesBy { get; set; }

        public double salesConversion { get; set; }

        public double budget { get; set; }
        
        /// <summary>
        /// isOngoing and isResultReady are separate flags, and nothing here stops both from being
        /// true or both false.
        /// </summary>
        public bool isOngoing { get; set; }

        public bool isResultReady { get; set; }

        /// <summary>
        /// dayInWeek has no range check, and weekNumberString is text. weekStartDate below is a
        /// separate DateTime, so the three week fields can disagree if only one is updated.
        /// </summary>
        public int dayInWeek { get; set; }
        public string weekNumberString { get; set; }

        public int valueIn { get; set; } // In date or In Count
        public double salesAmount { get; set; }
        public double salesConversionBy { get; set; }

        public DateTime weekStartDate { get; set; }
        public int markerColorCode { get; set; }

        public string branchName { get; set; }
        public string areaName { get; set; }
    }

    /// <summary>
    /// Dates arrive as strings here, so the sender sets their format and they must be parsed before
    /// use. compareStartDate has no matching end date in this class.
    /// </summary>
    public class MarketingTrackerReportDateViewModel {
        public string startDate { get; set; }

        public string endDate { get; set; }

        public string compareStartDate { get; set; }
    }

    /// <summary>
    /// Same string date pair as the class above, plus a report ID and a list of initiative codes
    /// whose meanings the trailing comment gives.
    /// </summary>
    public class MarketingTrackerReportDataViewModel {
        public string startDate { get; set; }

        public string endDate { get; set; }

        public long MarketingTrackerReportID { get; set; }

        public List<int> Initiatives { get; set; } // 0. Regular, 1. Price Promotion, 2. Non Price Promotion 
    }

    /// <summary>
    /// selectedInititatives is a single int, while MarketingTrackerReportDataViewModel carries a
    /// list of initiative codes, and converting between them is left to the caller. reasonError is
    /// plain text, null when unset.
    /// </summary>
    public class MarketingTrackerReportInitialVM {
        public Models.MarketingTrackerReport MarketingTrackerReport { get; set; }
        public List<long> selectedBranchID { get; set; }
        public int selectedInititatives { get; set; }
        public List<Models.FFBranch> branches { get; set; }
        public string reasonError { get; set; }
    }

    /// <summary>
    /// Groups the four report sections that are returned together. Each is a separate object, null
    /// until set, so a partial result can leave any of them empty.
    /// </summary>
    public class MarketingTrackerReportReturnData {
        public MarketingTrackerReportTopGraphData topGraphData { get; set; }

        public MarketingTrackerReportTopTableData topTableData { get; set; }

        public MarketingTrackerReportGraphData graphData { get; set; }

        public MarketingTrackerReportBottomTableData bottomTableData { get; set; }
    }

    #region Report Object
    
    /// <summary>
    /// Totals for the top graph: budget, visitors, sales value and conversion, each with a change
    /// figure and a spline array. Visitor totals use int while sales figures use double. Assigning
    /// an average visitor count here therefore needs an explicit cast and drops its fraction.
    /// </summary>
    public class MarketingTrackerReportTopGraphData {
        public double budget { get; set; }

        public int totalVisitor { get; set; }

        public double totalSalesValue { get; set; }

        public double totalSalesConversion { get; set; }

        public double totalVisitorChanges { get; set; }

        public double totalSalesValChanges { get; set; }

        public double totalSalesConvChanges { get; set; }

        /// <summary>
        /// The three spline arrays are independent, and nothing requires them to share a length.
        /// </summary>
        public int[] totalVisitorSpline { get; set; }

        public double[] totalSalesValSpline { get; set; }

        public double[] totalSalesConvSpline { get; set; }
    }

    /// <summary>
    /// One summary per measure, each with before, during and after averages, percent changes and a
    /// campaign comparison. Only TopTableVisitorCount stores its averages as int; the other four
    /// use double.
    /// </summary>
    public class MarketingTrackerReportTopTableData {
        public TopTableVisitorCount visitorCount { get; set; }

        public TopTableTurnInRate turnInRate { get; set; }

        public TopTableVisitDuration visitDuration { get; set; }

        public TopTableReturningRate returningRate { get; set; }

        public TopTableSalesConv salesConv { get; set; }
    }

    /// <summary>
    /// Its averages are int, so a value of 12.6 cast with (int) is stored as 12. The percent and
    /// comparison fields stay double.
    /// </summary>
    public class TopTableVisitorCount {
        public int avgBeforeCampaign { get; set; }

        public int avgDuringCampaign { get; set; }

        public int avgAfterCampaign { get; set; }

        public double percentDuringCampaign { get; set; }

        public double percentAfterCampaign { get; set; }

        public double campaignCompared { get; set; }
    }

    /// <summary>
    /// Same layout as the other top table classes, all in double. The five classes share no base
    /// type, so code that fills them repeats the same assignments for each.
    /// </summary>
    public class TopTableTurnInRate {
        public double avgBeforeCampaign { get; set; }

        public double avgDuringCampaign { get; set; }

        public double avgAfterCampaign { get; set; }

        public double percentDuringCampaign { get; set; }

        public double percentAfterCampaign { get; set; }

        public double campaignCompared { get; set; }
    }

    public class TopTableVisitDuration {
        public double avgBeforeCampaign { get; set; }

        public double avgDuringCampaign { get; set; }

        public double avgAfterCampaign { get; set; }

        public double percentDuringCampaign { get; set; }

        public double percentAfterCampaign { get; set; }

        public double campaignCompared { get; set; }
    }

    public class TopTableReturningRate {
        public double avgBeforeCampaign { get; set; }

        public double avgDuringCampaign { get; set; }

        public double avgAfterCampaign { get; set; }

        public double percentDuringCampaign { get; set; }

        public double percentAfterCampaign { get; set; }

        public double campaignCompared { get; set; }
    }

    public class TopTableSalesConv {
        public double avgBeforeCampaign { get; set; }

        public double avgDuringCampaign { get; set; }

        public double avgAfterCampaign { get; set; }

        public double percentDuringCampaign { get; set; }

        public double percentAfterCampaign { get; set; }

        public double campaignCompared { get; set; }
    }

    /// <summary>
    /// Graph data per measure. visitorCount uses int lists and turnInRate uses double lists, each
    /// paired with its own Date labels.
    /// </summary>
    public class MarketingTrackerReportGraphData {
        public MarketingTrackerReportGraphDataVisitor visitorCount { get; set; }

        public MarketingTrackerReportGraphDataTurnInRate turnInRate { get; set; }

        public MarketingTrackerReportGraphDataVisitDuration visitDuration { get; set; }

        public MarketingTrackerReportGraphDataReturningCust returningRate { get; set; }

        public MarketingTrackerReportGraphDataSalesConv salesConv { get; set; }
    }

    /// <summary>
    /// Date, count and prevCount are separate lists, and nothing here keeps them the same length.
    /// Code that charts them by index must check the lengths.
    /// </summary>
    public class MarketingTrackerReportGraphDataVisitor {
        public List<string> Date { get; set; }

        public List<int> count { get; set; }

        public List<int> prevCount { get; set; }

        public double avgBefore { get; set; }

        public double avgDuring { get; set; }

        public double avgAfter { get; set; }
    }

    /// <summary>
    /// Mirrors MarketingTrackerReportGraphDataVisitor but with double values, so rates keep their
    /// fractions.
    /// </summary>
    public class MarketingTrackerReportGraphDataTurnInRate {
        public List<string> Date { get; set; }

        public List<double> count { get; set; }

        public List<double> prevCount { get; set; }

        public double avgBefore { get; set; }

        public double avgDuring { get; set; }

        public double avgAfter { get; set; }
    }

    #endregion
}
