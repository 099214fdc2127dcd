namespace Language.Resources {
    using System;
    /// <summary>
    ///  Language Resources
    /// </summary>
    public partial class Language {

        /// <summary>
        ///   Looks up a localized string similar to Username field is required.
        /// </summary>
        public static string Message_Usernamefieldisrequired {
            get {
                return ResourceManager.GetString("Message_Usernamefieldisrequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Username incorrect.
        /// </summary>
        public static string Message_UsernameIncorrect {
            get {
                return ResourceManager.GetString("Message_UsernameIncorrect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Username or email do not exist, please retype.
        /// </summary>
        public static string Message_UsernameoremailDoesnotexist {
            get {
                return ResourceManager.GetString("Message_UsernameoremailDoesnotexist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User updated.
        /// </summary>
        public static string Message_Userupdated {
            get {
                return ResourceManager.GetString("Message_Userupdated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (Usually retailer will use the location as the branch name).
        /// </summary>
        public static string Message_Usuallyretailerwillusethelocationasthebranchname {
            get {
                return ResourceManager.GetString("Message_Usuallyretailerwillusethelocationasthebranchname", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Validate Account.
        /// </summary>
        public static string Message_ValidateAccount {
            get {
                return ResourceManager.GetString("Message_ValidateAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validating document content.
        /// </summary>
        public static string Message_ValidatingDocumentContent {
            get {
                return ResourceManager.GetString("Message_ValidatingDocumentContent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Validating Reseller ID....
        /// </summary>
        public static string Message_ValidatingResellerID {
            get {
                return ResourceManager.GetString("Message_ValidatingResellerID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Validation Error.
        /// </summary>
        public static string Message_ValidationError {
            get {
                return ResourceManager.GetString("Message_ValidationError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please make sure all date time has been selected.
        /// </summary>
        public static string Message_ValueDateTimeCannotBeEmpty {
            get {
                return ResourceManager.GetString("Message_ValueDateTimeCannotBeEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value must be numeric.
        /// </summary>
        public static string Message_Valuesmustbenumeric {
            get {
                return ResourceManager.GetString("Message_Valuesmustbenumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Varience Versus LW.
        /// </summary>
        public static string Message_VarienceVersusLastWeek {
            get {
                return ResourceManager.GetString("Message_VarienceVersusLastWeek", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to % Varience Versus Same Day LW.
        /// </summary>
        public static string Message_VarienceVersusSameDayLastWeek {
            get {
                return ResourceManager.GetString("Message_VarienceVersusSameDayLastWeek", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This report only available on client server.
        /// </summary>
        public static string Message_VerificationReportOnlyOnClientServer {
            get {
                return ResourceManager.GetString("Message_VerificationReportOnlyOnClientServer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verification Report Summary.
        /// </summary>
        public static string Message_VerificationReportSummary {
            get {
                return ResourceManager.GetString("Message_VerificationReportSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verification Study.
        /// </summary>
        public static string Message_VerificationStudy {
            get {
                return ResourceManager.GetString("Message_VerificationStudy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verified.
        /// </summary>
        public static string Message_Verified {
            get {
                return ResourceManager.GetString("Message_Verified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verified by.
        /// </summary>
        public static string Message_Verifiedby {
            get {
                return ResourceManager.GetString("Message_Verifiedby", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verified Date.
        /// </summary>
        public static string Message_VerifiedDate {
            get {
                return ResourceManager.GetString("Message_VerifiedDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verify by.
        /// </summary>
        public static string Message_Verifyby {
            get {
                return ResourceManager.GetString("Message_Verifyby", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Verifying video....
        /// </summary>
        public static string Message_VerifyingVideo {
            get {
                return ResourceManager.GetString("Message_VerifyingVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Logs.
        /// </summary>
        public static string Message_VideoLogs {
            get {
                return ResourceManager.GetString("Message_VideoLogs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video Status.
        /// </summary>
        public static string Message_VideoStatus {
            get {
                return ResourceManager.GetString("Message_VideoStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video Uploading Time.
        /// </summary>
        public static string Message_VideoUploadingTime {
            get {
                return ResourceManager.GetString("Message_VideoUploadingTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Video would be.
        /// </summary>
        public static string Message_Videowouldbe {
            get {
                return ResourceManager.GetString("Message_Videowouldbe", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} View Accuracy Report.
        /// </summary>
        public static string Message_ViewAccuracyReport {
            get {
                return ResourceManager.GetString("Message_ViewAccuracyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Report.
        /// </summary>
        public static string Message_ViewReport {
            get {
                return ResourceManager.GetString("Message_ViewReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to What is the device warranty expiry date?.
        /// </summary>
        public static string Message_WarrantyExpiryDate {
            get {
                return ResourceManager.GetString("Message_WarrantyExpiryDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conversion for {0} to {1}.
        /// </summary>
        public static string Message_WeeklyConversion {
            get {
                return ResourceManager.GetString("Message_WeeklyConversion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to What firmware version of the new counter is being replaced?.
        /// </summary>
        public static string Message_WhatFirmwareVersionOfNewCounterIsBeingReplaced {
            get {
                return ResourceManager.GetString("Message_WhatFirmwareVersionOfNewCounterIsBeingReplaced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to wifi min value.
        /// </summary>
        public static string Message_WifiMinValue {
            get {
                return ResourceManager.GetString("Message_WifiMinValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wifi Threshold.
        /// </summary>
        public static string Message_WifiThreshold {
            get {
                return ResourceManager.GetString("Message_WifiThreshold", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You are not authorized to view this floor plan.
        /// </summary>
        public static string Message_YouAreNotAuthorizedToViewThisFloorPlan {
            get {
                return ResourceManager.GetString("Message_YouAreNotAuthorizedToViewThisFloorPlan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You can&apos;t upload any more files.
        /// </summary>
        public static string Message_YouCanNotUploadAnyMoreFiles {
            get {
                return ResourceManager.GetString("Message_YouCanNotUploadAnyMoreFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You can&apos;t provide both &apos;acceptedFiles&apos; and &apos;acceptedMimeTypes&apos;. &apos;acceptedMimeTypes&apos; will be ignored..
        /// </summary>
        public static string Message_YouCantProvideBothAcceptedFilesAndAcceptedMimeTypes {
            get {
                return ResourceManager.GetString("Message_YouCantProvideBothAcceptedFilesAndAcceptedMimeTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can&apos;t upload files of this type..
        /// </summary>
        public static string Message_YouCantUploadFilesOfThisType {
            get {
                return ResourceManager.GetString("Message_YouCantUploadFilesOfThisType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have scheduled video out of operating hours.
        /// </summary>
        public static string Message_YouHaveScheduledVideoOutOfOperatingHours {
            get {
                return ResourceManager.GetString("Message_YouHaveScheduledVideoOutOfOperatingHours", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You have selected.
        /// </summary>
        public static string Message_YouHaveSelected {
            get {
                return ResourceManager.GetString("Message_YouHaveSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please press Save to register counter coordinates or your change will be lost..
        /// </summary>
        public static string Message_YouHaveUnsavedCounterCoordinate {
            get {
                return ResourceManager.GetString("Message_YouHaveUnsavedCounterCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you may download the.
        /// </summary>
        public static string Message_YouMayDownloadThe {
            get {
                return ResourceManager.GetString("Message_YouMayDownloadThe", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You may download the sample CSV file to use as a guide to preparing a CSV file containing a list of employees..
        /// </summary>
        public static string Message_YoumaydownloadthesampleCSVfile {
            get {
                return ResourceManager.GetString("Message_YoumaydownloadthesampleCSVfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your browser does not support drag&apos;n&apos;drop file uploads..
        /// </summary>
        public static string Message_YourBrowserDoesNotSupportDragNDropFileUploads {
            get {
                return ResourceManager.GetString("Message_YourBrowserDoesNotSupportDragNDropFileUploads", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your ftp details.
        /// </summary>
        public static string Message_YourFTPDetails {
            get {
                return ResourceManager.GetString("Message_YourFTPDetails", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your scheduled video(s) is out of operating hours.
        /// </summary>
        public static string Message_YourScheduledVideoSIsOutOfOperatingHours {
            get {
                return ResourceManager.GetString("Message_YourScheduledVideoSIsOutOfOperatingHours", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone and Floor Plan Has been Updated Successfully.
        /// </summary>
        public static string Message_ZoneAndFloorPlanHasBeenUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Message_ZoneAndFloorPlanHasBeenUpdatedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone and Floor Plan Has not been Updated Successfully. The following are found:
        ///(1) You may add these devices into device monitoring list before proceed device mapping; or
        ///(2) Please remove the devices from Device and Zone Mapping and floor plan mapping..
        /// </summary>
        public static string Message_ZoneAndFloorPlanHasNotBeenUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("Message_ZoneAndFloorPlanHasNotBeenUpdatedSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to leave now ?.
        /// </summary>
        public static string Messsage_Yousureyouwanttoleave {
            get {
                return ResourceManager.GetString("Messsage_Yousureyouwanttoleave", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to After Upgrade (d).
        /// </summary>
        public static string Metrics_AfterUpgrade {
            get {
                return ResourceManager.GetString("Metrics_AfterUpgrade", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Area Tag.
        /// </summary>
        public static string Metrics_AreaTag {
            get {
                return ResourceManager.GetString("Metrics_AreaTag", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Dwell Time.
        /// </summary>
        public static string Metrics_AverageDwellTime {
            get {
                return ResourceManager.GetString("Metrics_AverageDwellTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Avg. Number of Visitor.
        /// </summary>
        public static string Metrics_AverageNoofVisitor {
            get {
                return ResourceManager.GetString("Metrics_AverageNoofVisitor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Outside Traffic.
        /// </summary>
        public static string Metrics_AverageOutsideTraffic {
            get {
                return ResourceManager.GetString("Metrics_AverageOutsideTraffic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Queue Time.
        /// </summary>
        public static string Metrics_AverageQueueTime {
            get {
                return ResourceManager.GetString("Metrics_AverageQueueTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ROI Dwell Time.
        /// </summary>
        public static string Metrics_AverageROIDwellTime {
            get {
                return ResourceManager.GetString("Metrics_AverageROIDwellTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Sales Volume.
        /// </summary>
        public static string Metrics_AverageSalesVolume {
            get {
                return ResourceManager.GetString("Metrics_AverageSalesVolume", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Transaction Value.
        /// </summary>
        public static string Metrics_AverageTransactionValue {
            get {
                return ResourceManager.GetString("Metrics_AverageTransactionValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn-In Rate.
        /// </summary>
        public static string Metrics_AverageTurnInRate {
            get {
                return ResourceManager.GetString("Metrics_AverageTurnInRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Visit Duration.
        /// </summary>
        public static string Metrics_AverageVisitDuration {
            get {
                return ResourceManager.GetString("Metrics_AverageVisitDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Average Visit Duration (mins).
        /// </summary>
        public static string Metrics_AverageVisitDurationmins {
            get {
                return ResourceManager.GetString("Metrics_AverageVisitDurationmins", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Avg New Customer.
        /// </summary>
        public static string Metrics_AvgNewCustomer {
            get {
                return ResourceManager.GetString("Metrics_AvgNewCustomer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Avg Queue Duration.
        /// </summary>
        public static string Metrics_AvgQueueDuration {
            get {
                return ResourceManager.GetString("Metrics_AvgQueueDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Avg Returning Customer.
        /// </summary>
        public static string Metrics_AvgReturningCustomer {
            get {
                return ResourceManager.GetString("Metrics_AvgReturningCustomer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Avg Visit Duration.
        /// </summary>
        public static string Metrics_AvgVisitDuration {
            get {
                return ResourceManager.GetString("Metrics_AvgVisitDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Avg Visitor Count.
        /// </summary>
        public static string Metrics_AvgVisitorCount {
            get {
                return ResourceManager.GetString("Metrics_AvgVisitorCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Before Upgrade (d).
        /// </summary>
        public static string Metrics_BeforeUpgrade {
            get {
                return ResourceManager.GetString("Metrics_BeforeUpgrade", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Below queue threshold.
        /// </summary>
        public static string Metrics_BelowQueueThreshold {
            get {
                return ResourceManager.GetString("Metrics_BelowQueueThreshold", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Camera Error.
        /// </summary>
        public static string Metrics_CameraError {
            get {
                return ResourceManager.GetString("Metrics_CameraError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Changes (%).
        /// </summary>
        public static string Metrics_ChangesPercentage {
            get {
                return ResourceManager.GetString("Metrics_ChangesPercentage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Counter Heatmap Metrics.
        /// </summary>
        public static string Metrics_CounterHeatmapMetrics {
            get {
                return ResourceManager.GetString("Metrics_CounterHeatmapMetrics", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cross Shopper.
        /// </summary>
        public static string Metrics_CrossShopper {
            get {
                return ResourceManager.GetString("Metrics_CrossShopper", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Avg Dwell Time.
        /// </summary>
        public static string Metrics_CustomerServiceHeatMapAvgDwell {
            get {
                return ResourceManager.GetString("Metrics_CustomerServiceHeatMapAvgDwell", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Daily Engaged Customer.
        /// </summary>
        public static string Metrics_DailyEngagedCustomer {
            get {
                return ResourceManager.GetString("Metrics_DailyEngagedCustomer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Daily Passer By Traffic.
        /// </summary>
        public static string Metrics_DailyPasserBy {
            get {
                return ResourceManager.GetString("Metrics_DailyPasserBy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Daily Queue Distribution.
        /// </summary>
        public static string Metrics_DailyQueueDistribution {
            get {
                return ResourceManager.GetString("Metrics_DailyQueueDistribution", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Daily ROI Engaged Customer.
        /// </summary>
        public static string Metrics_DailyROIEngagedCustomer {
            get {
                return ResourceManager.GetString("Metrics_DailyROIEngagedCustomer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Daily ROI Passer By Traffic.
        /// </summary>
        public static string Metrics_DailyROIPasserBy {
            get {
                return ResourceManager.GetString("Metrics_DailyROIPasserBy", resourceCulture);
            }
        }

        public static string Metrics_DayTotal {
            get {
                return ResourceManager.GetString("Metrics_DayTotal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visit Duration.
        /// </summary>
        public static string Metrics_DwellTime {
            get {
                return ResourceManager.GetString("Metrics_DwellTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Engaged.
        /// </summary>
        public static string Metrics_Engaged {
            get {
                return ResourceManager.GetString("Metrics_Engaged", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Engaged Customer.
        /// </summary>
        public static string Metrics_EngagedCustomer {
            get {
                return ResourceManager.GetString("Metrics_EngagedCustomer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Floor Plan.
        /// </summary>
        public static string Metrics_FloorPlan {
            get {
                return ResourceManager.GetString("Metrics_FloorPlan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Footfall Count.
        /// </summary>
        public static string Metrics_Footfall {
            get {
                return ResourceManager.GetString("Metrics_Footfall", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Footfall Count (Daily).
        /// </summary>
        public static string Metrics_FootfallDaily {
            get {
                return ResourceManager.GetString("Metrics_FootfallDaily", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Footfall Count (Hourly).
        /// </summary>
        public static string Metrics_FootfallHourly {
            get {
                return ResourceManager.GetString("Metrics_FootfallHourly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Footfall Count per Region.
        /// </summary>
        public static string Metrics_FootfallPerRegion {
            get {
                return ResourceManager.GetString("Metrics_FootfallPerRegion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Footfall Count Summary.
        /// </summary>
        public static string Metrics_FootfallSummary {
            get {
                return ResourceManager.GetString("Metrics_FootfallSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Footfall Count Trend.
        /// </summary>
        public static string Metrics_FootfallTrend {
            get {
                return ResourceManager.GetString("Metrics_FootfallTrend", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Heatmap Metrics.
        /// </summary>
        public static string Metrics_HeatmapMetrics {
            get {
                return ResourceManager.GetString("Metrics_HeatmapMetrics", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Highest Visitors.
        /// </summary>
        public static string Metrics_HighestVisitors {
            get {
                return ResourceManager.GetString("Metrics_HighestVisitors", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hourly Passer By Traffic.
        /// </summary>
        public static string Metrics_HourlyPasserBy {
            get {
                return ResourceManager.GetString("Metrics_HourlyPasserBy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to In.
        /// </summary>
        public static string Metrics_In {
            get {
                return ResourceManager.GetString("Metrics_In", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last 12 Months.
        /// </summary>
        public static string Metrics_Last12Months {
            get {
                return ResourceManager.GetString("Metrics_Last12Months", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Year Returning Rate.
        /// </summary>
        public static string Metrics_LastYearReturningRate {
            get {
                return ResourceManager.GetString("Metrics_LastYearReturningRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Last Year Same Month.
        /// </summary>
        public static string Metrics_LastYearSameMonth {
            get {
                return ResourceManager.GetString("Metrics_LastYearSameMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Year Visitor.
        /// </summary>
        public static string Metrics_LastYearVisitor {
            get {
                return ResourceManager.GetString("Metrics_LastYearVisitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latest Data Before / After Update.
        /// </summary>
        public static string Metrics_LatestDataBeforeAfterUpdate {
            get {
                return ResourceManager.GetString("Metrics_LatestDataBeforeAfterUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Longest Queue.
        /// </summary>
        public static string Metrics_LongestQueue {
            get {
                return ResourceManager.GetString("Metrics_LongestQueue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Longest Waiting Time.
        /// </summary>
        public static string Metrics_LongestWaitingTime {
            get {
                return ResourceManager.GetString("Metrics_LongestWaitingTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Memory.
        /// </summary>
        public static string Metrics_Memory {
            get {
                return ResourceManager.GetString("Metrics_Memory", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Memory Storage.
        /// </summary>
        public static string Metrics_MemoryStorage {
            get {
                return ResourceManager.GetString("Metrics_MemoryStorage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Metrics.
        /// </summary>
        public static string Metrics_Metrics {
            get {
                return ResourceManager.GetString("Metrics_Metrics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly Revenue Per Visitor.
        /// </summary>
        public static string Metrics_Monthlyofrevenuepervisitor {
            get {
                return ResourceManager.GetString("Metrics_Monthlyofrevenuepervisitor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Customer.
        /// </summary>
        public static string Metrics_NewCustomer {
            get {
                return ResourceManager.GetString("Metrics_NewCustomer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Visitors.
        /// </summary>
        public static string Metrics_NewVisitors {
            get {
                return ResourceManager.GetString("Metrics_NewVisitors", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No. of Visitor.
        /// </summary>
        public static string Metrics_NoofVisitor {
            get {
                return ResourceManager.GetString("Metrics_NoofVisitor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of Transaction.
        /// </summary>
        public static string Metrics_NumberofTransaction {
            get {
                return ResourceManager.GetString("Metrics_NumberofTransaction", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Out.
        /// </summary>
        public static string Metrics_Out {
            get {
                return ResourceManager.GetString("Metrics_Out", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Outside Opportunity.
        /// </summary>
        public static string Metrics_OutsideOpportunity {
            get {
                return ResourceManager.GetString("Metrics_OutsideOpportunity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Outside Traffic.
        /// </summary>
        public static string Metrics_OutsideTraffic {
            get {
                return ResourceManager.GetString("Metrics_OutsideTraffic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passer By.
        /// </summary>
        public static string Metrics_PasserBy {
            get {
                return ResourceManager.GetString("Metrics_PasserBy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Percentage.
        /// </summary>
        public static string Metrics_Percentage {
            get {
                return ResourceManager.GetString("Metrics_Percentage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Predicted No Of Visitor.
        /// </summary>
        public static string Metrics_PredictedNoOfVisitor {
            get {
                return ResourceManager.GetString("Metrics_PredictedNoOfVisitor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Queue Duration.
        /// </summary>
        public static string Metrics_QueueDuration {
            get {
                return ResourceManager.GetString("Metrics_QueueDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RaspiCam Not Running Count.
        /// </summary>
        public static string Metrics_RaspiCamNotRunningCount {
            get {
                return ResourceManager.GetString("Metrics_RaspiCamNotRunningCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reboot Count.
        /// </summary>
        public static string Metrics_RebootCount {
            get {
                return ResourceManager.GetString("Metrics_RebootCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Returning Customer.
        /// </summary>
        public static string Metrics_ReturningCustomer {
            get {
                return ResourceManager.GetString("Metrics_ReturningCustomer", resourceCulture);
            }
        }

        public static string Metrics_ReturningRate {
            get {
                return ResourceManager.GetString("Metrics_ReturningRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Returning Rate(%).
        /// </summary>
        public static string Metrics_ReturningRateprecent {
            get {
                return ResourceManager.GetString("Metrics_ReturningRateprecent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revenue Per Visitor.
        /// </summary>
        public static string Metrics_RevenuePerVisitor {
            get {
                return ResourceManager.GetString("Metrics_RevenuePerVisitor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Revenue Per Visitor.
        /// </summary>
        public static string Metrics_RevenuePerVistior {
            get {
                return ResourceManager.GetString("Metrics_RevenuePerVistior", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ROI Avg Dwell Time.
        /// </summary>
        public static string Metrics_ROICustomerServiceHeatMapAvgDwell {
            get {
                return ResourceManager.GetString("Metrics_ROICustomerServiceHeatMapAvgDwell", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ROI Dwell Time.
        /// </summary>
        public static string Metrics_ROIDwellTime {
            get {
                return ResourceManager.GetString("Metrics_ROIDwellTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ROI Engaged.
        /// </summary>
        public static string Metrics_ROIEngaged {
            get {
                return ResourceManager.GetString("Metrics_ROIEngaged", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ROI Engaged Customer.
        /// </summary>
        public static string Metrics_ROIEngagedCustomer {
            get {
                return ResourceManager.GetString("Metrics_ROIEngagedCustomer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ROI Passer By.
        /// </summary>
        public static string Metrics_ROIPasserBy {
            get {
                return ResourceManager.GetString("Metrics_ROIPasserBy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sales.
        /// </summary>
        public static string Metrics_Sales {
            get {
                return ResourceManager.GetString("Metrics_Sales", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sales Amount.
        /// </summary>
        public static string Metrics_SalesAmount {
            get {
                return ResourceManager.GetString("Metrics_SalesAmount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sales Conversion.
        /// </summary>
        public static string Metrics_SalesConversion {
            get {
                return ResourceManager.GetString("Metrics_SalesConversion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sales Conversion by Week of Month.
        /// </summary>
        public static string Metrics_SalesConversionbyWeek {
            get {
                return ResourceManager.GetString("Metrics_SalesConversionbyWeek", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sales Conversion(%).
        /// </summary>
        public static string Metrics_SalesConversionpercent {
            get {
                return ResourceManager.GetString("Metrics_SalesConversionpercent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sales Data.
        /// </summary>
        public static string Metrics_SalesData {
            get {
                return ResourceManager.GetString("Metrics_SalesData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sales Value.
        /// </summary>
        public static string Metrics_SalesValue {
            get {
                return ResourceManager.GetString("Metrics_SalesValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sales Volume.
        /// </summary>
        public static string Metrics_SalesVolume {
            get {
                return ResourceManager.GetString("Metrics_SalesVolume", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Staff Ratio.
        /// </summary>
        public static string Metrics_StaffRatio {
            get {
                return ResourceManager.GetString("Metrics_StaffRatio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Staff Respond Time.
        /// </summary>
        public static string Metrics_StaffRespondTime {
            get {
                return ResourceManager.GetString("Metrics_StaffRespondTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Staff Serve Time.
        /// </summary>
        public static string Metrics_StaffServeTime {
            get {
                return ResourceManager.GetString("Metrics_StaffServeTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Storage.
        /// </summary>
        public static string Metrics_Storage {
            get {
                return ResourceManager.GetString("Metrics_Storage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Store Sales Conversion.
        /// </summary>
        public static string Metrics_StoreSalesConversion {
            get {
                return ResourceManager.GetString("Metrics_StoreSalesConversion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This Year Returning Rate.
        /// </summary>
        public static string Metrics_ThisYearReturningRate {
            get {
                return ResourceManager.GetString("Metrics_ThisYearReturningRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This Year Visitor.
        /// </summary>
        public static string Metrics_ThisYearVisitor {
            get {
                return ResourceManager.GetString("Metrics_ThisYearVisitor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total Sales Amount.
        /// </summary>
        public static string Metrics_TotalSalesAmount {
            get {
                return ResourceManager.GetString("Metrics_TotalSalesAmount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total Sales Volume.
        /// </summary>
        public static string Metrics_TotalSalesVolume {
            get {
                return ResourceManager.GetString("Metrics_TotalSalesVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction.
        /// </summary>
        public static string Metrics_TotalTransactionQty {
            get {
                return ResourceManager.GetString("Metrics_TotalTransactionQty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Transaction Value.
        /// </summary>
        public static string Metrics_TotalTransactionValue {
            get {
                return ResourceManager.GetString("Metrics_TotalTransactionValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total Visitor Count.
        /// </summary>
        public static string Metrics_TotalVisitorCount {
            get {
                return ResourceManager.GetString("Metrics_TotalVisitorCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total Visitors.
        /// </summary>
        public static string Metrics_TotalVisitors {
            get {
                return ResourceManager.GetString("Metrics_TotalVisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traffic.
        /// </summary>
        public static string Metrics_Traffic {
            get {
                return ResourceManager.GetString("Metrics_Traffic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Traffic Data (IN).
        /// </summary>
        public static string Metrics_TrafficDataIN {
            get {
                return ResourceManager.GetString("Metrics_TrafficDataIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Traffic Profile.
        /// </summary>
        public static string Metrics_TrafficProfile {
            get {
                return ResourceManager.GetString("Metrics_TrafficProfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transaction.
        /// </summary>
        public static string Metrics_TransactionCount {
            get {
                return ResourceManager.GetString("Metrics_TransactionCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transaction Quantity.
        /// </summary>
        public static string Metrics_TransactionQuantity {
            get {
                return ResourceManager.GetString("Metrics_TransactionQuantity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Turn-In Rate.
        /// </summary>
        public static string Metrics_TurnInRate {
            get {
                return ResourceManager.GetString("Metrics_TurnInRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to
        ///&apos;Turn-In&apos; &apos;Visitor In&apos; divide by &apos;Passer By&apos; is a manner to gauge how attractive is a store compared to others. The higher the Rate the better..
        /// </summary>
        public static string Metrics_TurnInRatePercent {
            get {
                return ResourceManager.GetString("Metrics_TurnInRatePercent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value (IN).
        /// </summary>
        public static string Metrics_ValueIn {
            get {
                return ResourceManager.GetString("Metrics_ValueIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value (Out).
        /// </summary>
        public static string Metrics_ValueOut {
            get {
                return ResourceManager.GetString("Metrics_ValueOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visit Duration.
        /// </summary>
        public static string Metrics_VisitDuration {
            get {
                return ResourceManager.GetString("Metrics_VisitDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visit Duration (mins).
        /// </summary>
        public static string Metrics_VisitDurationMins {
            get {
                return ResourceManager.GetString("Metrics_VisitDurationMins", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visit Duration (mins).
        /// </summary>
        public static string Metrics_VisitDurationminutes {
            get {
                return ResourceManager.GetString("Metrics_VisitDurationminutes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor.
        /// </summary>
        public static string Metrics_Visitor {
            get {
                return ResourceManager.GetString("Metrics_Visitor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Behavior Overview.
        /// </summary>
        public static string Metrics_VisitorBehaviorOverview {
            get {
                return ResourceManager.GetString("Metrics_VisitorBehaviorOverview", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Count.
        /// </summary>
        public static string Metrics_VisitorCount {
            get {
                return ResourceManager.GetString("Metrics_VisitorCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Count and Outside Traffic.
        /// </summary>
        public static string Metrics_VisitorCountandOutsideTraffic {
            get {
                return ResourceManager.GetString("Metrics_VisitorCountandOutsideTraffic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Count by Day.
        /// </summary>
        public static string Metrics_VisitorCountByDay {
            get {
                return ResourceManager.GetString("Metrics_VisitorCountByDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Count by Hour.
        /// </summary>
        public static string Metrics_VisitorCountByHour {
            get {
                return ResourceManager.GetString("Metrics_VisitorCountByHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visitor Count by Week.
        /// </summary>
        public static string Metrics_VisitorCountByWeek {
            get {
                return ResourceManager.GetString("Metrics_VisitorCountByWeek", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Counts.
        /// </summary>
        public static string Metrics_VisitorCounts {
            get {
                return ResourceManager.GetString("Metrics_VisitorCounts", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Duration (Minutes).
        /// </summary>
        public static string Metrics_VisitorDuration {
            get {
                return ResourceManager.GetString("Metrics_VisitorDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor In.
        /// </summary>
        public static string Metrics_VisitorIn {
            get {
                return ResourceManager.GetString("Metrics_VisitorIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Out.
        /// </summary>
        public static string Metrics_VisitorOut {
            get {
                return ResourceManager.GetString("Metrics_VisitorOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Profile.
        /// </summary>
        public static string Metrics_VisitorProfile {
            get {
                return ResourceManager.GetString("Metrics_VisitorProfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Visitor Rate(%).
        /// </summary>
        public static string Metrics_VisitorRate {
            get {
                return ResourceManager.GetString("Metrics_VisitorRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wifi.
        /// </summary>
        public static string Metrics_Wifi {
            get {
                return ResourceManager.GetString("Metrics_Wifi", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Wifi Not Running Count.
        /// </summary>
        public static string Metrics_WifiNotRunningCount {
            get {
                return ResourceManager.GetString("Metrics_WifiNotRunningCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wifi Value (IN).
        /// </summary>
        public static string Metrics_WifiValueIn {
            get {
                return ResourceManager.GetString("Metrics_WifiValueIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone Count.
        /// </summary>
        public static string Metrics_ZoneCount {
            get {
                return ResourceManager.GetString("Metrics_ZoneCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send email attempt.
        /// </summary>
        public static string NewWeeklyStandardReport_EmailSendAttempt {
            get {
                return ResourceManager.GetString("NewWeeklyStandardReport_EmailSendAttempt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email sending.
        /// </summary>
        public static string NewWeeklyStandardReport_EmailSending {
            get {
                return ResourceManager.GetString("NewWeeklyStandardReport_EmailSending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Areas.
        /// </summary>
        public static string Option_AllAreas {
            get {
                return ResourceManager.GetString("Option_AllAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campaign Configuration.
        /// </summary>
        public static string Option_CampaignConfiguration {
            get {
                return ResourceManager.GetString("Option_CampaignConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latest :.
        /// </summary>
        public static string Other_LatestUpdatedDate {
            get {
                return ResourceManager.GetString("Other_LatestUpdatedDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notification.
        /// </summary>
        public static string Other_Notification {
            get {
                return ResourceManager.GetString("Other_Notification", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Others.
        /// </summary>
        public static string Others {
            get {
                return ResourceManager.GetString("Others", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to or over.
        /// </summary>
        public static string Others__Over {
            get {
                return ResourceManager.GetString("Others__Over", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Settings.
        /// </summary>
        public static string Others_AccountSetting {
            get {
                return ResourceManager.GetString("Others_AccountSetting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Account Type.
        /// </summary>
        public static string Others_AccountType {
            get {
                return ResourceManager.GetString("Others_AccountType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accuracy.
        /// </summary>
        public static string Others_Accuracy {
            get {
                return ResourceManager.GetString("Others_Accuracy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accuracy Audit.
        /// </summary>
        public static string Others_Accuracy_Audit {
            get {
                return ResourceManager.GetString("Others_Accuracy_Audit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Action.
        /// </summary>
        public static string Others_Action {
            get {
                return ResourceManager.GetString("Others_Action", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Activated.
        /// </summary>
        public static string Others_Activated {
            get {
                return ResourceManager.GetString("Others_Activated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        public static string Others_Active {
            get {
                return ResourceManager.GetString("Others_Active", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string Others_Add {
            get {
                return ResourceManager.GetString("Others_Add", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Device.
        /// </summary>
        public static string Others_AddCounterPage {
            get {
                return ResourceManager.GetString("Others_AddCounterPage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add New Area.
        /// </summary>
        public static string Others_AddNewArea {
            get {
                return ResourceManager.GetString("Others_AddNewArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add New Category.
        /// </summary>
        public static string Others_AddNewCategory {
            get {
                return ResourceManager.GetString("Others_AddNewCategory", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add New Zone.
        /// </summary>
        public static string Others_AddNewZone {
            get {
                return ResourceManager.GetString("Others_AddNewZone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Product.
        /// </summary>
        public static string Others_AddProduct {
            get {
                return ResourceManager.GetString("Others_AddProduct", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Single Email.
        /// </summary>
        public static string Others_AddSingleEmail {
            get {
                return ResourceManager.GetString("Others_AddSingleEmail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Single Product.
        /// </summary>
        public static string Others_AddSingleProduct {
            get {
                return ResourceManager.GetString("Others_AddSingleProduct", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Zone.
        /// </summary>
        public static string Others_AddZone {
            get {
                return ResourceManager.GetString("Others_AddZone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Admin.
        /// </summary>
        public static string Others_Admin {
            get {
                return ResourceManager.GetString("Others_Admin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Advanced Settings.
        /// </summary>
        public static string Others_AdvancedSettings {
            get {
                return ResourceManager.GetString("Others_AdvancedSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Africa NTP Server.
        /// </summary>
        public static string Others_AfricaNTPServer {
            get {
                return ResourceManager.GetString("Others_AfricaNTPServer", resourceCulture);
            }
        }
       
        /// <summary>
        ///   Looks up a localized string similar to After Upgrade (days).
        /// </summary>
        public static string Others_AfterUpgradeDays {
            get {
                return ResourceManager.GetString("Others_AfterUpgradeDays", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aggregated.
        /// </summary>
        public static string Others_Aggregated {
            get {
                return ResourceManager.GetString("Others_Aggregated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group Summary.
        /// </summary>
        public static string Others_AggregatedSites {
            get {
                return ResourceManager.GetString("Others_AggregatedSites", resourceCulture);
            }
        }
    }
}
