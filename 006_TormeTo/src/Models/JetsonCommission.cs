/*
 * Entity row tracking one device serial assigned to a company serial. It holds the commission
 * Status, RMA, repair, return and loan flags with their remarks, sales-order and customer
 * references, and delivery details. The constructor sets both timestamps to the same local time
 * and clears the RMA and repair remarks. It also sets the two non-nullable dates to a fixed
 * constant date so they never hold DateTime's zero value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using TormeTo.Enums;

namespace TormeTo.Models
{
    public class JetsonCommission
    {
        public JetsonCommission()
        {
            // This uses local time, unlike the UTC default in FFBranchOperatingHourArchive.
            // UpdatedDateTime copies the same value, so a new row shows no gap between creation
            // and update.
            CreatedDateTime = DateTime.Now;
            UpdatedDateTime = CreatedDateTime;
            isRMA = false;
            RMADateTime = null;
            RMARemark = null;
            RepairRemark = null;
            ReturnDate = new DateTime(1990,1,1);
            RepairRemarkDate = new DateTime(1990, 1, 1);
            isLoan = false;
        }

        [Key]
        public long ID { get; set; }
        public string CompanySerial { get; set; }
        public string Serial { get; set; }
        public JetsonCommissionStatus Status { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime UpdatedDateTime { get; set; }
        public Byte[] RowVersion { get; set; }
        public string Remark { get; set; }
        public bool isRMA { get; set; }
        public DateTime? RMADateTime { get; set; }
        public string RMARemark { get; set; }
        public string RepairRemark { get; set; }

        public string Warehouse { get; set; }

        public bool IsReturn { get; set; }

        public DateTime ReturnDate { get; set; }

        public string ReturnTo { get; set; }

        public string odoo_do_number { get; set; }

        public string odoo_so_number { get; set; }

        public string odoo_customer_name { get; set; }

        public string previous_version { get; set; }

        public DateTime RepairRemarkDate { get; set; }

        public string RepairRemarkApprovedBy { get; set; }

        public long odoo_partner_id { get; set; }

        public string delivery_address_and_country { get; set; }

        public string externalRemarkReason { get; set; }
        public string Variant { get; set; }

        public string RMALocation { get; set; }

        /// <summary>
        /// Being nullable gives a third, unset state besides true and false.
        /// </summary>
        public bool? IsWarrantyCovered { get; set; }

        public bool isLoan { get; set; }

    }
}
