namespace TormeTo.Helper
{
    using Language.Resources;

    /// <summary>Helper Verifying Video.</summary>
    public static class VerifiyingVideo
    {
        /// <summary>Gets the verifiying video friday.</summary>
        /// <value>The verifiying video friday.</value>
        public static string VerifiyingVideo_Friday
        {
            // Full day names use Day_Friday and similar keys. Abbreviations such as Day_Fri are
            // separate entries further down, so each form needs its own translation.
            get { return Language.Day_Friday; }
        }

        /// <summary>Gets the verifiying video demo account.</summary>
        /// <value>The verifiying video demo account.</value>
        public static string VerifiyingVideo_DemoAccount
        {
            // Message_DemoAccount is also returned by VerifyStudyReport_DemoAccount.
            get { return Language.Message_DemoAccount; }
        }

        /// <summary>Gets the verifiying video ok.</summary>
        /// <value>The verifiying video ok.</value>
        public static string VerifiyingVideo_OK
        {
            // Others_OK and Others_Okay, read by VerifiyingVideo_Okay, are two distinct resource
            // entries.
            get { return Language.Others_OK; }
        }

        /// <summary>Gets the verifiying video pleasefilluptheverifyby.</summary>
        /// <value>The verifiying video pleasefilluptheverifyby.</value>
        public static string VerifiyingVideo_Pleasefilluptheverifyby
        {
            // Message_Pleasefilluptheverifyby is a separate entry from the Message_Verifyby label
            // below.
            get { return Language.Message_Pleasefilluptheverifyby; }
        }

        /// <summary>Gets the verifiying video confirm.</summary>
        /// <value>The verifiying video confirm.</value>
        public static string VerifiyingVideo_Confirm
        {
            // Others_Confirm is a different key from Others_Confirmation in the report helper.
            get { return Language.Others_Confirm; }
        }

        /// <summary>Gets the verifiying video bottom.</summary>
        /// <value>The verifiying video bottom.</value>
        public static string VerifiyingVideo_Bottom
        {
            // Others_Bottom is shared with VerifyStudyReport_Bottom.
            get { return Language.Others_Bottom; }
        }

        /// <summary>Gets the out line.</summary>
        /// <value>The out line.</value>
        public static string VerifiyingVideo_OutLine
        {
            // Message_OutLine is shared with VerifyStudyReport_OutLine.
            get => Language.Message_OutLine;
        }

        /// <summary>Gets the verifiying video yes.</summary>
        /// <value>The verifiying video yes.</value>
        public static string VerifiyingVideo_Yes
        {
            // Others_Yes is shared with VerifyStudyReport_Yes.
            get { return Language.Others_Yes; }
        }

        /// <summary>Gets the verifiying video videos.</summary>
        /// <value>The verifiying video videos.</value>
        public static string VerifiyingVideo_Videos
        {
            // Others_Videos is the plural label. No single-video form is exposed here.
            get { return Language.Others_Videos; }
        }

        /// <summary>Gets the verifiying video duration.</summary>
        /// <value>The verifiying video duration.</value>
        public static string VerifiyingVideo_Duration
        {
            // Others_Duration is a word only. The unit labels are the separate Time_ keys.
            get { return Language.Others_Duration; }
        }

        /// <summary>Gets the verifiying video wednesday.</summary>
        /// <value>The verifiying video wednesday.</value>
        public static string VerifiyingVideo_Wednesday
        {
            get { return Language.Day_Wednesday; }
        }

        /// <summary>Gets the verifiying video insertingvideorecordingschedulemsg.</summary>
        /// <value>The verifiying video insertingvideorecordingschedulemsg.</value>
        public static string VerifiyingVideo_InsertingVideoRecordingScheduleMsg
        {
            // This Msg variant and InsertingVideoRecordingSchedule below read two different keys,
            // so they are not interchangeable.
            get { return Language.Message_InsertingVideoRecordingScheduleMsg; }
        }

        /// <summary>Gets the verifyingvideo DeleteErrorMsg.</summary>
        /// <value>The verifiying video delete error MSG.</value>
        public static string VerifiyingVideo_DeleteErrorMsg
        {
            // Comes from the ErrorMessage_ group. Message_DeleteError, read by
            // VerifiyingVideo_DeleteError, is a different entry.
            get { return Language.ErrorMessage_DeleteErrorMsg; }
        }

        /// <summary>Gets the verifiying video includedinreport.</summary>
        /// <value>The verifiying video includedinreport.</value>
        public static string VerifiyingVideo_Includedinreport
        {
            // Message_Includedinreport is a label only. Whether a video is included is decided
            // elsewhere.
            get { return Language.Message_Includedinreport; }
        }

        /// <summary>Gets the verifiying video right.</summary>
        /// <value>The verifiying video right.</value>
        public static string VerifiyingVideo_Right
        {
            // Others_Right is shared with VerifyStudyReport_Right.
            get { return Language.Others_Right; }
        }

        /// <summary>Gets the verifiying video view.</summary>
        /// <value>The verifiying video view.</value>
        public static string VerifiyingVideo_View
        {
            get { return Language.Others_View; }
        }

