/*
 * Gathers a flat set of read-only static string properties under one shared
 * ConfigureAutomateImportSetting_ prefix, each of which forwards to a named member of
 * Language.Resources.Language. Nothing is stored here. Every getter reads its resource member on
 * each access and returns it directly, so callers always get whatever that resource class supplies
 * at the moment of the call. The property names follow one prefix, but the resource keys they read
 * come from several families: Message_, ErrorMessage_, Others_, Tooltips_, Metrics_, Title_,
 * ReportName_, Day_, Date_ and Time_. When changing either side of a mapping, read both sides
 * together.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static and has no fields, so it holds no state that could drift between calls.
    /// It is used only through the type name, and it can be referenced from anywhere without
    /// construction or setup order.
    /// </summary>
    public static class ConfigureAutomateImportSetting
    {
        /// <summary>
        /// Every property below follows this shape: a get-only accessor that returns the resource
        /// member as is. There is no null check, fallback or caching, so a null or empty resource
        /// value reaches the caller unchanged, and a missing resource member breaks the build
        /// rather than failing at run time.
        /// </summary>
        public static string ConfigureAutomateImportSetting_SettingsApplied
        {
            get { return Language.Resources.Language.Message_SettingsApplied; }
        }
        /// <summary>
        /// Deleted and Error read Others_ keys, while the property above reads a Message_ key. When
        /// adding a property, take the key from the resource class rather than inferring its family
        /// from the property name.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Deleted
        {
            get { return Language.Resources.Language.Others_Deleted; }
        }
        public static string ConfigureAutomateImportSetting_Error
        {
            get { return Language.Resources.Language.Others_Error; }
        }
        /// <summary>
        /// The lowercase segment mirrors the resource key's casing. C# member names are
        /// case-sensitive, so callers must use this exact spelling.
        /// </summary>
        public static string ConfigureAutomateImportSetting_areYouSureDelete
        {
            get { return Language.Resources.Language.Message_areYouSureDelete; }
        }
        /// <summary>
        /// Like most properties here, the suffix copies the resource key's suffix letter for
        /// letter. A text search for the key's suffix therefore also finds the property that
        /// exposes it.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Thefoldermustbeexistedintheserver
        {
            get { return Language.Resources.Language.Message_Thefoldermustbeexistedintheserver; }
        }
        public static string ConfigureAutomateImportSetting_YourFTPDetails
        {
            get { return Language.Resources.Language.Message_YourFTPDetails; }
        }
        /// <summary>
        /// On and Every come from the Others_ family. They are separate entries, and nothing here
        /// joins them into a sentence, so any combining with other text happens at the caller.
        /// </summary>
        public static string ConfigureAutomateImportSetting_on
        {
            get { return Language.Resources.Language.Others_on; }
        }
        public static string ConfigureAutomateImportSetting_Every
        {
            get { return Language.Resources.Language.Others_Every; }
        }
        /// <summary>
        /// ImportSampleDataTypeDescription and UploadSampleFile both read Message_ keys. The paired
        /// ImportDataTypeDescription further down is a separate key, so changing one does not
        /// change the other.
        /// </summary>
        public static string ConfigureAutomateImportSetting_ImportSampleDataTypeDescription
        {
            get { return Language.Resources.Language.Message_ImportSampleDataTypeDescription; }
        }
        public static string ConfigureAutomateImportSetting_UploadSampleFile
        {
            get { return Language.Resources.Language.Message_UploadSampleFile; }
        }
        /// <summary>
        /// This property and the next four read ErrorMessage_ keys, but the Error in
        /// ErrorDeleteSetting and ErrorSavingMsg is part of the key name itself. For example,
        /// ConfigureAutomateImportSetting_ErrorSavingMsg returns ErrorMessage_ErrorSavingMsg, not a
        /// key named ErrorMessage_SavingMsg.
        /// </summary>
        public static string ConfigureAutomateImportSetting_FrequencyAssigned
        {
            get { return Language.Resources.Language.ErrorMessage_FrequencyAssigned; }
        }
        public static string ConfigureAutomateImportSetting_ErrorDeleteSetting
        {
            get { return Language.Resources.Language.ErrorMessage_ErrorDeleteSetting; }
        }
        public static string ConfigureAutomateImportSetting_ErrorSavingMsg
        {
            get { return Language.Resources.Language.ErrorMessage_ErrorSavingMsg; }
        }
        public static string ConfigureAutomateImportSetting_MissingFTPSettingField
        {
            get { return Language.Resources.Language.ErrorMessage_MissingFTPSettingField; }
        }
        public static string ConfigureAutomateImportSetting_Nofileisuploadedyet
        {
            get { return Language.Resources.Language.ErrorMessage_Nofileisuploadedyet; }
        }
        /// <summary>
        /// The next two read Message_ keys again. The family switches from entry to entry in this
        /// class, so each mapping has to be checked on its own.
        /// </summary>
        public static string ConfigureAutomateImportSetting_AvalFldinCSVFile
        {
            get { return Language.Resources.Language.Message_AvalFldinCSVFile; }
        }
        public static string ConfigureAutomateImportSetting_DragandDropAssignFields
        {
            get { return Language.Resources.Language.Message_DragandDropAssignFields; }
        }
        /// <summary>
        /// TimeDescription reads a Tooltips_ key. Later, DateDescription also reads a Tooltips_
        /// key, but under a different suffix.
        /// </summary>
        public static string ConfigureAutomateImportSetting_TimeDescription
        {
            get { return Language.Resources.Language.Tooltips_TimeDescription; }
        }
        public static string ConfigureAutomateImportSetting_RequiredFields
        {
            get { return Language.Resources.Language.Message_RequiredFields; }
        }
        /// <summary>
        /// StaffPlanning reads an Others_ key and sits among Message_ entries. Declaration order
        /// here has no effect on behaviour, since every property is independent.
        /// </summary>
        public static string ConfigureAutomateImportSetting_StaffPlanning
        {
            get { return Language.Resources.Language.Others_StaffPlanning; }
        }
        public static string ConfigureAutomateImportSetting_ImportDataTypeDescription
        {
            get { return Language.Resources.Language.Message_ImportDataTypeDescription; }
        }
        public static string ConfigureAutomateImportSetting_ImportDataType
        {
            get { return Language.Resources.Language.Message_ImportDataType; }
        }
        public static string ConfigureAutomateImportSetting_DataConfiguration
        {
            get { return Language.Resources.Language.Message_DataConfiguration; }
        }
        /// <summary>
        /// This property and the next two read ErrorMessage_ keys whose suffixes match the property
        /// suffixes exactly, including the long run-together wording.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Pleasefillinallthefields
        {
            get { return Language.Resources.Language.ErrorMessage_Pleasefillinallthefields; }
        }
        public static string ConfigureAutomateImportSetting_SettingCannotEmpty
        {
            get { return Language.Resources.Language.ErrorMessage_SettingCannotEmpty; }
        }
        /// <summary>
        /// The property name repeats the key's long suffix unchanged. Renaming either one means
        /// editing this pair together, and every caller has to follow the property name.
        /// </summary>
        public static string ConfigureAutomateImportSetting_ConnectionerrormakesureyourFTPsettingiscorrect
        {
            get { return Language.Resources.Language.ErrorMessage_ConnectionerrormakesureyourFTPsettingiscorrect; }
        }
        /// <summary>
        /// SalesConversion, FootfallDaily and FootfallHourly read Metrics_ keys, so the same metric
        /// labels used elsewhere under the Metrics_ family are the ones returned here.
        /// </summary>
        public static string ConfigureAutomateImportSetting_SalesConversion
        {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }
        public static string ConfigureAutomateImportSetting_FootfallDaily
        {
            get { return Language.Resources.Language.Metrics_FootfallDaily; }
        }
        public static string ConfigureAutomateImportSetting_FootfallHourly
        {
            get { return Language.Resources.Language.Metrics_FootfallHourly; }
        }
        /// <summary>
        /// SelectDateFormat and DateFormatRequired read Message_ keys. This class only returns the
        /// text and holds no date format itself.
        /// </summary>
        public static string ConfigureAutomateImportSetting_SelectDateFormat
        {
            get { return Language.Resources.Language.Message_SelectDateFormat; }
        }
        public static string ConfigureAutomateImportSetting_DateFormatRequired
        {
            get { return Language.Resources.Language.Message_DateFormatRequired; }
        }
        /// <summary>
        /// The four Assign properties read ErrorMessage_ keys with identical suffixes. The Quan and
        /// Val abbreviations are kept exactly as the keys spell them.
        /// </summary>
        public static string ConfigureAutomateImportSetting_AssignStoreCode
        {
            get { return Language.Resources.Language.ErrorMessage_AssignStoreCode; }
        }
        public static string ConfigureAutomateImportSetting_AssignDateTime
        {
            get { return Language.Resources.Language.ErrorMessage_AssignDateTime; }
        }
        public static string ConfigureAutomateImportSetting_AssignTotalTransQuan
        {
            get { return Language.Resources.Language.ErrorMessage_AssignTotalTransQuan; }
        }
        public static string ConfigureAutomateImportSetting_AssignTotalTransVal
        {
            get { return Language.Resources.Language.ErrorMessage_AssignTotalTransVal; }
        }
        /// <summary>
        /// MissingField, MissingBranchCodeCSV and MissingBranchCode read three distinct
        /// ErrorMessage_ keys. The CSV suffix is part of the key name, so the two branch-code
        /// messages are separate entries.
        /// </summary>
        public static string ConfigureAutomateImportSetting_MissingField
        {
            get { return Language.Resources.Language.ErrorMessage_MissingField; }
        }
        public static string ConfigureAutomateImportSetting_MissingBranchCodeCSV
        {
            get { return Language.Resources.Language.ErrorMessage_MissingBranchCodeCSV; }
        }
        public static string ConfigureAutomateImportSetting_MissingBranchCode
        {
            get { return Language.Resources.Language.ErrorMessage_MissingBranchCode; }
        }
        /// <summary>
        /// The Invalid properties map one-to-one onto ErrorMessage_ keys with the same suffixes.
        /// The two TotalTrans variants keep their distinct Quan and Val endings.
        /// </summary>
        public static string ConfigureAutomateImportSetting_InvalidDateTimeFormat
        {
            get { return Language.Resources.Language.ErrorMessage_InvalidDateTimeFormat; }
        }
        public static string ConfigureAutomateImportSetting_InvalidDataforTotalTransQuan
        {
            get { return Language.Resources.Language.ErrorMessage_InvalidDataforTotalTransQuan; }
        }
        public static string ConfigureAutomateImportSetting_InvalidDataforTotalTransVal
        {
            get { return Language.Resources.Language.ErrorMessage_InvalidDataforTotalTransVal; }
        }
        public static string ConfigureAutomateImportSetting_InvalidData
        {
            get { return Language.Resources.Language.ErrorMessage_InvalidData; }
        }
        public static string ConfigureAutomateImportSetting_NoDataAndCSVFileFound
        {
            get { return Language.Resources.Language.ErrorMessage_NoDataAndCSVFileFound; }
        }
        /// <summary>
        /// MissingData reads a Message_ key even though its neighbours read ErrorMessage_ keys. A
        /// search in the ErrorMessage_ family will not find it.
        /// </summary>
        public static string ConfigureAutomateImportSetting_MissingData
        {
            get { return Language.Resources.Language.Message_MissingData; }
        }
        public static string ConfigureAutomateImportSetting_DataImportNotSuccessful
        {
            get { return Language.Resources.Language.ErrorMessage_DataImportNotSuccessful; }
        }
        /// <summary>
        /// FailImportData and its numbered variants 1, 2 and 3 each read the key with the same
        /// numeric suffix. They are four independent entries, and nothing here chains or selects
        /// among them.
        /// </summary>
        public static string ConfigureAutomateImportSetting_FailImportData
        {
            get { return Language.Resources.Language.ErrorMessage_FailImportData; }
        }
        public static string ConfigureAutomateImportSetting_FailImportData1
        {
            get { return Language.Resources.Language.ErrorMessage_FailImportData1; }
        }
        public static string ConfigureAutomateImportSetting_FailImportData2
        {
            get { return Language.Resources.Language.ErrorMessage_FailImportData2; }
        }
        public static string ConfigureAutomateImportSetting_FailImportData3
        {
            get { return Language.Resources.Language.ErrorMessage_FailImportData3; }
        }
        /// <summary>
        /// UploadValidCSVFile reads an ErrorMessage_ key, while the two properties after it read
        /// Message_ keys.
        /// </summary>
        public static string ConfigureAutomateImportSetting_UploadValidCSVFile
        {
            get { return Language.Resources.Language.ErrorMessage_UploadValidCSVFile; }
        }
        /// <summary>
        /// DataInsertIntoDatabase reads Message_DataInsertIntoDatabase. The similarly named
        /// DataInsertedIntoDatabase further down reads a different key,
        /// Message_DataInsertedIntoDatabase, so the two must not be swapped by mistake.
        /// </summary>
        public static string ConfigureAutomateImportSetting_DataInsertIntoDatabase
        {
            get { return Language.Resources.Language.Message_DataInsertIntoDatabase; }
        }
        public static string ConfigureAutomateImportSetting_UploadFiletoImportData
        {
            get { return Language.Resources.Language.Message_UploadFiletoImportData; }
        }
        public static string ConfigureAutomateImportSetting_Change
        {
            get { return Language.Resources.Language.Others_Change; }
        }
        /// <summary>
        /// SalesData reads a Metrics_ key, while Branches, Users, Browse and BranchCode read
        /// Others_ keys.
        /// </summary>
        public static string ConfigureAutomateImportSetting_SalesData
        {
            get { return Language.Resources.Language.Metrics_SalesData; }
        }
        public static string ConfigureAutomateImportSetting_Branches
        {
            get { return Language.Resources.Language.Others_Branches; }
        }
        public static string ConfigureAutomateImportSetting_Users
        {
            get { return Language.Resources.Language.Others_Users; }
        }
        public static string ConfigureAutomateImportSetting_Browse
        {
            get { return Language.Resources.Language.Others_Browse; }
        }
        public static string ConfigureAutomateImportSetting_BranchCode
        {
            get { return Language.Resources.Language.Others_BranchCode; }
        }
        /// <summary>
        /// The key read here is Tooltips_ImportDateDescription, not one ending in DateDescription
        /// alone. Any search for this property's resource text must include the Import segment.
        /// </summary>
        public static string ConfigureAutomateImportSetting_DateDescription
        {
            get { return Language.Resources.Language.Tooltips_ImportDateDescription; }
        }
        /// <summary>
        /// TotalTransactionValue and TotalTransactionQty read Metrics_ keys, unlike the TotalTrans
        /// error messages above, which read ErrorMessage_ keys.
        /// </summary>
        public static string ConfigureAutomateImportSetting_TotalTransactionValue
        {
            get { return Language.Resources.Language.Metrics_TotalTransactionValue; }
        }
        public static string ConfigureAutomateImportSetting_TotalTransactionQty
        {
            get { return Language.Resources.Language.Metrics_TotalTransactionQty; }
        }
        /// <summary>
        /// infoPanelDescription keeps the key's lowercase start and reads a Tooltips_ key.
        /// </summary>
        public static string ConfigureAutomateImportSetting_infoPanelDescription
        {
            get { return Language.Resources.Language.Tooltips_infoPanelDescription; }
        }
        public static string ConfigureAutomateImportSetting_Frequency
        {
            get { return Language.Resources.Language.Others_Frequency; }
        }
        public static string ConfigureAutomateImportSetting_Note
        {
            get { return Language.Resources.Language.Others_Note; }
        }
        /// <summary>
        /// Daily and Weekly read Others_ keys. No frequency value or schedule is held here, only
        /// the strings.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Daily
        {
            get { return Language.Resources.Language.Others_Daily; }
        }
        public static string ConfigureAutomateImportSetting_Weekly
        {
            get { return Language.Resources.Language.Others_Weekly; }
        }
        /// <summary>
        /// The weekday properties are declared starting from Saturday rather than in week order.
        /// Their order carries no meaning, so code that needs the days in sequence has to arrange
        /// them itself.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Saturday
        {
            get { return Language.Resources.Language.Day_Saturday; }
        }
        public static string ConfigureAutomateImportSetting_Friday
        {
            get { return Language.Resources.Language.Day_Friday; }
        }
        public static string ConfigureAutomateImportSetting_Thursday
        {
            get { return Language.Resources.Language.Day_Thursday; }
        }
        public static string ConfigureAutomateImportSetting_Wednesday
        {
            get { return Language.Resources.Language.Day_Wednesday; }
        }
        public static string ConfigureAutomateImportSetting_Sunday
        {
            get { return Language.Resources.Language.Day_Sunday; }
        }
        public static string ConfigureAutomateImportSetting_Tuesday
        {
            get { return Language.Resources.Language.Day_Tuesday; }
        }
        public static string ConfigureAutomateImportSetting_Monday
        {
            get { return Language.Resources.Language.Day_Monday; }
        }
        /// <summary>
        /// Email, Username, Password, Server and Port read generic Others_ keys. These are separate
        /// from the FTP-prefixed labels further down, so the two sets can return different text.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Email
        {
            get { return Language.Resources.Language.Others_Email; }
        }
        public static string ConfigureAutomateImportSetting_Username
        {
            get { return Language.Resources.Language.Others_Username; }
        }
        public static string ConfigureAutomateImportSetting_Password
        {
            get { return Language.Resources.Language.Others_Password; }
        }
        public static string ConfigureAutomateImportSetting_Server
        {
            get { return Language.Resources.Language.Others_Server; }
        }
        public static string ConfigureAutomateImportSetting_Port
        {
            get { return Language.Resources.Language.Others_Port; }
        }
        /// <summary>
        /// Date and Time read keys from their own Date_ and Time_ families, Date_Date and
        /// Time_Time, rather than from Others_.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }
        /// <summary>
        /// SettingsDeleted reads a Message_ key and is separate from the plain Deleted property
        /// near the top, which reads an Others_ key.
        /// </summary>
        public static string ConfigureAutomateImportSetting_SettingsDeleted
        {
            get { return Language.Resources.Language.Message_SettingsDeleted; }
        }
        public static string ConfigureAutomateImportSetting_Directory
        {
            get { return Language.Resources.Language.Others_Directory; }
        }
        public static string ConfigureAutomateImportSetting_Test
        {
            get { return Language.Resources.Language.Others_Test; }
        }
        public static string ConfigureAutomateImportSetting_Save
        {
            get { return Language.Resources.Language.Others_Save; }
        }
        /// <summary>
        /// Import reads ReportName_Import. It is the only short label here taken from the
        /// ReportName_ family besides the page title property below.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Import
        {
            get { return Language.Resources.Language.ReportName_Import; }
        }
        public static string ConfigureAutomateImportSetting_History
        {
            get { return Language.Resources.Language.Others_History; }
        }
        public static string ConfigureAutomateImportSetting_Time
        {
            get { return Language.Resources.Language.Time_Time; }
        }
        public static string ConfigureAutomateImportSetting_Status
        {
            get { return Language.Resources.Language.Others_Status; }
        }
        public static string ConfigureAutomateImportSetting_Log
        {
            get { return Language.Resources.Language.Others_Log; }
        }
        public static string ConfigureAutomateImportSetting_Download
        {
            get { return Language.Resources.Language.Others_Download; }
        }
        /// <summary>
        /// The property name ends in the plural Settings, but the key it reads,
        /// ReportName_ConfigureAutomateImportSetting, is singular.
        /// </summary>
        public static string ConfigureAutomateImportSetting_ConfigureAutomateImportSettings
        {
            get { return Language.Resources.Language.ReportName_ConfigureAutomateImportSetting; }
        }
        public static string ConfigureAutomateImportSetting_MissingFile
        {
            get { return Language.Resources.Language.Message_MissingFile; }
        }
        public static string ConfigureAutomateImportSetting_DataImportSuccessful
        {
            get { return Language.Resources.Language.Message_DataImportSuccessful; }
        }
        public static string ConfigureAutomateImportSetting_InvalidFile
        {
            get { return Language.Resources.Language.ErrorMessage_InvalidFile; }
        }
        /// <summary>
        /// OK and Delete read Message_ keys, while Settings, Remind and Cancel read Others_ keys.
        /// The key family is not uniform even among button-like labels.
        /// </summary>
        public static string ConfigureAutomateImportSetting_OK
        {
            get { return Language.Resources.Language.Message_OK; }
        }
        public static string ConfigureAutomateImportSetting_Settings
        {
            get { return Language.Resources.Language.Others_Settings; }
        }
        public static string ConfigureAutomateImportSetting_Remind
        {
            get { return Language.Resources.Language.Others_Remind; }
        }
        public static string ConfigureAutomateImportSetting_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }
        public static string ConfigureAutomateImportSetting_Delete
        {
            get { return Language.Resources.Language.Message_Delete; }
        }
        /// <summary>
        /// FTPSettingTestSuccess reads a Message_ key. The next property, TimeSelectInvalid, is an
        /// ErrorMessage_ entry.
        /// </summary>
        public static string ConfigureAutomateImportSetting_FTPSettingTestSuccess
        {
            get { return Language.Resources.Language.Message_FTPSettingTestSuccess; }
        }
        public static string ConfigureAutomateImportSetting_TimeSelectInvalid
        {
            get { return Language.Resources.Language.ErrorMessage_TimeSelectInvalid; }
        }
        /// <summary>
        /// The property only returns the Message_SelectTimeAfter6AM text. Nothing in this class
        /// checks or enforces a time.
        /// </summary>
        public static string ConfigureAutomateImportSetting_SelectTimeAfter6AM
        {
            get { return Language.Resources.Language.Message_SelectTimeAfter6AM; }
        }
        /// <summary>
        /// The three FTP message properties read Message_ keys and are separate from the
        /// ErrorMessage_ connection-error entry near the top.
        /// </summary>
        public static string ConfigureAutomateImportSetting_FTPConnectionFailed
        {
            get { return Language.Resources.Language.Message_FTPConnectionFailed; }
        }
        public static string ConfigureAutomateImportSetting_PleaseCheckFTPSettingDetailsAgain
        {
            get { return Language.Resources.Language.Message_PleaseCheckFTPSettingDetailsAgain; }
        }
        public static string ConfigureAutomateImportSetting_FTPConnectionDetails
        {
            get { return Language.Resources.Language.Message_FTPConnectionDetails; }
        }
        /// <summary>
        /// The FTP-prefixed field labels read Others_FTP keys. They are distinct from the plain
        /// Server, Port, Username and Password properties above.
        /// </summary>
        public static string ConfigureAutomateImportSetting_FTPServer
        {
            get { return Language.Resources.Language.Others_FTPServer; }
        }
        public static string ConfigureAutomateImportSetting_FTPPort
        {
            get { return Language.Resources.Language.Others_FTPPort; }
        }
        public static string ConfigureAutomateImportSetting_FTPUsername
        {
            get { return Language.Resources.Language.Others_FTPUsername; }
        }
        public static string ConfigureAutomateImportSetting_FTPPassword
        {
            get { return Language.Resources.Language.Others_FTPPassword; }
        }
        public static string ConfigureAutomateImportSetting_Create
        {
            get { return Language.Resources.Language.Others_Create; }
        }
        /// <summary>
        /// SalesFileFormat reads a Title_ key. The two format-name properties after it read Others_
        /// keys, and nothing here ties them to a file parser.
        /// </summary>
        public static string ConfigureAutomateImportSetting_SalesFileFormat
        {
            get { return Language.Resources.Language.Title_SalesFileFormat; }
        }
        public static string ConfigureAutomateImportSetting_FensaTixFormat
        {
            get { return Language.Resources.Language.Others_FensaTixFormat; }
        }
        public static string ConfigureAutomateImportSetting_OraclePOSFormat
        {
            get { return Language.Resources.Language.Others_OraclePOSFormat; }
        }
        /// <summary>
        /// ImportFrequency reads a Title_ key, while ImportTime and ImportTimeEvery read Others_
        /// keys.
        /// </summary>
        public static string ConfigureAutomateImportSetting_ImportFrequency
        {
            get { return Language.Resources.Language.Title_ImportFrequency; }
        }
        public static string ConfigureAutomateImportSetting_ImportTime
        {
            get { return Language.Resources.Language.Others_ImportTime; }
        }
        public static string ConfigureAutomateImportSetting_ImportTimeEvery
        {
            get { return Language.Resources.Language.Others_ImportTimeEvery; }
        }
        public static string ConfigureAutomateImportSetting_NotificationWIllBeSentInCaseImportFail
        {
            get { return Language.Resources.Language.Tooltips_NotificationWIllBeSentInCaseImportFail; }
        }
        /// <summary>
        /// Donothavenaccount and CreateOne read Message_ keys with the same run-together spellings
        /// as the property names.
        /// </summary>
        public static string ConfigureAutomateImportSetting_Donothavenaccount
        {
            get { return Language.Resources.Language.Message_Donothavenaccount; }
        }
        public static string ConfigureAutomateImportSetting_CreateOne
        {
            get { return Language.Resources.Language.Message_CreateOne; }
        }
        public static string ConfigureAutomateImportSetting_AdvancedSettings
        {
            get { return Language.Resources.Language.Others_AdvancedSettings; }
        }
        /// <summary>
        /// EncryptionMode and the None, Implicit and Explicit labels only return text. No
        /// encryption or connection setting is mapped or stored here.
        /// </summary>
        public static string ConfigureAutomateImportSetting_EncryptionMode
        {
            get { return Language.Resources.Language.Others_EncryptionMode; }
        }
        public static string ConfigureAutomateImportSetting_None
        {
            get { return Language.Resources.Language.Others_None; }
        }
        public static string ConfigureAutomateImportSetting_Implicit
        {
            get { return Language.Resources.Language.Others_Implicit; }
        }
        public static string ConfigureAutomateImportSetting_Explicit
        {
            get { return Language.Resources.Language.Others_Explicit; }
        }
        /// <summary>
        /// ConnectionType reads a Title_ key, and the following history and log labels read Others_
        /// keys.
        /// </summary>
        public static string ConfigureAutomateImportSetting_ConnectionType
        {
            get { return Language.Resources.Language.Title_ConnectionType; }
        }
        public static string ConfigureAutomateImportSetting_ImportHistoryLog
        {
            get { return Language.Resources.Language.Others_ImportHistoryLog; }
        }
        public static string ConfigureAutomateImportSetting_DownloadLog
        {
            get { return Language.Resources.Language.Others_DownloadLog; }
        }
        /// <summary>
        /// DeleteSettings reads a Title_ key and differs from the Delete property above, which
        /// reads a Message_ key.
        /// </summary>
        public static string ConfigureAutomateImportSetting_DeleteSettings
        {
            get { return Language.Resources.Language.Title_DeleteSettings; }
        }
        public static string ConfigureAutomateImportSetting_Success
        {
            get { return Language.Resources.Language.Others_Success; }
        }
        public static string ConfigureAutomateImportSetting_DataInsertedIntoDatabase
        {
            get { return Language.Resources.Language.Message_DataInsertedIntoDatabase; }
        }
        /// <summary>
        /// The CannotBeEmpty series reads one Message_ key per field. Each is plain text, and no
        /// emptiness check happens in this class.
        /// </summary>
        public static string ConfigureAutomateImportSetting_ValueDateTimeCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_ValueDateTimeCannotBeEmpty; }
        }
        public static string ConfigureAutomateImportSetting_InCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_InCannotBeEmpty; }
        }
        public static string ConfigureAutomateImportSetting_OutCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_OutCannotBeEmpty; }
        }
        public static string ConfigureAutomateImportSetting_OutsideTrafficCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_OutsideTrafficCannotBeEmpty; }
        }
        public static string ConfigureAutomateImportSetting_CameraIDCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_CameraIDCannotBeEmpty; }
        }
        /// <summary>
        /// This is the one CannotBeEmpty property whose key has an extra suffix: it reads
        /// Message_BranchCodeCannotBeEmpty_branch, not Message_BranchCodeCannotBeEmpty.
        /// </summary>
        public static string ConfigureAutomateImportSetting_BranchCodeCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_BranchCodeCannotBeEmpty_branch; }
        }
        /// <summary>
        /// The remaining CannotBeEmpty properties map directly onto keys with matching suffixes.
        /// </summary>
        public static string ConfigureAutomateImportSetting_TurnInrateCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_TurnInrateCannotBeEmpty; }
        }
        public static string ConfigureAutomateImportSetting_DwellTimeCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_DwellTimeCannotBeEmpty; }
        }
        public static string ConfigureAutomateImportSetting_NewCustomerCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_NewCustomerCannotBeEmpty; }
        }
        public static string ConfigureAutomateImportSetting_ReturningCustomerCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_ReturningCustomerCannotBeEmpty; }
        }
    }
}
