/*
 * Data shapes for verification report settings, stored report records and a per-camera
 * verification status summary. Each list is wrapped in a response type whose lowercase result
 * property holds the items.
 */
using System;
using System.Collections.Generic;

namespace QuadeVia
{
    internal class VerificationReportSettingResponse
    {
        public List<VerificationReportSettingVM> result { get; set; }
    }

    /// <summary>
    /// Ties a camera's serial and CameraId to a Guid Key and report details; Filenames is one
    /// string, not a list.
    /// </summary>
    internal class VerificationReportSettingVM
    {
        public string Serial { get; set; }
        public long CameraId { get; set; }
        public Guid Key { get; set; }
        public string Filenames { get; set; }
        public string VerifiedBy { get; set; }
        public string ReportType { get; set; }
        public string ReportDataType { get; set; }
        public string AdditionalComment { get; set; }
    }

    /// <summary>
    /// Pairs a record ID and an SBKey Guid with a single Filename.
    /// </summary>
    internal class VerificationReportVM
    {
        public long ID { get; set; }
        public Guid SBKey { get; set; }
        public string Filename { get; set; }
    }

    //Verification Report Summary
    internal class VerificationStatusResponse
    {
        public List<VerificationStatusVM> result { get; set; }
    }

    /// <summary>
    /// One summary row per camera: company and branch identity, online state, version, a
    /// VerificationStatus value, decimal In and Out figures, and thumbnail and report paths.
    /// </summary>
    internal class VerificationStatusVM
    {
        public string Reseller { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        public string Timezone { get; set; }
        public string OnlineStatus { get; set; }
        public string Version { get; set; }
        public VerificationStatus VerificationStatus { get; set; }
        public decimal In { get; set; }
        public decimal Out { get; set; }
        public string ThumbnailPath { get; set; }
        public string ReportPath { get; set; }

        public string CompanySerial { get; set; }
        public string Serial { get; set; }
        public string Remark { get; set; }
    }
}
