/*
 * Entity for a device commissioning record that holds network, proxy, FTP, time and server
 * settings, together with RMA, return, loan and order details. The constructor fills in defaults,
 * Reset restores the network and service settings to almost the same values, and RMA sets the RMA
 * flag and time. Column attributes fix the SQL type and length of each string. The RowVersion
 * timestamp acts as a concurrency token, so saving a stale copy of a row conflicts with a newer
 * save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;



namespace TormeTo.Models
{
    public class FFCommission
    {
        /// <summary>
        /// Every new instance starts with DHCP and NTP on, proxy and FTP off, port 80 and camera
        /// degree 100. ReturnDate and RepairRemarkDate are non-nullable, so they get a fixed early
        /// date, while RMADateTime and DeliveryDate stay null.
        /// </summary>
        public FFCommission()
        {
            // defualt setting
            isDHCP = true;
            DNS1 = "8.8.8.8";
            DNS2 = "8.8.4.4";
            ServerAddress = "http://counter-server.example";
            isProxy = false;
            isFTP = false;
            isNTP = true;
            NTPServer = "internationalNTP";
            TimeZone = "UTC";
            Port = 80;
            CameraDegree = 100;
            CreatedDateTime = DateTime.Now;
            // Copies CreatedDateTime instead of reading DateTime.Now a second time, so both times
            // start out identical.
            UpdatedDateTime = CreatedDateTime;
            ReturnDate = new DateTime(1990, 1, 1, 0, 0, 0);
            isRMA = false;
            RMADateTime = null;
            RMARemark = null;
            DeliveryDate = null;
            RepairRemarkDate = new DateTime(1990, 1, 1, 0, 0, 0);
            IsLoan = false;
        }

        [Key]
        public long ID { get; set; }

        /// <summary>
        /// A varchar column with StringLength 30 is non-Unicode and limited to 30 characters. Most
        /// of the string settings below follow this pattern, while the nvarchar columns such as
        /// CameraName keep Unicode text.
        /// </summary>
        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string CompanySerial { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string Serial { get; set; }

        [Column(TypeName = "nvarchar")]
        [StringLength(30)]
        public string CameraName { get; set; }


        /// <summary>
        /// Port has no attribute and defaults to 80 both in the constructor and in Reset.
        /// </summary>
        public int Port { get; set; }

        public bool isDHCP { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(20)]
        public string IP { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(20)]
        public string Subnet { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(20)]
        public string Gateway { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(20)]
        public string DNS1 { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(20)]
        public string DNS2 { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(250)]
        public string ServerAddress { get; set; }

        public bool isProxy { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(250)]
        public string ProxyAddress { get; set; }

        public int ProxyPort { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string ProxyUsername { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string ProxyPassword { get; set; }

        public bool isFTP { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(250)]
        public string FTPAddress { get; set; }

        public int FTPPort { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string FTPUsername { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string FTPPassword { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(250)]
        public string FTPDirectory { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(50)]
        public string TimeZone { get; set; }

        public bool isNTP { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(250)]
        public string NTPServer { get; set; }

        public int CameraDegree { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(50)]
        public string CaseColour { get; set; }

        public Enums.CommissionStatus Status { get; set; }

        public DateTime CreatedDateTime { get; set; }

        public DateTime UpdatedDateTime { get; set; }

        public string Remark { get; set; }

        // for SB
        // 2018-02-27 ADDED SoldTo field of SensorBeat
        [Column(TypeName = "nvarchar")]
        [StringLength(50)]
        public string SoldTo { get; set; }

        public bool isRMA { get; set; }
        /// <summary>
        /// Nullable, so a record that was never passed through RMA() keeps null here.
        /// </summary>
        public DateTime? RMADateTime { get; set; }
        public bool PrintRequired { get; set; }

        [Column(TypeName = "nvarchar")]
        [StringLength(50)]
        public string StoreName { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(10)]
        public string FirmwareVersion { get; set; }

        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// 2019-01-30 added a field
        /// </summary>
        [Column(TypeName = "varchar")]
        [StringLength(1000)]
        public string RMARemark { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(1000)]
        public string RepairRemark { get; set; }

        /// <summary>
        /// 2019-02-08 added a field
        /// </summary>
        [Column(TypeName = "varchar")]
        [StringLength(20)]
        public string Warehouse { get; set; }

        /// <summary>
        /// 2019-02-25 added a field
        /// </summary>
        [Timestamp]
        public byte[] RowVersion { get; set; }

        /// <summary>
        /// IsReturn and ReturnDate are separate from isRMA, and neither Reset nor RMA changes them.
        /// </summary>
        public bool IsReturn { get; set; }
        public DateTime ReturnDate { get; set; }

        // 2019-06-11 Add tracking
        [Column(TypeName = "varchar")]
        [StringLength(100)]
        public string ReturnTo { get; set; }

        // 2019-10-04 added a field
        [Column(TypeName = "nvarchar")]
        [StringLength(1000)]
        public string odoo_do_number { get; set; }

        // 2019-10-04 added a field
        [Column(TypeName = "nvarchar")]
        [StringLength(1000)]
        public string odoo_so_number { get; set; }

        [Column(TypeName = "nvarchar")]
        [StringLength(1000)]
        public string odoo_customer_name { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(1000)]
        public string previous_version { get; set; }

        /// <summary>
        /// Non-nullable, so it keeps the constructor's fixed early date until a value is assigned.
        /// </summary>
        public DateTime RepairRemarkDate { get; set; }

        [Column(TypeName = "varchar")]
        [StringLength(1000)]
        public string RepairRemarkApprovedBy { get; set; }

        /// <summary>
        /// The constructor does not set this field, so it stays 0 until assigned.
        /// </summary>
        public long odoo_partner_id { get; set; }

        [Column(TypeName = "nvarchar")]
        [StringLength(1000)]
        public string delivery_address_and_country { get; set; }

        [Column(TypeName = "nvarchar")]
        [StringLength(1000)]
        public string externalRemarkReason { get; set; }

        public string Variant { get; set; }

        /// <summary>
        /// 2020-02-12 added to RMA type field
        /// </summary>
        [Column(TypeName = "varchar")]
        [StringLength(1000)]
        public string RMALocation { get; set; }

        /// <summary>
        /// 2020-02-12 added to RMA type field
        /// </summary>
        public Boolean? IsWarrantyCovered { get; set; }

        /// <summary>
        /// 2020-02-12 added to CM type field
        /// </summary>
        public string CMType { get; set; }

        // collection
        public virtual ICollection<FFCommissionImage> CommissionImages { get; set; }

        // loan status
        public bool IsLoan { get; set; }

        /// <summary>
        /// Reset FF setting to default
        /// </summary>
        public void Reset()
        {
            // defualt setting
            isDHCP = true;
            // Unlike the constructor, Reset also nulls the proxy, FTP and static address fields
            // and sets their ports to 0, so no earlier setting survives a reset. CameraDegree,
            // Status, the dates, the RMA fields and the loan fields are left as they are, and
            // UpdatedDateTime is not touched.
            DNS1 = "8.8.8.8";
            DNS2 = "8.8.4.4";
            ServerAddress = "http://counter-server.example";
            isProxy = false;
            ProxyAddress = null;
            ProxyPassword = null;
            ProxyPort = 0;
            ProxyUsername = null;
            isFTP = false;
            FTPAddress = null;
            FTPDirectory = null;
            FTPPort = 0;
            FTPUsername = null;
            isNTP = true;
            // With DHCP switched back on, the static IP, Gateway and Subnet are nulled, so no
            // fixed address remains.
            IP = null;
            Gateway = null;
            Subnet = null;
            NTPServer = "internationalNTP";
            TimeZone = "UTC";
            // Port returns to 80 as in the constructor, while ProxyPort and FTPPort drop to 0.
            Port = 80;
        }

        /// <summary>
        /// Marks the commission as RMA with the current date time and resets the loan status
        /// </summary>
        public void RMA()
        {
            // Reads DateTime.Now twice, so UpdatedDateTime and RMADateTime can differ slightly.
            // Calling RMA again moves both times forward. Reset does not clear isRMA, and IsLoan
            // is forced to false, so after this call the record is no longer flagged as on loan.
            UpdatedDateTime = System.DateTime.Now;
            isRMA = true;
            RMADateTime = DateTime.Now;

            // RESET LOAN
            IsLoan = false;
        }

    }
}