        /// <summary>Gets the verifiying video datacriteria.</summary>
        /// <value>The verifiying video datacriteria.</value>
        public static string VerifiyingVideo_DataCriteria
        {
            // Message_DataCriteria is a separate entry from the single-word Others_Criteria below.
            get { return Language.Message_DataCriteria; }
        }

        /// <summary>Gets the verifiying video generate report error.</summary>
        /// <value>The verifiying video generate report error.</value>
        public static string VerifiyingVideo_GenerateReportErrorMsg
        {
            // Message_GenerateReportErrorMsg is distinct from
            // ErrorMessage_Theresanerrorofcreatingthereport_Pleaseretry. The two come from
            // different resource groups.
            get { return Language.Message_GenerateReportErrorMsg; }
        }

        /// <summary>Gets the verifiying video local.</summary>
        /// <value>The verifiying video local.</value>
        public static string VerifiyingVideo_Local
        {
            // Others_Local is a word lookup, separate from Others_CounterLocalDateTime.
            get { return Language.Others_Local; }
        }

        /// <summary>Gets the verifiying video orbeingverified.</summary>
        /// <value>The verifiying video orbeingverified.</value>
        public static string VerifiyingVideo_OrBeingVerified
        {
            // Message_OrBeingVerified is a separate entry from Others_Verified and
            // Others_Reverified.
            get { return Language.Message_OrBeingVerified; }
        }

        /// <summary>Gets the verifiying video pleaseselectatleastavideotobeincludedinthereport.</summary>
        /// <value>The verifiying video pleaseselectatleastavideotobeincludedinthereport.</value>
        public static string VerifiyingVideo_Pleaseselectatleastavideotobeincludedinthereport
        {
            // This returns text only. The check that at least one video is selected is not made
            // here.
            get { return Language.Message_Pleaseselectatleastavideotobeincludedinthereport; }
        }

        /// <summary>Gets the verifiying video create.</summary>
        /// <value>The verifiying video create.</value>
        public static string VerifiyingVideo_Create
        {
            get { return Language.Others_Create; }
        }

        /// <summary>Gets the verifiying video accuracy.</summary>
        /// <value>The verifiying video accuracy.</value>
        public static string VerifiyingVideo_Accuracy
        {
            // Others_Accuracy is shared with VerifyStudyReport_Accuracy.
            get { return Language.Others_Accuracy; }
        }

        /// <summary>Gets the verifiying video deletevideoschedulemsg1.</summary>
        /// <value>The verifiying video deletevideoschedulemsg1.</value>
        public static string VerifiyingVideo_DeleteVideoScheduleMsg1
        {
            // Msg1 and Msg2 are separate keys. Each must exist in every language, or that part of
            // the text will be missing.
            get { return Language.Message_DeleteVideoScheduleMsg1; }
        }

        /// <summary>Gets the in line.</summary>
        /// <value>The in line.</value>
        public static string VerifiyingVideo_InLine
        {
            // Message_InLine is shared with VerifyStudyReport_InLine.
            get => Language.Message_InLine;
        }

        /// <summary>Gets the verifiying video cancel.</summary>
        /// <value>The verifiying video cancel.</value>
        public static string VerifiyingVideo_Cancel
        {
            // Others_Cancel is shared with VerifyStudyReport_Cancel.
            get { return Language.Others_Cancel; }
        }

        /// <summary>Gets the verifiying video minutes.</summary>
        /// <value>The verifiying video minutes.</value>
        public static string VerifiyingVideo_minutes
        {
            // Time_minutes and Time_min below are different entries, long and short forms.
            get { return Language.Time_minutes; }
        }

        /// <summary>Gets the verifiying video notinuse.</summary>
        /// <value>The verifiying video notinuse.</value>
        public static string VerifiyingVideo_NotinUse
        {
            // Message_NotInUse keeps its resource-key casing even though this property is spelled
            // NotinUse.
            get { return Language.Message_NotInUse; }
        }

        /// <summary>Gets the verify video schedule hours.</summary>
        /// <value>The verifiying video hours.</value>
        public static string VerifiyingVideo_hours
        {
            // Time_hours is the plural form. Time_hour1 below is a separate entry.
            get { return Language.Time_hours; }
        }

        /// <summary>Gets the verifiying video sample size.</summary>
        /// <value>The verifiying video sample size.</value>
        public static string VerifiyingVideo_SampleSize
        {
            // Message_SampleSize is a label only. No count is computed here.
            get { return Language.Message_SampleSize; }
        }

        /// <summary>Gets the verify video schedule hour1.</summary>
        /// <value>The verify video schedule hour1.</value>
        public static string VerifiyingVideo_hour1
        {
            // Time_hour1 is a separate entry from Time_hours, so singular and plural are
            // translated independently.
            get { return Language.Time_hour1; }
        }

        /// <summary>Gets the verifiying video date and time.</summary>
        /// <value>The verifiying video date and time.</value>
        public static string VerifiyingVideo_DateTime
        {
            // Message_DateTime is a different key from Date_DateandTime used in the report helper.
            get { return Language.Message_DateTime; }
        }

        /// <summary>Gets the verifiying video createrecordingfailedmsg.</summary>
        /// <value>The verifiying video createrecordingfailedmsg.</value>
        public static string VerifiyingVideo_CreateRecordingFailedMsg
        {
            // This Msg variant and CreateRecordingFailed further down read two different keys.
            get { return Language.Message_CreateRecordingFailedMsg; }
        }

