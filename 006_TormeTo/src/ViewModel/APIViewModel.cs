/*
 * Request and response shapes for camera serials, repair and RMA details, warranty, loan, stock
 * transfer, test-room timing and version checks. Every type only holds values and has no logic of
 * its own. Only three types nest others: counterWarrantyDetails wraps one counterWarrantyDetail,
 * getCommissionDetail wraps one CommissionDetailViewModel, and getbabyTestRoomDurationViewModel
 * holds a list of babyTestRoomDurationViewModel. Serials travel as strings in most types but as
 * ints in the stock transfer and RMA status types, so moving a value between them needs parsing or
 * formatting.
 */
using System;
using System.Collections.Generic;
using System.Web;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    public class APICommissionRequestViewModel
    {
        public string CompanySerial { get; set; }
        public string Serial { get; set; }

        public string RepairRemark { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so a request that leaves it out arrives as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime RepairRemarkDate { get; set; }
        public string approvedBy { get; set; }
    }
    public class RMAReasonViewModel
    {
        public string serial { get; set; }
        public string RMAReason { get; set; }
        public string approvedBy { get; set; }
    }
    /// <summary>
    /// Its bool flags default to false when unset, so a missing value looks the same as an explicit
    /// false.
    /// </summary>
    public class CommissionDetailViewModel
    {
        public string serial { get; set; }
        public string companySerial { get; set; }

        public string RepairRemark { get; set; }

        public string Remarks { get; set; }
        public string approvedBy { get; set; }
        public DateTime RepairRemarkDate { get; set; }

        public string caseColour { get; set; }

        public string CameraDegree { get; set; }

        public string WareHouse { get; set; }

        public bool isOnchangeApproveBy { get; set; }

        public bool isOnchangeRMALocation { get; set; }

        public bool isOnchangeWarrantyCovered { get; set; }
        public string getFirstCommissionCompanySerial { get; set; }

        public string externalRemarkReason { get; set; }


        public int RMAStage { get; set; }
        public string RMALocation{ get; set; }
        /// <summary>
        /// Nullable, unlike the other flags, so it keeps three states: true, false and unset
        /// (null).
        /// </summary>
        public bool? isWarrantyCovered { get; set; }
        /// <summary>
        /// Nothing here ties images to imageName by index or length; whoever fills both lists keeps
        /// them in step.
        /// </summary>
        public List<string> images { get; set; }
        public bool updateRMATime { get; set; }

        public List<string> imageName { get; set; }

        public bool isLoan { get; set; }
        public bool isRMA { get; set; }
    }

    public class  Serial
    {
        public string serial { get; set; }
    }
    public class StockTransferViewModel
    {
        /// <summary>
        /// Company serials are ints here, while most other types in this file carry companySerial
        /// as a string.
        /// </summary>
        public List<int> companySerials { get; set; }
        public string Warehouse { get; set; }
    }
    public class specialRMAReturnViewModel
    {
        public List<int> companySerials { get; set; }
        public string remarks { get; set; }
        public string RMAStatus { get; set; }
    }
    public class validatermaStatus
    {
        public List<int> companySerials { get; set; }
    }
    public class validateRMAStatusReturnAPI
    {
        /// <summary>
        /// Holds a single int, not a list, despite the plural name, unlike validatermaStatus whose
        /// list holds many.
        /// </summary>
        public int companySerials { get; set; }

        public string RMAstatus { get; set; }
    }
    public class returnStatus
    {
        /// <summary>
        /// Status is a string here, whereas PostResponse carries Status as a bool.
        /// </summary>
        public string Status { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class PostResponse {

        public bool Status { get; set;}

    }
    public class RMAExternalRemark
    {
        public string externalRemark { get; set; }
        public string convertedExternalRemark { get; set; }
    }

    public class counterWarrantyDetails {
        public string status { get; set; }
        public counterWarrantyDetail counterWarrantyDetail { get; set; }

    }

    public class counterWarrantyDetail {
        public string companySerial { get; set; }
        public string companyName { get; set; }
        public string branchName { get; set; }
        public string cameraName { get; set; }
        public DateTime counterWarranty { get; set; }
        public DateTime firstAllocateDateTime { get; set; }
    }

    public class extendWarrantyViewModel
    {
        public string companySerial { get; set; }
        public int warrantyCount { get; set; }
    }

    public class loanViewModel {
        public string companySerial { get; set; }
        public bool loanStatus { get; set; }
    }

    public class getCommissionDetail{
        public CommissionDetailViewModel CommissionModel { get; set; }
        }
    /// <summary>
    /// Uses public fields rather than properties, so any binder or serializer that only handles
    /// properties will skip these values.
    /// </summary>
    public class babyTestRoomDurationViewModel
    {
        public DateTime currentTime;
        public String serial;
        public String companySerial;
        
        
    }
    public class getbabyTestRoomDurationViewModel
    {
        /// <summary>
        /// A public field, not a property, like the fields of the item type it lists.
        /// </summary>
        public List<babyTestRoomDurationViewModel> babyTestRoomModel;
      
       
    }


    public class CameraType
    {
        public string type { get; set; }
    }

    public class SoftPatchVersion
    {
        
        public string type { get; set; }
        public string cameraType { get; set; }
        
    }

    public class CheckVersion
    {
        public string version { get; set; }
    }

    public class InsertFakeCounterRow
    {
        public string companySerial { get; set; }
        public string serial { get; set; }
        public string remark { get; set; }
    }
}
