/*
 * Exposes localized user-interface text for the import screens as read-only static properties,
 * each forwarding to one member of Language.Resources.Language under a name prefixed with Import_.
 * No state is kept: every property is an expression-bodied getter, so each read evaluates the
 * resource member again and returns whatever it yields at that moment. The texts fall into loose
 * groups for date and field mapping, validation errors, FTP settings, import results and
 * upload-widget messages, but nothing ties them together or orders them, so callers may read any
 * of them in any order.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited and holds no fields; its whole
    /// surface is the getters below. Each getter names its resource member directly, so renaming or
    /// removing a member in Language.Resources.Language fails the build here rather than at run
    /// time, and renaming an Import_ property breaks every caller that reads it by name.
    /// </summary>
    public static class Import
    {
        /// <summary>
        /// The property and the resource key usually share a suffix, as here with
        /// DateFormatRequired, but the key's prefix (Message_, ErrorMessage_, Tooltips_, Metrics_,
        /// Others_, Date_, Time_, ReportName_, Title_, Error_) is dropped from the property name,
        /// so the property alone does not show which resource group a text comes from. No null or
        /// empty check is made; the value is returned unchanged.
        /// </summary>
        public static string Import_DateFormatRequired => Language.Resources.Language.Message_DateFormatRequired;
        public static string Import_Date => Language.Resources.Language.Date_Date;
        public static string Import_forreferences => Language.Resources.Language.Message_forreferences;
        public static string Import_Action => Language.Resources.Language.Others_Action;
        public static string Import_TotalTransactionQty => Language.Resources.Language.Metrics_TotalTransactionQty;
        public static string Import_TotalTransactionValue => Language.Resources.Language.Metrics_TotalTransactionValue;
        public static string Import_Note => Language.Resources.Language.Others_Note;
        /// <summary>
        /// ErrorMessage_ keys like this one are mixed in with Message_ and Others_ keys rather than
        /// grouped, so the order of the getters carries no meaning and a new text can be added
        /// anywhere in the list.
        /// </summary>
        public static string Import_AssignTotalTransQuan => Language.Resources.Language.ErrorMessage_AssignTotalTransQuan;
        public static string Import_AutomateUpload => Language.Resources.Language.Message_AutomateUpload;
        public static string Import_NoFileChosen => Language.Resources.Language.Message_NoFileChosen;
        /// <summary>
        /// Tooltips_ keys return the same kind of string as the rest; the property does not mark a
        /// text as meant for a tooltip, so that use is decided by the caller.
        /// </summary>
        public static string Import_DateDescription => Language.Resources.Language.Tooltips_DateDescription;
        public static string Import_ManufacturerName => Language.Resources.Language.Tooltips_ManufacturerName;
        public static string Import_TimeDescription => Language.Resources.Language.Tooltips_TimeDescription;
        public static string Import_SalesData => Language.Resources.Language.Metrics_SalesData;
        public static string Import_FailImportData => Language.Resources.Language.ErrorMessage_FailImportData;
        public static string Import_SelectDateFormat => Language.Resources.Language.Message_SelectDateFormat;
        public static string Import_RequiredFields => Language.Resources.Language.Message_RequiredFields;
        public static string Import_UpdateSuccess => Language.Resources.Language.Message_UpdateSuccess;
        public static string Import_Change => Language.Resources.Language.Others_Change;
        public static string Import_DataInsertIntoDatabase => Language.Resources.Language.Message_DataInsertIntoDatabase;
        public static string Import_ManualUpload => Language.Resources.Language.Message_ManualUpload;
        public static string Import_Browse => Language.Resources.Language.Others_Browse;
        public static string Import_Companyisnotinsidethedatabase => Language.Resources.Language.ErrorMessage_Companyisnotinsidethedatabase;
        public static string Import_BranchCode => Language.Resources.Language.Others_BranchCode;
        public static string Import_DataImportedSuccessfully => Language.Resources.Language.Message_DataImportedSuccessfully;
        public static string Import_DateTime => Language.Resources.Language.Date_DateTime;
        /// <summary>
        /// This property and Import_FTPConnectionFailed further down read different keys, one
        /// ErrorMessage_ and one Message_, so rewording the text for a failed FTP connection means
        /// checking both.
        /// </summary>
        public static string Import_ConnectionerrormakesureyourFTPsettingiscorrect => Language.Resources.Language.ErrorMessage_ConnectionerrormakesureyourFTPsettingiscorrect;
        public static string Import_FTPSettingTestSuccess => Language.Resources.Language.Message_FTPSettingTestSuccess;
        public static string Import_FootfallHourly => Language.Resources.Language.Metrics_FootfallHourly;
        public static string Import_InvalidData => Language.Resources.Language.ErrorMessage_InvalidData;
        public static string Import_Importdataaccordingly => Language.Resources.Language.Tooltips_Importdataaccordingly;
        public static string Import_Dailypercentofspendingvisitors => Language.Resources.Language.Message_Dailypercentofspendingvisitors;
        /// <summary>
        /// Import_FALSE reads Others_False; the value is a resource string, not a bool, so
        /// comparing it with a boolean's text depends on what the resource holds in the current
        /// language.
        /// </summary>
        public static string Import_FALSE => Language.Resources.Language.Others_False;
        public static string Import_ConfirmationMsg => Language.Resources.Language.Message_ConfirmationMsg;
        public static string Import_Disconnect => Language.Resources.Language.Others_Disconnect;
        public static string Import_Error => Language.Resources.Language.Others_Error;
        public static string Import_Status => Language.Resources.Language.Others_Status;
        public static string Import_ConfigureYourReportToSpecificUserGroup => Language.Resources.Language.Tooltips_ConfigureYourReportToSpecificUserGroup;
        public static string Import_NoChanges => Language.Resources.Language.Message_NoChanges;
        public static string Import_Aggregation => Language.Resources.Language.Others_Aggregation;
        /// <summary>
        /// Import_Import reads a ReportName_ key, as does Import_SalesConversionT below, while
        /// Import_SalesConversion reads a Metrics_ key; the two sales-conversion properties can
        /// therefore return different texts although their names differ only by the trailing T.
        /// </summary>
        public static string Import_Import => Language.Resources.Language.ReportName_Import;
        public static string Import_Branch => Language.Resources.Language.Others_Branch;
        public static string Import_SalesConversion => Language.Resources.Language.Metrics_SalesConversion;
        public static string Import_AvalFldinCSVFile => Language.Resources.Language.Message_AvalFldinCSVFile;
        public static string Import_InvalidDataforTotalTransQuan => Language.Resources.Language.ErrorMessage_InvalidDataforTotalTransQuan;
        public static string Import_Datainserteddescription => Language.Resources.Language.Tooltips_Datainserteddescription;
        public static string Import_InvalidDateTimeFormat => Language.Resources.Language.ErrorMessage_InvalidDateTimeFormat;
        /// <summary>
        /// Here the suffix does not match: Import_NoDataYet reads Error_NotConfigured, the only key
        /// in this class with the Error_ prefix, so the text shown for this property is whatever
        /// Error_NotConfigured holds.
        /// </summary>
        public static string Import_NoDataYet => Language.Resources.Language.Error_NotConfigured;
        public static string Import_SalesConversionT => Language.Resources.Language.ReportName_SalesConversionT;
        public static string Import_AssignTotalTransVal => Language.Resources.Language.ErrorMessage_AssignTotalTransVal;
        public static string Import_Configure => Language.Resources.Language.Others_Configure;
        public static string Import_Nofileisuploadedyet => Language.Resources.Language.ErrorMessage_Nofileisuploadedyet;
        public static string Import_AssignStoreCode => Language.Resources.Language.ErrorMessage_AssignStoreCode;
        public static string Import_Branches => Language.Resources.Language.Others_Branches;
        public static string Import_StaffPlanning => Language.Resources.Language.Others_StaffPlanning;
        public static string Import_Manufacturer => Language.Resources.Language.Others_Manufacturer;
        public static string Import_Remind => Language.Resources.Language.Others_Remind;
        public static string Import_ImportDataType => Language.Resources.Language.Message_ImportDataType;
        public static string Import_ImportDataTypeDescription => Language.Resources.Language.Message_ImportDataTypeDescription;
        public static string Import_InvalidFile => Language.Resources.Language.ErrorMessage_InvalidFile;
        /// <summary>
        /// Import_NoDataAndCSVFileFound, Import_MissingData, Import_MissingField and
        /// Import_MissingFile read separate keys, the last from Message_ rather than ErrorMessage_,
        /// so each missing-input case has its own text.
        /// </summary>
        public static string Import_NoDataAndCSVFileFound => Language.Resources.Language.ErrorMessage_NoDataAndCSVFileFound;
        public static string Import_infoPanelDescription => Language.Resources.Language.Message_infoPanelDescription;
        public static string Import_noRequireddivDescription => Language.Resources.Language.Tooltips_noRequireddivDescription;
        public static string Import_MissingData => Language.Resources.Language.ErrorMessage_MissingData;
        public static string Import_OtherDeviceData => Language.Resources.Language.Message_OtherDeviceData;
        public static string Import_DataConfiguration => Language.Resources.Language.Message_DataConfiguration;
        public static string Import_LastImport => Language.Resources.Language.Message_LastImport;
        public static string Import_Edit => Language.Resources.Language.Others_Edit;
        public static string Import_YoumaydownloadthesampleCSVfile => Language.Resources.Language.Message_YoumaydownloadthesampleCSVfile;
        public static string Import_DataImportSuccessful => Language.Resources.Language.Message_DataImportSuccessful;
        public static string Import_UploadValidCSVFile => Language.Resources.Language.ErrorMessage_UploadValidCSVFile;
        public static string Import_AssignDateTime => Language.Resources.Language.ErrorMessage_AssignDateTime;
        public static string Import_MissingBranchCode => Language.Resources.Language.ErrorMessage_MissingBranchCode;
        public static string Import_FileUpload => Language.Resources.Language.Message_FileUpload;
        public static string Import_Pleasefillinallthefields => Language.Resources.Language.ErrorMessage_Pleasefillinallthefields;
        public static string Import_AutomateImportviaFTP => Language.Resources.Language.Message_AutomateImportviaFTP;
        public static string Import_Users => Language.Resources.Language.Others_Users;
        public static string Import_ImportSetting => Language.Resources.Language.Message_ImportSetting;
        public static string Import_MissingField => Language.Resources.Language.ErrorMessage_MissingField;
        /// <summary>
        /// Import_Time reads Time_Time, Import_Date reads Date_Date and Import_DateTime reads
        /// Date_DateTime; these are three separate keys, so a translation changed for one is not
        /// reflected in the others.
        /// </summary>
        public static string Import_Time => Language.Resources.Language.Time_Time;
        public static string Import_DragandDropAssignFields => Language.Resources.Language.Message_DragandDropAssignFields;
        public static string Import_Frequency => Language.Resources.Language.Others_Frequency;
        public static string Import_FootfallDaily => Language.Resources.Language.Metrics_FootfallDaily;
        public static string Import_MissingFile => Language.Resources.Language.Message_MissingFile;
        public static string Import_UploadFiletoImportData => Language.Resources.Language.Message_UploadFiletoImportData;
        public static string Import_DataImportNotSuccessful => Language.Resources.Language.ErrorMessage_DataImportNotSuccessful;
        public static string Import_InvalidDataforTotalTransVal => Language.Resources.Language.ErrorMessage_InvalidDataforTotalTransVal;
        public static string Import_MissingBranchCodeCSV => Language.Resources.Language.ErrorMessage_MissingBranchCodeCSV;
        public static string Import_ChooseFile => Language.Resources.Language.Others_ChooseFile;
        public static string Import_UploadFile => Language.Resources.Language.Message_UploadFile;
        public static string Import_FileFormatDependsOnYourDeviceManufacturer => Language.Resources.Language.Message_FileFormatDependsOnYourDeviceManufacturer;
        /// <summary>
        /// Import_YouMayDownloadThe, Import_SiteDetailsCSVTemplate and
        /// Import_AndFIllInWIthYourOwnSiteDetails read three keys whose names read as parts of one
        /// sentence; this class does no joining, so spacing and word order across them are left to
        /// whatever combines them.
        /// </summary>
        public static string Import_YouMayDownloadThe => Language.Resources.Language.Message_YouMayDownloadThe;
        public static string Import_SiteDetailsCSVTemplate => Language.Resources.Language.Message_SiteDetailsCSVTemplate;
        public static string Import_AndFIllInWIthYourOwnSiteDetails => Language.Resources.Language.Message_AndFIllInWIthYourOwnSiteDetails;
        /// <summary>
        /// Import_FTPConnectionDetails through Import_FTPDirectory form a run of label texts for
        /// the FTP settings; they are getters over resource members and hold no connection values
        /// themselves.
        /// </summary>
        public static string Import_FTPConnectionDetails => Language.Resources.Language.Message_FTPConnectionDetails;
        /// <summary>
        /// Import_SalesFileFormat reads the only Title_ key in this class; the two format names
        /// that follow read Others_ keys.
        /// </summary>
        public static string Import_SalesFileFormat => Language.Resources.Language.Title_SalesFileFormat;
        public static string Import_FensaTixFormat => Language.Resources.Language.Others_FensaTixFormat;
        public static string Import_OraclePOSFormat => Language.Resources.Language.Others_OraclePOSFormat;
        public static string Import_ThereIsNoFTPConnectionCreated => Language.Resources.Language.Message_ThereIsNoFTPConnectionCreated;
        public static string Import_FTPServer => Language.Resources.Language.Others_FTPServer;
        public static string Import_FTPPort => Language.Resources.Language.Others_FTPPort;
        public static string Import_FTPUsername => Language.Resources.Language.Others_FTPUsername;
        public static string Import_FTPPassword => Language.Resources.Language.Others_FTPPassword;
        public static string Import_FTPDirectory => Language.Resources.Language.Others_FTPDirectory;
        public static string Import_Success => Language.Resources.Language.Others_Success;
        public static string Import_DataAreInsertedIntoDatabaseSuccessfully => Language.Resources.Language.Message_DataAreInsertedIntoDatabaseSuccessfully;
        public static string Import_PleaseWait => Language.Resources.Language.Message_PleaseWait;
        /// <summary>
        /// Import_PleaseWait, Import_ValidatingDocumentContent and the next message are separate
        /// keys whose names follow a validate-then-insert flow; nothing here sequences them, so any
        /// progress order comes from the caller.
        /// </summary>
        public static string Import_ValidatingDocumentContent => Language.Resources.Language.Message_ValidatingDocumentContent;
        public static string Import_DataWillBeInsertedIntoTheDatabaseIfEverythingIsValid => Language.Resources.Language.Message_DataWillBeInsertedIntoTheDatabaseIfEverythingIsValid;
        public static string Import_DocumentInvalid => Language.Resources.Language.Message_DocumentInvalid;
        public static string Import_PleaseFixTheErrorAndTryUploadingAgain => Language.Resources.Language.Message_PleaseFixTheErrorAndTryUploadingAgain;
        public static string Import_Close => Language.Resources.Language.Others_Close;
        public static string Import_FormDataIsNotSupported => Language.Resources.Language.Message_FormDataIsNotSupported;
        /// <summary>
        /// Import_OK reads a Message_ key while Import_Close above reads an Others_ key; the two
        /// are unrelated strings.
        /// </summary>
        public static string Import_OK => Language.Resources.Language.Message_OK;
        /// <summary>
        /// Import_HoweverThereAre and Import_RowOfDataIsUnableToBeProcessed have names that read as
        /// two parts of one message; no count is formatted and nothing is joined here, so inserting
        /// any number and spacing is the caller's job.
        /// </summary>
        public static string Import_HoweverThereAre => Language.Resources.Language.Message_HoweverThereAre;
        public static string Import_RowOfDataIsUnableToBeProcessed => Language.Resources.Language.Message_RowOfDataIsUnableToBeProcessed;
        public static string Import_PleaseDownloadTheTextFileBelowToViewTheDetails => Language.Resources.Language.Message_PleaseDownloadTheTextFileBelowToViewTheDetails;
        public static string Import_ErrorLogFile => Language.Resources.Language.Others_ErrorLogFile;
        public static string Import_FailedToImportDataFromCSVFileIntoDatabase => Language.Resources.Language.Message_FailedToImportDataFromCSVFileIntoDatabase;
        public static string Import_FTPConnectionFailed => Language.Resources.Language.Message_FTPConnectionFailed;
        public static string Import_PleaseCheckAgain => Language.Resources.Language.Message_PleaseCheckAgain;
        public static string Import_FailedToRequire => Language.Resources.Language.Message_FailedToRequire;
        /// <summary>
        /// From here to the end most keys cover a drag-and-drop file upload widget: drop prompts,
        /// size and type limits, server responses, cancel and remove actions, and setup errors.
        /// They go through the same resource class as every other property, so their text varies
        /// with it in the same way.
        /// </summary>
        public static string Import_DropFilesHereToUpload => Language.Resources.Language.Message_DropFilesHereToUpload;
        public static string Import_YourBrowserDoesNotSupportDragNDropFileUploads => Language.Resources.Language.Message_YourBrowserDoesNotSupportDragNDropFileUploads;
        public static string Import_PleaseUseTheFallbackFromBelowToUploadYourFilesLikeInTheOldenDays => Language.Resources.Language.Message_PleaseUseTheFallbackFromBelowToUploadYourFilesLikeInTheOldenDays;
        public static string Import_FileIsTooBig => Language.Resources.Language.Message_FileIsTooBig;
        /// <summary>
        /// Import_FileIsTooBig and Import_MaxFileSize are separate keys and no size value is
        /// supplied here; any actual limit and how it is merged into the text live outside this
        /// class.
        /// </summary>
        public static string Import_MaxFileSize => Language.Resources.Language.Message_MaxFileSize;
        public static string Import_YouCantUploadFilesOfThisType => Language.Resources.Language.Message_YouCantUploadFilesOfThisType;
        public static string Import_ServerRespondedWith => Language.Resources.Language.Message_ServerRespondedWith;
        public static string Import_Code => Language.Resources.Language.Message_Code;
        public static string Import_CancelUpload => Language.Resources.Language.Message_CancelUpload;
        public static string Import_AreYouSureYouWantToCancelThisUpload => Language.Resources.Language.Message_AreYouSureYouWantToCancelThisUpload;
        public static string Import_RemoveFile => Language.Resources.Language.Message_RemoveFile;
        public static string Import_YouCanNotUploadAnyMoreFiles => Language.Resources.Language.Message_YouCanNotUploadAnyMoreFiles;
        public static string Import_UploadCanceled => Language.Resources.Language.Message_UploadCanceled;
        /// <summary>
        /// Import_InvalidDropzoneElement through
        /// Import_PleaseProvideACSSSelectorAPlainHTMLElementOrAListOfThose are error texts named
        /// after widget setup problems rather than user input; reading them has no effect on any
        /// widget.
        /// </summary>
        public static string Import_InvalidDropzoneElement => Language.Resources.Language.Message_InvalidDropzoneElement;
        public static string Import_DropzoneAlreadyAttached => Language.Resources.Language.Message_DropzoneAlreadyAttached;
        public static string Import_NoURLProvided => Language.Resources.Language.Message_NoURLProvided;
        public static string Import_YouCantProvideBothAcceptedFilesAndAcceptedMimeTypes => Language.Resources.Language.Message_YouCantProvideBothAcceptedFilesAndAcceptedMimeTypes;
        public static string Import_AcceptedMimeTypesIsDeprecated => Language.Resources.Language.Message_AcceptedMimeTypesIsDeprecated;
        public static string Import_Upload => Language.Resources.Language.Others_Upload;
        public static string Import_ThisFileCantBeQueuedBecauseItHasAlreadyBeenProcessedOrWasRejected => Language.Resources.Language.Message_ThisFileCantBeQueuedBecauseItHasAlreadyBeenProcessedOrWasRejected;
        public static string Import_InvalidJSONResponseFromServer => Language.Resources.Language.Message_InvalidJSONResponseFromServer;
        public static string Import_NoDropzoneFoundForGivenElement => Language.Resources.Language.Message_NoDropzoneFoundForGivenElement;
        public static string Import_ThisIsProbablyBecauseYoureTryingToAccessItBeforeDropzoneHasTheTimeToInitialize => Language.Resources.Language.Message_ThisIsProbablyBecauseYoureTryingToAccessItBeforeDropzoneHasTheTimeToInitialize;
        public static string Import_UseITheInitOptionToSetupAnyAdditionalObserversOnYourDropzone => Language.Resources.Language.Message_UseITheInitOptionToSetupAnyAdditionalObserversOnYourDropzone;
        /// <summary>
        /// Import_Invalid and Import_OptionProvided read two short keys whose names read as a
        /// sentence split around some value; as elsewhere, anything placed between them is added by
        /// the caller.
        /// </summary>
        public static string Import_Invalid => Language.Resources.Language.Message_Invalid;
        public static string Import_OptionProvided => Language.Resources.Language.Message_OptionProvided;
        public static string Import_PleaseProvideACSSSelectorOrAPlainHTMLElement => Language.Resources.Language.Message_PleaseProvideACSSSelectorOrAPlainHTMLElement;
        public static string Import_PleaseProvideACSSSelectorAPlainHTMLElementOrAListOfThose => Language.Resources.Language.Message_PleaseProvideACSSSelectorAPlainHTMLElementOrAListOfThose;
        /// <summary>
        /// The property name is shorter than the resource key it reads; the text is the full
        /// Message_PleaseContactFensaTixSupportWithCurrentScreenshot resource.
        /// </summary>
        public static string Import_ContactFensaTix => Language.Resources.Language.Message_PleaseContactFensaTixSupportWithCurrentScreenshot;
    }
}