        /// <summary>Gets the confirm delete video.</summary>
        /// <value>The confirm delete video.</value>
        public static string VerifiyingVideo_Areyousureyouwanttodeletethisrecordedvideo
        {
            // Message_Areyousure…recordedvideo is separate from Message_DeleteVideo, the shorter
            // action text.
            get { return Language.Message_Areyousureyouwanttodeletethisrecordedvideo; }
        }

        /// <summary>Gets the verifiying video deletevideoschedulemsg2.</summary>
        /// <value>The verifiying video deletevideoschedulemsg2.</value>
        public static string VerifiyingVideo_DeleteVideoScheduleMsg2
        {
            // This is the second half of the delete-schedule message. See DeleteVideoScheduleMsg1
            // above.
            get { return Language.Message_DeleteVideoScheduleMsg2; }
        }

        /// <summary>Gets the verifiying video masking line.</summary>
        /// <value>The verifiying video masking line.</value>
        public static string VerifiyingVideo_MaskingLine
        {
            // Message_MaskingLine is distinct from Others_Masking in the report helper.
            get { return Language.Message_MaskingLine; }
        }

        /// <summary>Gets the verifiying video verified.</summary>
        /// <value>The verifiying video verified.</value>
        public static string VerifiyingVideo_Verified
        {
            // Others_Verified is a status word. Pending and Reverified are sibling entries.
            get { return Language.Others_Verified; }
        }

        /// <summary>Gets the verifiying video in and out.</summary>
        /// <value>The verifiying video in and out.</value>
        public static string VerifiyingVideo_InandOut
        {
            // InandOut, InOnly, OutOnly and InvertIn are four separate keys, one for each option
            // label.
            get { return Language.Message_InandOut; }
        }

        /// <summary>Gets the verifiying video invertin.</summary>
        /// <value>The verifiying video invertin.</value>
        public static string VerifiyingVideo_InvertIn
        {
            get { return Language.Message_InvertIn; }
        }

        /// <summary>Gets the verifiying video date.</summary>
        /// <value>The verifiying video date.</value>
        public static string VerifiyingVideo_Date
        {
            // Date_Date comes from the Date_ group, not the Message_ group.
            get { return Language.Date_Date; }
        }

        /// <summary>Gets the verifiying video schedule recording.</summary>
        /// <value>The verifiying video schedule recording.</value>
        public static string VerifiyingVideo_ScheduleRecording
        {
            get { return Language.Message_ScheduleRecording; }
        }

        /// <summary>Gets the error.</summary>
        /// <value>The error.</value>
        public static string VerifiyingVideo_Error
        {
            // This expression-bodied getter still looks the text up on every read, like the
            // block-bodied ones.
            get => Language.Others_Error;
        }

        /// <summary>Gets the verifiying video not found.</summary>
        /// <value>The verifiying video not found.</value>
        public static string VerifiyingVideo_NotFound
        {
            // Video_Not_Found uses an underscore-separated key outside the usual group prefixes.
            get { return Language.Video_Not_Found; }
        }

        /// <summary>Gets the label set schedule.</summary>
        /// <value>The label set schedule.</value>
        public static string VerifiyingVideo_SetSchedule
        {
            get { return Language.Message_SetSchedule; }
        }

        /// <summary>Gets the error message delete error.</summary>
        /// <value>The error message delete error.</value>
        public static string VerifiyingVideo_DeleteError
        {
            // Message_DeleteError is a different entry from ErrorMessage_DeleteErrorMsg above.
            get { return Language.Message_DeleteError; }
        }

        /// <summary>Gets the verifiying video maximum recurring day for offline simulator is one day.</summary>
        /// <value>The verifiying video maximum recurring day for offline simulator is one day.</value>
        public static string VerifiyingVideo_MaximumRecurringDayForOfflineSimulatorIsOneDay
        {
            // This returns message text only. No limit on recurring days is enforced here.
            get { return Language.Message_MaximumRecurringDayForOfflineSimulatorIsOneDay; }
        }

        /// <summary>Gets the status.</summary>
        /// <value>The status.</value>
        public static string VerifiyingVideo_Status
        {
            // Others_Status is a separate entry from Message_VideoStatus.
            get => Language.Others_Status;
        }

        /// <summary>Gets the verifiying video in only.</summary>
        /// <value>The verifiying video in only.</value>
        public static string VerifiyingVideo_InOnly
        {
            // See InandOut for the related direction options.
            get { return Language.Message_InOnly; }
        }

        /// <summary>Gets the notice.</summary>
        /// <value>The notice.</value>
        public static string VerifiyingVideo_Notice
        {
            // Others_Notice, Others_Alert and Others_Information are three distinct heading words.
            get => Language.Others_Notice;
        }

        /// <summary>Gets the verifiying video time slot ignore message1.</summary>
        /// <value>The verifiying video time slot ignore message1.</value>
        public static string VerifiyingVideo_TimeSlotIgnoreMessage1
        {
            // TimeSlotIgnoreMessage1 to 3 come from the Message_ group, while message 4 comes from
            // ErrorMessage_.
            get { return Language.Message_TimeSlotIgnoreMessage1; }
        }

