/*
 * Supplies every piece of text the control panel settings page shows, as read-only static string
 * properties that each forward to one property of Language.Resources.Language. Nothing is stored
 * or cached here, so each read goes back to the resource class and returns whatever it yields at
 * that moment. The class has no state of its own and needs no particular call order. Property
 * names usually repeat the resource key without its category prefix (Others_, Message_, Tooltips_,
 * Day_, Metrics_ and so on), but not always, so take the key from the getter rather than guessing
 * it from the property name.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Declared static, so it can't be instantiated; callers read members through the type name, as
    /// in ControlPanelSettingPage.ControlPanelSettingPage_Save. Every member repeats the class name
    /// as a prefix, which keeps it distinct from the same text exposed by MallMonthlyReportViewer
    /// and other helper classes.
    /// </summary>
    public static class ControlPanelSettingPage
    {
        /// <summary>
        /// Each getter is a one-line pass-through. To add a label, copy this shape and point it at
        /// an existing property of Language.Resources.Language; naming a member that doesn't exist
        /// there stops the build instead of failing at run time.
        /// </summary>
        public static string ControlPanelSettingPage_Company { get { return Language.Resources.Language.Others_Company; } }

        public static string ControlPanelSettingPage_Firmware { get { return Language.Resources.Language.Others_Firmware; } }

        public static string ControlPanelSettingPage_Friday { get { return Language.Resources.Language.Day_Friday; } }

        /// <summary>
        /// The separator labels (semicolon here, pipe and comma below) come from resources like any
        /// other text, so the words shown for them are whatever the resource table holds, not
        /// characters fixed in this class.
        /// </summary>
        public static string ControlPanelSettingPage_semicolon { get { return Language.Resources.Language.Others_semicolon; } }

        public static string ControlPanelSettingPage_Note { get { return Language.Resources.Language.Others_Note; } }

        public static string ControlPanelSettingPage_DemoAccount { get { return Language.Resources.Language.Message_DemoAccount; } }

        public static string ControlPanelSettingPage_pipe { get { return Language.Resources.Language.Others_pipe; } }

        /// <summary>
        /// The property is spelled TRUE in upper case while its key is Others_True; the two
        /// spellings are independent, so a search for one will not find the other.
        /// </summary>
        public static string ControlPanelSettingPage_TRUE { get { return Language.Resources.Language.Others_True; } }

        public static string ControlPanelSettingPage_False { get { return Language.Resources.Language.Others_False; } }

        public static string ControlPanelSettingPage_Configurations { get { return Language.Resources.Language.ReportName_Configurations; } }

        /// <summary>
        /// Validation messages come from the ErrorMessage_ category, while most field labels come
        /// from Others_; this one pairs with PasswordIsEmpty further down.
        /// </summary>
        public static string ControlPanelSettingPage_UsernameIsEmpty { get { return Language.Resources.Language.ErrorMessage_UsernameIsEmpty; } }

        public static string ControlPanelSettingPage_Delete { get { return Language.Resources.Language.Message_Delete; } }

        public static string ControlPanelSettingPage_EmailServer { get { return Language.Resources.Language.Message_EmailServer; } }

        public static string ControlPanelSettingPage_CompanyName { get { return Language.Resources.Language.Others_CompanyName; } }

        public static string ControlPanelSettingPage_CompanySetting { get { return Language.Resources.Language.Message_CompanySetting; } }

        public static string ControlPanelSettingPage_CameraName { get { return Language.Resources.Language.Others_CameraName; } }

        public static string ControlPanelSettingPage_Create { get { return Language.Resources.Language.Others_Create; } }

        public static string ControlPanelSettingPage_Apply { get { return Language.Resources.Language.Others_Apply; } }

        public static string ControlPanelSettingPage_Settings { get { return Language.Resources.Language.Others_Settings; } }

        public static string ControlPanelSettingPage_Cancel { get { return Language.Resources.Language.Others_Cancel; } }

        /// <summary>
        /// This 16-digit label reads a key of the same spelling, but the 8-digit label further down
        /// is named ChipsetCode8Digit and reads Others_ChipsetCode8Digits, so the two variants do
        /// not follow one naming rule.
        /// </summary>
        public static string ControlPanelSettingPage_ChipsetCode16Digits { get { return Language.Resources.Language.Others_ChipsetCode16Digits; } }

        public static string ControlPanelSettingPage_AccountType { get { return Language.Resources.Language.Others_AccountType; } }

        /// <summary>
        /// These four support contract and extended warranty properties read keys with no category
        /// prefix at all, unlike most keys in this class.
        /// </summary>
        public static string ControlPanelSettingPage_SupportContractSubscription { get { return Language.Resources.Language.SupportContractSubscription; } }

        public static string ControlPanelSettingPage_SupportContractSubscriptionInformation { get { return Language.Resources.Language.SupportContractSubscriptionInformation; } }

        public static string ControlPanelSettingPage_ExtendedWarrantyPlan { get { return Language.Resources.Language.ExtendedWarrantyPlan; } }

        public static string ControlPanelSettingPage_ExtendedWarrantyPlanInformation { get { return Language.Resources.Language.ExtendedWarrantyPlanInformation; } }

        public static string ControlPanelSettingPage_DirectExportDataFromCounter { get { return Language.Resources.Language.Message_DirectExportDataFromCounter; } }

        public static string ControlPanelSettingPage_FTPSetting { get { return Language.Resources.Language.Message_FTPSetting; } }

        public static string ControlPanelSettingPage_Browse { get { return Language.Resources.Language.Others_Browse; } }

        /// <summary>
        /// DateFormatTT reads the Message_ category, while DateFormat and TimeFormat below read
        /// Others_ and Time_, so each of the three texts can be edited without touching the others.
        /// </summary>
        public static string ControlPanelSettingPage_DateFormatTT { get { return Language.Resources.Language.Message_DateFormatTT; } }

        public static string ControlPanelSettingPage_BranchCode { get { return Language.Resources.Language.Others_BranchCode; } }

        public static string ControlPanelSettingPage_Authentication { get { return Language.Resources.Language.Others_Authentication; } }

        public static string ControlPanelSettingPage_DataFormat { get { return Language.Resources.Language.Message_DataFormat; } }

        public static string ControlPanelSettingPage_DateFormat { get { return Language.Resources.Language.Others_DateFormat; } }

        public static string ControlPanelSettingPage_Format { get { return Language.Resources.Language.Others_Format; } }

        public static string ControlPanelSettingPage_Tooltips { get { return Language.Resources.Language.Tooltips_Tooltips; } }

        public static string ControlPanelSettingPage_TimeFormat { get { return Language.Resources.Language.Time_TimeFormat; } }

        public static string ControlPanelSettingPage_CompanyCode { get { return Language.Resources.Language.Others_CompanyCode; } }

        public static string ControlPanelSettingPage_Admin { get { return Language.Resources.Language.Others_Admin; } }

        public static string ControlPanelSettingPage_Active { get { return Language.Resources.Language.Others_Active; } }

        /// <summary>
        /// The long name matches its key word for word, but the key sits in the Tooltips_ category
        /// even though the property name carries no tooltip marker;
        /// returningcustomerwithinlast7days below works the same way.
        /// </summary>
        public static string ControlPanelSettingPage_Suggestedtimebasedonbigdataanalysisfrompast4weeksandlastyearssameweek { get { return Language.Resources.Language.Tooltips_Suggestedtimebasedonbigdataanalysisfrompast4weeksandlastyearssameweek; } }

        public static string ControlPanelSettingPage_Save { get { return Language.Resources.Language.Others_Save; } }

        public static string ControlPanelSettingPage_DateSetting { get { return Language.Resources.Language.Message_DateSetting; } }

        public static string ControlPanelSettingPage_returningcustomerwithinlast7days { get { return Language.Resources.Language.Tooltips_returningcustomerwithinlast7days; } }

        public static string ControlPanelSettingPage_Date { get { return Language.Resources.Language.Date_Date; } }

        public static string ControlPanelSettingPage_Error { get { return Language.Resources.Language.Others_Error; } }

        public static string ControlPanelSettingPage_Status { get { return Language.Resources.Language.Others_Status; } }

        public static string ControlPanelSettingPage_FileName { get { return Language.Resources.Language.Others_FileName; } }

        /// <summary>
        /// Reads Metrics_TurnInRatePercent, the same key MallMonthlyReportViewer_TurnInRatepercent
        /// reads, so editing that resource changes the label on both pages; note the property says
        /// "percent" in lower case while the key says "Percent".
        /// </summary>
        public static string ControlPanelSettingPage_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }

        public static string ControlPanelSettingPage_Download { get { return Language.Resources.Language.Others_Download; } }

        public static string ControlPanelSettingPage_Thursday { get { return Language.Resources.Language.Day_Thursday; } }

        public static string ControlPanelSettingPage_Counter { get { return Language.Resources.Language.Others_Counter; } }

        public static string ControlPanelSettingPage_UploadFiletoImportData { get { return Language.Resources.Language.Message_UploadFiletoImportData; } }

        public static string ControlPanelSettingPage_Saturday { get { return Language.Resources.Language.Day_Saturday; } }

        public static string ControlPanelSettingPage_PredictiveAnalysisReport { get { return Language.Resources.Language.ReportName_PredictiveAnalysisReport; } }

        public static string ControlPanelSettingPage_Delimiters { get { return Language.Resources.Language.Others_Delimiters; } }

        public static string ControlPanelSettingPage_ValueOut { get { return Language.Resources.Language.Metrics_ValueOut; } }

        /// <summary>
        /// Gives the page's own title; it reads the ReportName_ category, like Configurations and
        /// PredictiveAnalysisReport above.
        /// </summary>
        public static string ControlPanelSettingPage_ControlPanelSettingPage { get { return Language.Resources.Language.ReportName_ControlPanelSettingPage; } }

        public static string ControlPanelSettingPage_Camera { get { return Language.Resources.Language.Others_Camera; } }

        public static string ControlPanelSettingPage_Naming { get { return Language.Resources.Language.Others_Naming; } }

        public static string ControlPanelSettingPage_Sunday { get { return Language.Resources.Language.Day_Sunday; } }

        public static string ControlPanelSettingPage_Server { get { return Language.Resources.Language.Others_Server; } }

        public static string ControlPanelSettingPage_HelperControlPanel { get { return Language.Resources.Language.Tooltips_HelperControlPanel; } }

        public static string ControlPanelSettingPage_Preview { get { return Language.Resources.Language.Others_Preview; } }

        public static string ControlPanelSettingPage_comma { get { return Language.Resources.Language.Others_comma; } }

        public static string ControlPanelSettingPage_Firstdayoftheweek { get { return Language.Resources.Language.Message_Firstdayoftheweek; } }

        /// <summary>
        /// Another tooltip whose property name omits the Tooltips_ prefix carried by its key.
        /// </summary>
        public static string ControlPanelSettingPage_Thefirstdayofweekdateformatandweeknumbervarywiththesettings { get { return Language.Resources.Language.Tooltips_Thefirstdayofweekdateformatandweeknumbervarywiththesettings; } }

        public static string ControlPanelSettingPage_Remind { get { return Language.Resources.Language.Others_Remind; } }

        /// <summary>
        /// The mmddyyyy and ddmmyyyy properties return resource text like every other label;
        /// nothing in this class parses them or applies them as date patterns.
        /// </summary>
        public static string ControlPanelSettingPage_mmddyyyy { get { return Language.Resources.Language.Others_mmddyyyy; } }

        public static string ControlPanelSettingPage_PleaseselectonlyPNGimage { get { return Language.Resources.Language.Message_PleaseselectonlyPNGimage; } }

        public static string ControlPanelSettingPage_Reset { get { return Language.Resources.Language.Others_Reset; } }

        public static string ControlPanelSettingPage_PleaseuploadaPNGfile { get { return Language.Resources.Language.Message_PleaseuploadaPNGfile; } }

        /// <summary>
        /// Reads a Message_ key; this class only returns the text and does no counting or
        /// formatting of a number into it.
        /// </summary>
        public static string ControlPanelSettingPage_NumOfCountersUpgradePerDay { get { return Language.Resources.Language.Message_NumOfCountersUpgradePerDay; } }

        public static string ControlPanelSettingPage_Custom { get { return Language.Resources.Language.Others_Custom; } }

        public static string ControlPanelSettingPage_Monday { get { return Language.Resources.Language.Day_Monday; } }

        public static string ControlPanelSettingPage_Port { get { return Language.Resources.Language.Others_Port; } }

        public static string ControlPanelSettingPage_StartofFinancialWeek { get { return Language.Resources.Language.Message_StartofFinancialWeek; } }

        public static string ControlPanelSettingPage_Disable { get { return Language.Resources.Language.Others_Disable; } }

        public static string ControlPanelSettingPage_FromUpperCase { get { return Language.Resources.Language.Others_FromUpperCase; } }

        public static string ControlPanelSettingPage_CompanyLogo { get { return Language.Resources.Language.Others_CompanyLogo; } }

        public static string ControlPanelSettingPage_PNGFormat { get { return Language.Resources.Language.Message_PNGFormat; } }

        public static string ControlPanelSettingPage_PersonalSMTPServer { get { return Language.Resources.Language.Message_PersonalSMTPServer; } }

        /// <summary>
        /// Tooltip text for the firmware release notice; the Tooltips_ prefix appears only in the
        /// key.
        /// </summary>
        public static string ControlPanelSettingPage_ReleaseOfTheLatestFirmwareVersion { get { return Language.Resources.Language.Tooltips_ReleaseOfTheLatestFirmwareVersion; } }

        public static string ControlPanelSettingPage_Enable { get { return Language.Resources.Language.Others_Enable; } }

        public static string ControlPanelSettingPage_Confirmation { get { return Language.Resources.Language.Others_Confirmation; } }

        public static string ControlPanelSettingPage_ddmmyyyy { get { return Language.Resources.Language.Others_ddmmyyyy; } }

        public static string ControlPanelSettingPage_Directory { get { return Language.Resources.Language.Others_Directory; } }

        /// <summary>
        /// Time_Time is also read by MallMonthlyReportViewer_Time, so both pages show the same text
        /// for it.
        /// </summary>
        public static string ControlPanelSettingPage_Time { get { return Language.Resources.Language.Time_Time; } }

        public static string ControlPanelSettingPage_DefaultSchedule { get { return Language.Resources.Language.Message_DefaultSchedule; } }

        public static string ControlPanelSettingPage_Companylogouploaded { get { return Language.Resources.Language.Message_Companylogouploaded; } }

        public static string ControlPanelSettingPage_Select { get { return Language.Resources.Language.Others_Select; } }

        public static string ControlPanelSettingPage_GrabdatafromSQLtable { get { return Language.Resources.Language.Message_GrabdatafromSQLtable; } }

        /// <summary>
        /// Pairs with UsernameIsEmpty above; both read the ErrorMessage_ category.
        /// </summary>
        public static string ControlPanelSettingPage_PasswordIsEmpty { get { return Language.Resources.Language.ErrorMessage_PasswordIsEmpty; } }

        public static string ControlPanelSettingPage_Update { get { return Language.Resources.Language.Others_Update; } }

        public static string ControlPanelSettingPage_Username { get { return Language.Resources.Language.Others_Username; } }

        public static string ControlPanelSettingPage_Password { get { return Language.Resources.Language.Others_Password; } }

        public static string ControlPanelSettingPage_Default { get { return Language.Resources.Language.Others_Default; } }

        public static string ControlPanelSettingPage_Schedule { get { return Language.Resources.Language.Others_Schedule; } }

        /// <summary>
        /// Three chipset code labels read three separate keys, so the plain label and its 8- and
        /// 16-digit variants can be translated independently.
        /// </summary>
        public static string ControlPanelSettingPage_ChipsetCode { get { return Language.Resources.Language.Others_ChipsetCode; } }

        public static string ControlPanelSettingPage_ChipsetCode8Digit { get { return Language.Resources.Language.Others_ChipsetCode8Digits; } }

        public static string ControlPanelSettingPage_Rename { get { return Language.Resources.Language.Others_Rename; } }

        public static string ControlPanelSettingPage_File { get { return Language.Resources.Language.Others_File; } }

        public static string ControlPanelSettingPage_Data { get { return Language.Resources.Language.Others_Data; } }

        public static string ControlPanelSettingPage_Arrangement { get { return Language.Resources.Language.Others_Arrangement; } }

        public static string ControlPanelSettingPage_ValueIn { get { return Language.Resources.Language.Metrics_ValueIn; } }

        public static string ControlPanelSettingPage_ConfirmationMsg { get { return Language.Resources.Language.Message_ConfirmationMsg; } }

        public static string ControlPanelSettingPage_Confirm { get { return Language.Resources.Language.Others_Confirm; } }

        /// <summary>
        /// EmailServerTooltip reads Tooltips_ConfigureEmailServer, a key whose words differ from
        /// the property name; EmailServer near the top reads Message_EmailServer, so label and
        /// tooltip are separate texts.
        /// </summary>
        public static string ControlPanelSettingPage_EmailServerTooltip { get { return Language.Resources.Language.Tooltips_ConfigureEmailServer; } }

        /// <summary>
        /// DateTimeFormatTooltip and DateTimeFormat share words but read Tooltips_DateTimeFormat
        /// and Others_DateTimeFormat respectively, so they can hold different text.
        /// </summary>
        public static string ControlPanelSettingPage_DateTimeFormatTooltip { get { return Language.Resources.Language.Tooltips_DateTimeFormat; } }

        public static string ControlPanelSettingPage_DateTimeFormat { get { return Language.Resources.Language.Others_DateTimeFormat; } }

        /// <summary>
        /// The opt-out message, its terms text further down and the FirmwareUpdate title all read
        /// different keys, so each can change on its own.
        /// </summary>
        public static string ControlPanelSettingPage_FirmwareUpdateOptOut { get { return Language.Resources.Language.Message_FirmwareUpdateOptOut; } }


        /// <summary>
        /// Yes and No read Others_Yes and Others_No, separate from the TRUE and False labels above.
        /// </summary>
        public static string ControlPanelSettingPage_Yes { get { return Language.Resources.Language.Others_Yes; } }

        public static string ControlPanelSettingPage_No { get { return Language.Resources.Language.Others_No; } }

        public static string ControlPanelSettingPage_FirmwareOptOutTermsAndCond { get { return Language.Resources.Language.Message_FirmwareOptOutTermsAndCond; } }

        public static string ControlPanelSettingPage_ProfileSetting { get { return Language.Resources.Language.Others_ProfileSetting; } }

        public static string ControlPanelSettingPage_AccountSetting { get { return Language.Resources.Language.Others_AccountSetting; } }

        public static string ControlPanelSettingPage_subscribebetaRelease { get { return Language.Resources.Language.Message_subscribebetaRelease; } }

        public static string ControlPanelSettingPage_ReportSetting { get { return Language.Resources.Language.Others_ReportSetting; } }

        public static string ControlPanelSettingPage_Passcode { get { return Language.Resources.Language.Others_Passcode; } }

        public static string ControlPanelSettingPage_DownloadApp { get { return Language.Resources.Language.Others_DownloadApp; } }

        public static string ControlPanelSettingPage_InstallationApp { get { return Language.Resources.Language.Others_InstallationApp; } }

        /// <summary>
        /// ToolTipDataFormat reads Tooltips_DataFormat, while DataFormat above reads
        /// Message_DataFormat; the next property is named ToolTipFileName but reads
        /// Tooltips_FileFormat.
        /// </summary>
        public static string ControlPanelSettingPage_ToolTipDataFormat { get { return Language.Resources.Language.Tooltips_DataFormat; } }

        public static string ControlPanelSettingPage_ToolTipFileName { get { return Language.Resources.Language.Tooltips_FileFormat; } }

        /// <summary>
        /// The PleaseFillIn… prompts that follow each read their own Message_ key, so each group of
        /// fields can show its own wording.
        /// </summary>
        public static string ControlPanelSettingPage_PleaseEnterFTPDetails { get { return Language.Resources.Language.Message_PleaseEnterFTPDetails; } }

        public static string ControlPanelSettingPage_PleaseFillInAllConfigurationFields { get { return Language.Resources.Language.Message_PleaseFillInAllConfigurationFields; } }

        public static string ControlPanelSettingPage_PleaseFillInTheFileNamingFields { get { return Language.Resources.Language.Message_PleaseFillInTheFileNamingFields; } }

        public static string ControlPanelSettingPage_PleaseFillInTheDataFormatFields { get { return Language.Resources.Language.Message_PleaseFillInTheDataFormatFields; } }

        public static string ControlPanelSettingPage_PleaseFillInAllTheFields { get { return Language.Resources.Language.Message_PleaseFillInAllTheFields; } }

        public static string ControlPanelSettingPage_Message { get { return Language.Resources.Language.Others_Message; } }

        /// <summary>
        /// Reads a Message_ key; this class only returns the text and does nothing itself when a
        /// company is deleted.
        /// </summary>
        public static string ControlPanelSettingPage_CompanyIsDeletedReturnLoginPage { get { return Language.Resources.Language.Message_CompanyIsDeletedReturnLoginPage; } }

        public static string ControlPanelSettingPage_ConfigurationsSaved { get { return Language.Resources.Language.Message_ConfigurationsSaved; } }

        public static string ControlPanelSettingPage_FailedToSaveConfiguration { get { return Language.Resources.Language.Message_FailedToSaveConfiguration; } }

        public static string ControlPanelSettingPage_DeleteCompany { get { return Language.Resources.Language.Others_DeleteCompany; } }

        /// <summary>
        /// The firmware title comes from the Title_ category, unlike the firmware messages above,
        /// which read Message_.
        /// </summary>
        public static string ControlPanelSettingPage_FirmwareUpdate { get { return Language.Resources.Language.Title_FirmwareUpdate; } }

        /// <summary>
        /// The SMTP labels read their own Others_SMTP… keys instead of the generic Server, Port,
        /// Authentication, Username and Password keys above, so the same visible word can be worded
        /// differently in the two places.
        /// </summary>
        public static string ControlPanelSettingPage_SMTPServer { get { return Language.Resources.Language.Others_SMTPServer; } }

        public static string ControlPanelSettingPage_SMTPPort { get { return Language.Resources.Language.Others_SMTPPort; } }

        public static string ControlPanelSettingPage_SMTPAuthentication { get { return Language.Resources.Language.Others_SMTPAuthentication; } }

        public static string ControlPanelSettingPage_SMTPUsername { get { return Language.Resources.Language.Others_SMTPUsername; } }

        public static string ControlPanelSettingPage_SMTPPassword { get { return Language.Resources.Language.Others_SMTPPassword; } }

        public static string ControlPanelSettingPage_SMTPFrom { get { return Language.Resources.Language.Others_SMTPFrom; } }

        public static string ControlPanelSettingPage_SMTPUseSSL { get { return Language.Resources.Language.Others_SMTPUseSSL; } }

        /// <summary>
        /// EnableFTP and DisableFTP read keys separate from the plain Enable and Disable labels
        /// above.
        /// </summary>
        public static string ControlPanelSettingPage_EnableFTP { get { return Language.Resources.Language.Others_EnableFTP; } }

        public static string ControlPanelSettingPage_DisableFTP { get { return Language.Resources.Language.Others_DisableFTP; } }

        public static string ControlPanelSettingPage_FTPConfigurations { get { return Language.Resources.Language.Others_FTPConfigurations; } }

        public static string ControlPanelSettingPage_DefaultFileNameWillBeUsed { get { return Language.Resources.Language.Others_DefaultFileNameWillBeUsed; } }

        public static string ControlPanelSettingPage_FileFormat { get { return Language.Resources.Language.Others_FileFormat; } }

        public static string ControlPanelSettingPage_DefaultDataFormat { get { return Language.Resources.Language.Others_DefaultDataFormat; } }

        /// <summary>
        /// Reads the Title_ category, while Arrangement above reads Others_Arrangement.
        /// </summary>
        public static string ControlPanelSettingPage_DataArrangementFormat { get { return Language.Resources.Language.Title_DataArrangementFormat; } }

        /// <summary>
        /// The property name ends in Tooltip but its key is in the Message_ category, so searching
        /// the tooltip keys will not find this text.
        /// </summary>
        public static string ControlPanelSettingPage_FinancialWeekDateTooltip { get { return Language.Resources.Language.Message_FinancialWeekDateTooltip; } }
    }
}
