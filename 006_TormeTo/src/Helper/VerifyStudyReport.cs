namespace TormeTo.Helper
{
    using Language.Resources;

    /// <summary>Helper verification report.</summary>
    public static class VerifyStudyReport
    {
        /// <summary>Gets the verifies the study report show pending.</summary>
        /// <value>The verifies the study report show pending.</value>
        public static string VerifyStudyReport_ShowPending
        {
            // This is a property, not a cached field, so the resource lookup runs on every read
            // and follows the display language of the request that reads it. Copying the value
            // into a static readonly field would fix every later caller to the language of the
            // first one.
            get { return Language.Message_ShowPending; }
        }

        /// <summary>Gets the verifies the study report options.</summary>
        /// <value>The verifies the study report options.</value>
        public static string VerifyStudyReport_Options
        {
            // Others_ keys are generic words shared across pages. Editing the Others_Options text
            // changes every screen that uses it, not only this report.
            get { return Language.Others_Options; }
        }

        /// <summary>Gets the verifies the study report accuracy.</summary>
        /// <value>The verifies the study report accuracy.</value>
        public static string VerifyStudyReport_Accuracy
        {
            // The same Others_Accuracy key also backs VerifiiyingVideo_Accuracy, so both pages
            // always show one identical word.
            get { return Language.Others_Accuracy; }
        }

        /// <summary>Gets the verifies the study report accuracy certificate.</summary>
        /// <value>The verifies the study report accuracy certificate.</value>
        public static string VerifyStudyReport_AccuracyCertificate
        {
            // Certificate and report titles come from different resource groups, Message_ here and
            // ReportName_ below. They are separate entries and must be translated separately.
            get { return Language.Message_AccuracyCertificate; }
        }

        /// <summary>Gets the verifies the study report accuracy report.</summary>
        /// <value>The verifies the study report accuracy report.</value>
        public static string VerifyStudyReport_AccuracyReport
        {
            // This is read from the ReportName_ group rather than Others_ or Message_. Moving the
            // entry to another group means changing this accessor as well.
            get { return Language.ReportName_AccuracyReport; }
        }

        /// <summary>Gets the verify study report areyousureyouwanttodeletetheverificationreport.</summary>
        /// <value>The verify study report areyousureyouwanttodeletetheverificationreport.</value>
        public static string VerifyStudyReport_Areyousureyouwanttodeletetheverificationreport
        {
            // The resource key repeats the whole sentence, so rewording the text in the resource
            // file does not require renaming the key. Only a change to the key name breaks this
            // line.
            get { return Language.Message_Areyousureyouwanttodeletetheverificationreport; }
        }

        /// <summary>Gets the verifies the study report body.</summary>
        /// <value>The verifies the study report body.</value>
        public static string VerifyStudyReport_Body
        {
            // Body, Bottom, Left, Right and Top are plain word lookups with no layout logic.
            // Placement is decided wherever they are displayed.
            get { return Language.Others_Body; }
        }

        /// <summary>Gets the verifies the study report bottom.</summary>
        /// <value>The verifies the study report bottom.</value>
        public static string VerifyStudyReport_Bottom
        {
            // Others_Bottom is also returned by VerifiyingVideo_Bottom, so one translation serves
            // both classes.
            get { return Language.Others_Bottom; }
        }

        /// <summary>Gets the verifies the study report branch.</summary>
        /// <value>The verifies the study report branch.</value>
        public static string VerifyStudyReport_Branch
        {
            // Shared with VerifiyingVideo_Branch through the same Others_Branch key.
            get { return Language.Others_Branch; }
        }

        /// <summary>Gets the verifies the study report cancel.</summary>
        /// <value>The verifies the study report cancel.</value>
        public static string VerifyStudyReport_Cancel
        {
            // Shared with VerifiyingVideo_Cancel, so both dialogs always show the same label.
            get { return Language.Others_Cancel; }
        }

        /// <summary>Gets the name of the verifies the study report company.</summary>
        /// <value>The name of the verifies the study report company.</value>
        public static string VerifyStudyReport_CompanyName
        {
            // Message_CompanyName is a different key from Others_Company, which
            // VerifiyingVideo_Company uses. The two can be translated differently.
            get { return Language.Message_CompanyName; }
        }

        /// <summary>Gets the verifies the study report confirmation.</summary>
        /// <value>The verifies the study report confirmation.</value>
        public static string VerifyStudyReport_Confirmation
        {
            // Reads Others_Confirmation, which is a separate entry from Others_Confirm used by
            // VerifiyingVideo_Confirm.
            get { return Language.Others_Confirmation; }
        }

        /// <summary>Gets the name of the verifies the study report counter.</summary>
        /// <value>The name of the verifies the study report counter.</value>
        public static string VerifyStudyReport_CounterName
        {
            // Message_CounterName is its own key, distinct from Others_Counter and
            // Others_CounterSerial in the video helper.
            get { return Language.Message_CounterName; }
        }

        /// <summary>Gets the verify study report counter setting.</summary>
        /// <value>The verify study report counter setting.</value>
        public static string VerifyStudyReport_CounterSetting
        {
            // This is a label string only. No counter settings are read or changed here.
            get { return Language.Message_CounterSetting; }
        }

        /// <summary>Gets the verify study report dateand time.</summary>
        /// <value>The verify study report dateand time.</value>
        public static string VerifyStudyReport_DateandTime
        {
            // Comes from the Date_ group. VerifiyingVideo_DateTime reads Message_DateTime instead,
            // so the two labels can differ.
            get { return Language.Date_DateandTime; }
        }

        /// <summary>Gets the verifies the study report delete.</summary>
        /// <value>The verifies the study report delete.</value>
        public static string VerifyStudyReport_Delete
        {
            // Others_Delete is a single word. The full confirmation sentence is the separate
            // Areyousure… key above.
            get { return Language.Others_Delete; }
        }

        /// <summary>Gets the verify study report demo account.</summary>
        /// <value>The verify study report demo account.</value>
        public static string VerifyStudyReport_DemoAccount
        {
            // Message_DemoAccount is also returned by VerifiyingVideo_DemoAccount, so editing it
            // changes both pages.
            get { return Language.Message_DemoAccount; }
        }

        /// <summary>Gets the different.</summary>
        /// <value>The different.</value>
        public static string VerifyStudyReport_Different
        {
            // The expression-bodied getter behaves the same as the block-bodied ones around it. It
            // still does a fresh lookup on each read.
            get => Language.Others_Different;
        }

        /// <summary>Gets the verifies the study report email.</summary>
        /// <value>The verifies the study report email.</value>
        public static string VerifyStudyReport_Email
        {
            // This returns the word used as a label, not an address.
            get { return Language.Others_Email; }
        }

        /// <summary>Gets the verify study report emptytherecyclebin.</summary>
        /// <value>The verify study report emptytherecyclebin.</value>
        public static string VerifyStudyReport_Emptytherecyclebin
        {
            // Recycle-bin text lives in this report helper. Views that need it must reference
            // VerifyStudyReport, because the video helper has no accessor for it.
            get { return Language.Message_Emptytherecyclebin; }
        }

        /// <summary>Gets the verifies the study report in.</summary>
        /// <value>The verifies the study report in.</value>
        public static string VerifyStudyReport_In
        {
            // Metrics_In is shared with VerifiyingVideo_In. It is a different entry from
            // Message_InLine and Message_InOnly.
            get { return Language.Metrics_In; }
        }

        /// <summary>Gets the in line.</summary>
        /// <value>The in line.</value>
        public static string VerifyStudyReport_InLine
        {
            // Message_InLine is also returned by VerifiyingVideo_InLine, so both pages use one
            // translation.
            get => Language.Message_InLine;
        }

        /// <summary>Gets the verifies the study report left.</summary>
        /// <value>The verifies the study report left.</value>
        public static string VerifyStudyReport_Left
        {
            // Shared with VerifiyingVideo_Left through Others_Left.
            get { return Language.Others_Left; }
        }

        /// <summary>Gets the verify study report manual observation.</summary>
        /// <value>The verify study report manual observation.</value>
        public static string VerifyStudyReport_ManualObservation
        {
            // Message_ManualObservation is a separate key from Message_SystemCount. These are two
            // distinct labels on the report.
            get { return Language.Message_ManualObservation; }
        }

        /// <summary>Gets the verifies the study report masking.</summary>
        /// <value>The verifies the study report masking.</value>
        public static string VerifyStudyReport_Masking
        {
            // Others_Masking is a separate entry from Message_MaskingLine in the video helper.
            get { return Language.Others_Masking; }
        }

        /// <summary>Gets the verifies the study report minsize.</summary>
        /// <value>The verifies the study report minsize.</value>
        public static string VerifyStudyReport_Minsize
        {
            // This is the label text only. No size value is held or checked here.
            get { return Language.Message_Minsize; }
        }

        /// <summary>Gets the verifies the study report no.</summary>
        /// <value>The verifies the study report no.</value>
        public static string VerifyStudyReport_No
        {
            // Shared with VerifiyingVideo_No, so both classes show the same negative answer.
            get { return Language.Others_No; }
        }

        /// <summary>Gets the verifies the study report out.</summary>
        /// <value>The verifies the study report out.</value>
        public static string VerifyStudyReport_Out
        {
            // Metrics_Out is shared with VerifiyingVideo_Out.
            get { return Language.Metrics_Out; }
        }

        /// <summary>Gets the out line.</summary>
        /// <value>The out line.</value>
        public static string VerifyStudyReport_OutLine
        {
            // Message_OutLine is also returned by VerifiyingVideo_OutLine.
            get => Language.Message_OutLine;
        }

        /// <summary>Gets the verifies the study report pdf.</summary>
        /// <value>The verifies the study report pdf.</value>
        public static string VerifyStudyReport_PDF
        {
            // Others_PDF is shared with VerifiyingVideo_PDF. Message_SaveasPDF below is a
            // separate, longer entry.
            get { return Language.Others_PDF; }
        }

        /// <summary>Gets the verifies the study report radius.</summary>
        /// <value>The verifies the study report radius.</value>
        public static string VerifyStudyReport_Radius
        {
            // Others_Radius is a plain word lookup with no numeric value attached.
            get { return Language.Others_Radius; }
        }

        /// <summary>Gets the verifies the study report right.</summary>
        /// <value>The verifies the study report right.</value>
        public static string VerifyStudyReport_Right
        {
            // Shared with VerifiyingVideo_Right through Others_Right.
            get { return Language.Others_Right; }
        }

        /// <summary>Gets the verifies the study report saveasPDF.</summary>
        /// <value>The verifies the study report saveasPDF.</value>
        public static string VerifyStudyReport_SaveasPDF
        {
            // This is a separate key from Others_PDF, so the action text and the format name are
            // translated independently.
            get { return Language.Message_SaveasPDF; }
        }

        /// <summary>Gets the verifies the study report send.</summary>
        /// <value>The verifies the study report send.</value>
        public static string VerifyStudyReport_Send
        {
            // Others_Send is the button label only. Nothing is sent by this accessor.
            get { return Language.Others_Send; }
        }

        /// <summary>Gets the verify study report shoulderwidth.</summary>
        /// <value>The verify study report shoulderwidth.</value>
        public static string VerifyStudyReport_Shoulderwidth
        {
            // Message_Shoulderwidth is label text only. No width value is held or checked here.
            get { return Language.Message_Shoulderwidth; }
        }

        /// <summary>Gets the verifies the study report subject.</summary>
        /// <value>The verifies the study report subject.</value>
        public static string VerifyStudyReport_Subject
        {
            // Others_Subject, together with Email and To, supplies the labels for sending a
            // report.
            get { return Language.Others_Subject; }
        }

        /// <summary>Gets the verifies the study report summary.</summary>
        /// <value>The verifies the study report summary.</value>
        public static string VerifyStudyReport_Summary
        {
            // Others_Summary is a different key from Message_ReportSummary used by
            // VerifiyingVideo_ReportSummary.
            get { return Language.Others_Summary; }
        }

        /// <summary>Gets the name of the verify study report system count.</summary>
        /// <value>The name of the verify study report system count.</value>
        public static string VerifyStudyReport_SystemCount
        {
            // Message_SystemCount is also returned by VerifiyingVideo_SystemCount, so changing it
            // affects both helpers.
            get { return Language.Message_SystemCount; }
        }

        /// <summary>Gets the verifies the study report to.</summary>
        /// <value>The verifies the study report to.</value>
        public static string VerifyStudyReport_To
        {
            // Others_To is a single word. Its meaning depends on where a view places it.
            get { return Language.Others_To; }
        }

        /// <summary>Gets the verifies the study report top.</summary>
        /// <value>The verifies the study report top.</value>
        public static string VerifyStudyReport_Top
        {
            // Shared with VerifiyingVideo_Top through Others_Top.
            get { return Language.Others_Top; }
        }

        /// <summary>Gets the verify study report verifiedby.</summary>
        /// <value>The verify study report verifiedby.</value>
        public static string VerifyStudyReport_Verifiedby
        {
            // Message_Verifiedby is a different key from Message_Verifyby used in the video
            // helper.
            get { return Language.Message_Verifiedby; }
        }

        /// <summary>Gets the verify study report verified date.</summary>
        /// <value>The verify study report verified date.</value>
        public static string VerifyStudyReport_VerifiedDate
        {
            // Reads from the Message_ group, not the Date_ group used by DateandTime above.
            get { return Language.Message_VerifiedDate; }
        }

        /// <summary>Gets the verify study report video logs.</summary>
        /// <value>The verify study report video logs.</value>
        public static string VerifyStudyReport_VideoLogs
        {
            // Message_VideoLogs has no counterpart accessor in VerifiyingVideo.
            get { return Language.Message_VideoLogs; }
        }

        /// <summary>Gets the verifies the study report yes.</summary>
        /// <value>The verifies the study report yes.</value>
        public static string VerifyStudyReport_Yes
        {
            // Shared with VerifiyingVideo_Yes through Others_Yes.
            get { return Language.Others_Yes; }
        }
    }
}