        /// <summary>Gets the verifiying video thursday.</summary>
        /// <value>The verifiying video thursday.</value>
        public static string VerifiyingVideo_Thursday
        {
            get { return Language.Day_Thursday; }
        }

        /// <summary>Gets the verifiying video verifyby.</summary>
        /// <value>The verifiying video verifyby.</value>
        public static string VerifiyingVideo_Verifyby
        {
            // Message_Verifyby is distinct from Message_Verifiedby in the report helper.
            get { return Language.Message_Verifyby; }
        }

        /// <summary>
        /// Gets the verifiying video counter.
        /// </summary>
        /// <value>The verifiying video counter.</value>
        public static string VerifiyingVideo_Counter
        {
            // Others_Counter, Others_CounterSerial and Message_CounterName are three separate
            // entries.
            get { return Language.Others_Counter; }
        }

        /// <summary>
        /// Gets the verifiying video counter serial.
        /// </summary>
        /// <value>The verifiying video counter serial.</value>
        public static string VerifiyingVideo_CounterSerial
        {
            get { return Language.Others_CounterSerial; }
        }

        /// <summary>
        /// Gets the verifiying video firmware version.
        /// </summary>
        /// <value>The verifiying video firmware version.</value>
        public static string VerifiyingVideo_FirmwareVersion
        {
            get { return Language.Others_FirmwareVersion; }
        }

        /// <summary>
        /// Gets the verifiying video serer.
        /// </summary>
        /// <value>The verifiying video serer.</value>
        public static string VerifiyingVideo_Server
        {
            // This reads Others_Server.
            get { return Language.Others_Server; }
        }

        /// <summary>
        /// Gets the verifiying video company.
        /// </summary>
        /// <value>The verifiying video company.</value>
        public static string VerifiyingVideo_Company
        {
            // Others_Company is a different key from Message_CompanyName in the report helper.
            get { return Language.Others_Company; }
        }

        /// <summary>
        /// Gets the verifiying video company serial.
        /// </summary>
        /// <value>The verifiying video company serial.</value>
        public static string VerifiyingVideo_CompanySerial
        {
            // Message_CompanySerial sits in the Message_ group, while Others_CounterSerial sits in
            // Others_.
            get { return Language.Message_CompanySerial; }
        }

        /// <summary>
        /// Gets the verifiying video ceiling height.
        /// </summary>
        /// <value>The verifiying video ceiling height.</value>
        public static string VerifiyingVideo_CeilingHeight
        {
            // Others_CeilingHeight is a label only. No height value is held here.
            get { return Language.Others_CeilingHeight; }
        }

        /// <summary>
        /// Gets the verifiying video insertingvideorecordingschedule.
        /// </summary>
        /// <value>The verifiying video insertingvideorecordingschedule.</value>
        public static string VerifiyingVideo_InsertingVideoRecordingSchedule
        {
            // This is the non-Msg variant, a different key from
            // InsertingVideoRecordingScheduleMsg.
            get { return Language.Message_InsertingVideoRecordingSchedule; }
        }

        /// <summary>
        /// Gets the verifiying video recording time.
        /// </summary>
        /// <value>The verifiying video recording time.</value>
        public static string VerifiyingVideo_RecordingTime
        {
            get { return Language.Message_RecordingTime; }
        }

        /// <summary>
        /// Gets the verifiying video pleaseselectyourreport.
        /// </summary>
        /// <value>The verifiying video pleaseselectyourreport.</value>
        public static string VerifiyingVideo_Pleaseselectyourreport
        {
            get { return Language.Message_Pleaseselectyourreport; }
        }

        /// <summary>
        /// Gets the verifiying video saturday.
        /// </summary>
        /// <value>The verifiying video saturday.</value>
        public static string VerifiyingVideo_Saturday
        {
            get { return Language.Day_Saturday; }
        }

        /// <summary>
        /// Gets the verifiying video time slot ignore message4.
        /// </summary>
        /// <value>The verifiying video time slot ignore message4.</value>
        public static string VerifiyingVideo_TimeSlotIgnoreMessage4
        {
            // This is the only TimeSlotIgnoreMessage read from the ErrorMessage_ group.
            get { return Language.ErrorMessage_TimeSlotIgnoreMessage4; }
        }

        /// <summary>
        /// Gets the verifiying video theresanerrorofcreatingthereport_pleaseretry.
        /// </summary>
        /// <value>The verifiying video theresanerrorofcreatingthereport_pleaseretry.</value>
        public static string VerifiyingVideo_Theresanerrorofcreatingthereport_Pleaseretry
        {
            // Comes from the ErrorMessage_ group. It is distinct from
            // Message_GenerateReportErrorMsg.
            get { return Language.ErrorMessage_Theresanerrorofcreatingthereport_Pleaseretry; }
        }

        /// <summary>
        /// Gets the verifiying video out only.
        /// </summary>
        /// <value>The verifiying video out only.</value>
        public static string VerifiyingVideo_OutOnly
        {
            get { return Language.Message_OutOnly; }
        }

        /// <summary>
        /// Gets the verifiying video selectmultiplevideotocreateaccuracyreport.
        /// </summary>
        /// <value>The verifiying video selectmultiplevideotocreateaccuracyreport.</value>
        public static string VerifiyingVideo_Selectmultiplevideotocreateaccuracyreport
        {
            // This returns text only. No check on the number of selected videos is made here.
            get { return Language.Message_Selectmultiplevideotocreateaccuracyreport; }
        }

        /// <summary>
        /// Gets the verifiying video branch.
        /// </summary>
        /// <value>The verifiying video branch.</value>
        public static string VerifiyingVideo_Branch
        {
            // Others_Branch is shared with VerifyStudyReport_Branch.
            get { return Language.Others_Branch; }
        }

        /// <summary>
        /// Gets the verifiying video time slot ignore message2.
        /// </summary>
        /// <value>The verifiying video time slot ignore message2.</value>
        public static string VerifiyingVideo_TimeSlotIgnoreMessage2
        {
            // Message group, the same as messages 1 and 3.
            get { return Language.Message_TimeSlotIgnoreMessage2; }
        }

        /// <summary>
        /// Gets the verifiying video criteria.
        /// </summary>
        /// <value>The verifiying video criteria.</value>
        public static string VerifiyingVideo_Criteria
        {
            get { return Language.Others_Criteria; }
        }

        /// <summary>
        /// Gets the verifiying video depth map analysis.
        /// </summary>
        /// <value>The verifiying video depth map analysis.</value>
        public static string VerifiyingVideo_DepthMapAnalysis
        {
            // Message_DepthMapAnalysis is a separate entry from Message_DepthMap.
            get { return Language.Message_DepthMapAnalysis; }
        }

        /// <summary>
        /// Gets the verifiying video videostatus.
        /// </summary>
        /// <value>The verifiying video videostatus.</value>
        public static string VerifiyingVideo_VideoStatus
        {
            get { return Language.Message_VideoStatus; }
        }

        /// <summary>
        /// Gets the verifiying video recording type.
        /// </summary>
        /// <value>The verifiying video recording type.</value>
        public static string VerifiyingVideo_RecordingType
        {
            get { return Language.Message_RecordingType; }
        }

        /// <summary>
        /// Gets the verifiying video verifyingvideo.
        /// </summary>
        /// <value>The verifiying video verifyingvideo.</value>
        public static string VerifiyingVideo_VerifyingVideo
        {
            get { return Language.Message_VerifyingVideo; }
        }

        /// <summary>
        /// Gets the verifiying video newly installed.
        /// </summary>
        /// <value>The verifiying video newly installed.</value>
        public static string VerifiyingVideo_NewlyInstalled
        {
            get { return Language.Message_NewlyInstalled; }
        }

        /// <summary>
        /// Gets the verifiying video pdf.
        /// </summary>
        /// <value>The verifiying video pdf.</value>
        public static string VerifiyingVideo_PDF
        {
            // Others_PDF is shared with VerifyStudyReport_PDF.
            get { return Language.Others_PDF; }
        }

        /// <summary>
        /// Gets the verifiying video sunday.
        /// </summary>
        /// <value>The verifiying video sunday.</value>
        public static string VerifiyingVideo_Sunday
        {
            // Sunday uses the full-name key. The abbreviation is Day_Sun further down.
            get { return Language.Day_Sunday; }
        }

        /// <summary>
        /// Gets the verifiying video confirm adding video schedule.
        /// </summary>
        /// <value>The verifiying video confirm adding video schedule.</value>
        public static string VerifiyingVideo_ConfirmAddingVideoSchedule
        {
            get { return Language.Message_ConfirmAddingVideoSchedule; }
        }

        /// <summary>
        /// Gets the verifiying video simulator.
        /// </summary>
        /// <value>The verifiying video simulator.</value>
        public static string VerifiyingVideo_OfflineSimulator
        {
            // Message_OfflineSimulator is distinct from Others_OfflineSim, the short form.
            get { return Language.Message_OfflineSimulator; }
        }

        /// <summary>
        /// Gets the verifiying video normal.
        /// </summary>
        /// <value>The verifiying video normal.</value>
        public static string VerifiyingVideo_Normal
        {
            get { return Language.Others_Normal; }
        }

        /// <summary>
        /// Gets the verifiying video no.
        /// </summary>
        /// <value>The verifiying video no.</value>
        public static string VerifiyingVideo_No
        {
            // Others_No is shared with VerifyStudyReport_No.
            get { return Language.Others_No; }
        }

        /// <summary>
        /// Gets the verifiying video close.
        /// </summary>
        /// <value>The verifiying video close.</value>
        public static string VerifiyingVideo_Close
        {
            get { return Language.Others_Close; }
        }

        /// <summary>
        /// Gets the verifiying video stereo.
        /// </summary>
        /// <value>The verifiying video stereo.</value>
        public static string VerifiyingVideo_Stereo
        {
            get { return Language.Others_Stereo; }
        }

        /// <summary>
        /// Gets the verifiying video pending.
        /// </summary>
        /// <value>The verifiying video pending.</value>
        public static string VerifiyingVideo_Pending
        {
            // Others_Pending is distinct from Message_ShowPending in the report helper.
            get { return Language.Others_Pending; }
        }

        /// <summary>
        /// Gets the verifiying video report summary.
        /// </summary>
        /// <value>The verifiying video report summary.</value>
        public static string VerifiyingVideo_ReportSummary
        {
            // Message_ReportSummary is a separate key from Others_Summary.
            get { return Language.Message_ReportSummary; }
        }

        /// <summary>
        /// Gets the verifiying video additional comment.
        /// </summary>
        /// <value>The verifiying video additional comment.</value>
        public static string VerifiyingVideo_AdditionalComment
        {
            get { return Language.Message_AdditionalComment; }
        }

        /// <summary>
        /// Gets the verifiying video generate.
        /// </summary>
        /// <value>The verifiying video generate.</value>
        public static string VerifiyingVideo_Generate
        {
            get { return Language.Others_Generate; }
        }

        /// <summary>
        /// Gets the verifiying video recurring until.
        /// </summary>
        /// <value>The verifiying video recurring until.</value>
        public static string VerifiyingVideo_RecurringUntil
        {
            get { return Language.Message_RecurringUntil; }
        }

        /// <summary>
        /// Gets the verifiying video left.
        /// </summary>
        /// <value>The verifiying video left.</value>
        public static string VerifiyingVideo_Left
        {
            // Others_Left is shared with VerifyStudyReport_Left.
            get { return Language.Others_Left; }
        }

        /// <summary>
        /// Gets the verifiying video createrecordingfailed.
        /// </summary>
        /// <value>The verifiying video createrecordingfailed.</value>
        public static string VerifiyingVideo_CreateRecordingFailed
        {
            // This is the non-Msg variant. See CreateRecordingFailedMsg.
            get { return Language.Message_CreateRecordingFailed; }
        }

        /// <summary>
        /// Gets the verifiying video videowouldbe.
        /// </summary>
        /// <value>The verifiying video videowouldbe.</value>
        public static string VerifiyingVideo_Videowouldbe
        {
            get { return Language.Message_Videowouldbe; }
        }

        /// <summary>
        /// Gets the verifiying video monday.
        /// </summary>
        /// <value>The verifiying video monday.</value>
        public static string VerifiyingVideo_Monday
        {
            get { return Language.Day_Monday; }
        }

        /// <summary>
        /// Gets the verifiying video timeslotignoremessage3.
        /// </summary>
        /// <value>The verifiying video timeslotignoremessage3.</value>
        public static string VerifiyingVideo_TimeSlotIgnoreMessage3
        {
            // TimeSlotIgnoreMessage3, Message_ group.
            get { return Language.Message_TimeSlotIgnoreMessage3; }
        }

        /// <summary>
        /// Gets the verifiying video edit.
        /// </summary>
        /// <value>The verifiying video edit.</value>
        public static string VerifiyingVideo_Edit
        {
            get { return Language.Others_Edit; }
        }

        /// <summary>
        /// Gets the verifiying video recordedon.
        /// </summary>
        /// <value>The verifiying video recordedon.</value>
        public static string VerifiyingVideo_recordedon
        {
            // The property keeps the lowercase spelling recordedon of its key. Views must
            // reference it with the same casing.
            get { return Language.Message_recordedon; }
        }

        /// <summary>
        /// Gets the verifiying video helperverifyingvideo.
        /// </summary>
        /// <value>The verifiying video helperverifyingvideo.</value>
        public static string VerifiyingVideo_HelperVerifyingVideo
        {
            get { return Language.Message_HelperVerifyingVideo; }
        }

        /// <summary>
        /// Gets the verifiying video reverified.
        /// </summary>
        /// <value>The verifiying video reverified.</value>
        public static string VerifiyingVideo_Reverified
        {
            // Others_Reverified is separate from Others_Verified.
            get { return Language.Others_Reverified; }
        }

        /// <summary>
        /// Gets the verifiying video createnewrecording.
        /// </summary>
        /// <value>The verifiying video createnewrecording.</value>
        public static string VerifiyingVideo_CreateNewRecording
        {
            get { return Language.Message_CreateNewRecording; }
        }

        /// <summary>
        /// Gets the verifiying video setting.
        /// </summary>
        /// <value>The verifiying video setting.</value>
        public static string VerifiyingVideo_Setting
        {
            get { return Language.Others_Setting; }
        }

        /// <summary>
        /// Gets the verifiying video siteoperatinghour.
        /// </summary>
        /// <value>The verifiying video siteoperatinghour.</value>
        public static string VerifiyingVideo_SiteOperatingHour
        {
            get { return Language.Message_SiteOperatingHour; }
        }

        /// <summary>
        /// Gets the verifiying video alert.
        /// </summary>
        /// <value>The verifiying video alert.</value>
        public static string VerifiyingVideo_Alert
        {
            get { return Language.Others_Alert; }
        }

        /// <summary>
        /// Gets the verifiying video time.
        /// </summary>
        /// <value>The verifiying video time.</value>
        public static string VerifiyingVideo_Time
        {
            // Time_Time is the generic word, separate from Message_RecordingTime.
            get { return Language.Time_Time; }
        }

        /// <summary>
        /// Gets the verifiying video tuesday.
        /// </summary>
        /// <value>The verifiying video tuesday.</value>
        public static string VerifiyingVideo_Tuesday
        {
            get { return Language.Day_Tuesday; }
        }

        /// <summary>
        /// Gets the top.
        /// </summary>
        /// <value>The top.</value>
        public static string VerifiyingVideo_Top
        {
            // Others_Top is shared with VerifyStudyReport_Top.
            get => Language.Others_Top;
        }

        /// <summary>
        /// Gets the verifiying video upload.
        /// </summary>
        /// <value>The verifiying video upload.</value>
        public static string VerifiyingVideo_Upload
        {
            get { return Language.Others_Upload; }
        }

        /// <summary>
        /// Gets the verifiying video out.
        /// </summary>
        /// <value>The verifiying video out.</value>
        public static string VerifiyingVideo_Out
        {
            // Metrics_Out is shared with VerifyStudyReport_Out.
            get { return Language.Metrics_Out; }
        }

        /// <summary>
        /// Gets the verifiying video deletevideo.
        /// </summary>
        /// <value>The verifiying video deletevideo.</value>
        public static string VerifiyingVideo_DeleteVideo
        {
            get { return Language.Message_DeleteVideo; }
        }

        /// <summary>
        /// Gets the verifiying video in.
        /// </summary>
        /// <value>The verifiying video in.</value>
        public static string VerifiyingVideo_In
        {
            // Metrics_In is shared with VerifyStudyReport_In.
            get { return Language.Metrics_In; }
        }

        /// <summary>
        /// Gets the verifiying video min.
        /// </summary>
        /// <value>The verifiying video min.</value>
        public static string VerifiyingVideo_min
        {
            // Time_min is the short form. Time_minutes is the long one.
            get { return Language.Time_min; }
        }

        /// <summary>
        /// Gets the verifiying video generatereport.
        /// </summary>
        /// <value>The verifiying video generatereport.</value>
        public static string VerifiyingVideo_GenerateReport
        {
            // Message_GenerateReport is the action text. Others_Generate and
            // Message_GeneratingReport are separate entries.
            get { return Language.Message_GenerateReport; }
        }

        /// <summary>
        /// Gets the verifiying video depth map report.
        /// </summary>
        /// <value>The verifiying video depth map report.</value>
        public static string VerifiyingVideo_DepthMap
        {
            get { return Language.Message_DepthMap; }
        }

        /// <summary>Gets the verify.</summary>
        /// <value>The verify.</value>
        public static string VerifiyingVideo_Verify
        {
            get => Language.Others_Verify;
        }

        /// <summary>Gets the okay.</summary>
        /// <value>The okay.</value>
        public static string VerifiyingVideo_Okay
        {
            // Others_Okay is separate from Others_OK.
            get => Language.Others_Okay;
        }

        /// <summary>
        /// Gets the verifiying video gettingcounterverificationfilelist.
        /// </summary>
        /// <value>The verifiying video gettingcounterverificationfilelist.</value>
        public static string VerifiyingVideo_GettingCounterVerificationFileList
        {
            // This is the progress text. The matching failure text is
            // Message_ErrorWhileRetrievingFileList below.
            get { return Language.Message_GettingCounterVerificationFileList; }
        }

        /// <summary>
        /// Gets the verifiying video errorwhileretrievingfilelist.
        /// </summary>
        /// <value>The verifiying video errorwhileretrievingfilelist.</value>
        public static string VerifiyingVideo_ErrorWhileRetrievingFileList
        {
            get { return Language.Message_ErrorWhileRetrievingFileList; }
        }

        /// <summary>
        /// Gets the verifiying video information.
        /// </summary>
        /// <value>The verifiying video information.</value>
        public static string VerifiyingVideo_Information
        {
            get { return Language.Others_Information; }
        }

        /// <summary>Gets the verifiying video video schedule.</summary>
        /// <value>The verifiying video video schedule.</value>
        public static string VerifiyingVideo_VideoSchedule
        {
            get { return Language.Others_VideoSchedule; }
        }

        /// <summary>
        /// Gets the verifiying video loading.
        /// </summary>
        /// <value>The verifiying video loading.</value>
        public static string VerifiyingVideo_Loading
        {
            get { return Language.Others_Loading; }
        }

        /// <summary>
        /// Gets the verifiying video generatingreport.
        /// </summary>
        /// <value>The verifiying video generatingreport.</value>
        public static string VerifiyingVideo_GeneratingReport
        {
            // Message_GeneratingReport is the progress text, distinct from the GenerateReport
            // action.
            get { return Language.Message_GeneratingReport; }
        }

        /// <summary>
        /// Gets the verifiying video system count.
        /// </summary>
        /// <value>The verifiying video system count.</value>
        public static string VerifiyingVideo_SystemCount
        {
            // Message_SystemCount is shared with VerifyStudyReport_SystemCount.
            get { return Language.Message_SystemCount; }
        }

        /// <summary>
        /// Gets the verifiying video offlinesim.
        /// </summary>
        /// <value>The verifiying video offlinesim.</value>
        public static string VerifiyingVideo_OfflineSim
        {
            // Others_OfflineSim and Others_OnlineSim are separate keys, and Others_SystemRecord is
            // a third.
            get { return Language.Others_OfflineSim; }
        }

        /// <summary>
        /// Gets the verifiying video onlinesim.
        /// </summary>
        /// <value>The verifiying video onlinesim.</value>
        public static string VerifiyingVideo_OnlineSim
        {
            get { return Language.Others_OnlineSim; }
        }

        /// <summary>
        /// Gets the verifiying video systemrecord.
        /// </summary>
        /// <value>The verifiying video systemrecord.</value>
        public static string VerifiyingVideo_SystemRecord
        {
            get { return Language.Others_SystemRecord; }
        }

        /// <summary>
        /// Gets the verifiying video yourscheduledvideoSisoutofoperatinghours.
        /// </summary>
        /// <value>The verifiying video yourscheduledvideoSisoutofoperatinghours.</value>
        public static string VerifiyingVideo_YourScheduledVideoSIsOutOfOperatingHours
        {
            // This is a different key from Message_YouHaveScheduledVideoOutOfOperatingHours. The
            // two texts can be shown independently.
            get { return Language.Message_YourScheduledVideoSIsOutOfOperatingHours; }
        }

        /// <summary>
        /// Gets the verifiying video operatinghours.
        /// </summary>
        /// <value>The verifiying video operatinghours.</value>
        public static string VerifiyingVideo_OperatingHours
        {
            get { return Language.Message_OperatingHours; }
        }

        /// <summary>
        /// Gets the verifiying video youhavescheduledvideooutofoperatinghours.
        /// </summary>
        /// <value>The verifiying video youhavescheduledvideooutofoperatinghours.</value>
        public static string VerifiyingVideo_YouHaveScheduledVideoOutOfOperatingHours
        {
            get { return Language.Message_YouHaveScheduledVideoOutOfOperatingHours; }
        }

        /// <summary>
        /// Gets the verifiying video perhapsyoumayhavecollectedvideowithoutanyfootfall.
        /// </summary>
        /// <value>The verifiying video perhapsyoumayhavecollectedvideowithoutanyfootfall.</value>
        public static string VerifiyingVideo_PerhapsYouMayHaveCollectedVideoWithoutAnyFootfall
        {
            get { return Language.Message_PerhapsYouMayHaveCollectedVideoWithoutAnyFootfall; }
        }

        /// <summary>
        /// Gets the verifiying video oneofrecordingtimenotvalidduetoearlierthancounterlocaldatetime.
        /// </summary>
        /// <value>The verifiying video oneofrecordingtimenotvalidduetoearlierthancounterlocaldatetime.</value>
        public static string VerifiyingVideo_OneOfRecordingTimeNotValidDueToEarlierThanCounterLocalDateTime
        {
            // This is the message text only. No recording time is compared with the counter clock
            // here.
            get { return Language.Message_OneOfRecordingTimeNotValidDueToEarlierThanCounterLocalDateTime; }
        }

        /// <summary>
        /// Gets the verifiying video counterlocaldatetime.
        /// </summary>
        /// <value>The verifiying video counterlocaldatetime.</value>
        public static string VerifiyingVideo_CounterLocalDateTime
        {
            get { return Language.Others_CounterLocalDateTime; }
        }

        /// <summary>
        /// Gets the verifiying video thisislocaldatetimeofcountanyvideoschedulepassedthistimewillnotberecorded.
        /// </summary>
        /// <value>The verifiying video thisislocaldatetimeofcountanyvideoschedulepassedthistimewillnotberecorded.</value>
        public static string VerifiyingVideo_ThisIsLocalDateTimeOfCountAnyVideoSchedulePassedThisTimeWillNotBeRecorded
        {
            // This is the only accessor read from the Tooltips_ group.
            get { return Language.Tooltips_ThisIsLocalDateTimeOfCountAnyVideoSchedulePassedThisTimeWillNotBeRecorded; }
        }

        /// <summary>
        /// Gets the verifiying video sun.
        /// </summary>
        /// <value>The verifiying video sun.</value>
        public static string VerifiyingVideo_Sun
        {
            // The abbreviations Day_Sun to Day_Sat are separate entries from the full day names
            // above.
            get { return Language.Day_Sun; }
        }

        /// <summary>
        /// Gets the verifiying video mon.
        /// </summary>
        /// <value>The verifiying video mon.</value>
        public static string VerifiyingVideo_Mon
        {
            get { return Language.Day_Mon; }
        }

        /// <summary>
        /// Gets the verifiying video tue.
        /// </summary>
        /// <value>The verifiying video tue.</value>
        public static string VerifiyingVideo_Tue
        {
            get { return Language.Day_Tue; }
        }

        /// <summary>
        /// Gets the verifiying video wed.
        /// </summary>
        /// <value>The verifiying video wed.</value>
        public static string VerifiyingVideo_Wed
        {
            get { return Language.Day_Wed; }
        }

        /// <summary>
        /// Gets the verifiying video thu.
        /// </summary>
        /// <value>The verifiying video thu.</value>
        public static string VerifiyingVideo_Thu
        {
            get { return Language.Day_Thu; }
        }

        /// <summary>
        /// Gets the verifiying video fri.
        /// </summary>
        /// <value>The verifiying video fri.</value>
        public static string VerifiyingVideo_Fri
        {
            get { return Language.Day_Fri; }
        }

        /// <summary>
        /// Gets the verifiying video sat.
        /// </summary>
        /// <value>The verifiying video sat.</value>
        public static string VerifiyingVideo_Sat
        {
            get { return Language.Day_Sat; }
        }

        /// <summary>Gets the verification file list.</summary>
        /// <value>The verification file list.</value>
        public static string VerifiyingVideo_VerificationFileList
        {
            // This is the only accessor read from the Title_ group.
            get { return Language.Title_VerificationFileList; }
        }
    }
}
