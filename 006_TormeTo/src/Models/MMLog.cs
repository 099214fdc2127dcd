/*
 * Single wide record that mixes company, branch and version identifiers, customer contact and
 * birth fields, communication preferences, social posting fields and action flags. It carries no
 * logic.
 */
namespace TormeTo.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class MMLog
    {
        [Key]
        public long ID { get; set; }
        /// <summary>
        /// UserId is a Guid, while CompanyId, BranchId and MMVersionId are ints, unlike the string
        /// BranchId used by the gallery and health-check records.
        /// </summary>
        public Guid UserId { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public int BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public int MMVersionId { get; set; }
        public string MMVersionType { get; set; }
        public string MMVersionName { get; set; }
        public bool TakePhoto { get; set; }
        public string EmailAddress { get; set; }
        public string CustomerName { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// The birth date is split into three ints rather than one DateTime, so any part that is
        /// never set stays 0.
        /// </summary>
        public int YearOfBirth { get; set; }
        public int MonthOfBirth { get; set; }
        public int DayOfBirth { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string PreferredCommunicationFrequency { get; set; }
        /// <summary>
        /// PreferredCommunicationTypes and PhotoFiles are single strings, not collections.
        /// </summary>
        public string PreferredCommunicationTypes { get; set; }
        public string PreferredCommunicationLanguage { get; set; }
        public string DataSource { get; set; }
        public string Other { get; set; }
        public int Score { get; set; }
        public int Rank { get; set; }
        /// <summary>
        /// Each social network pairs a Post flag with an Id string and a Username string.
        /// </summary>
        public bool PostToFacebook { get; set; }
        public string FacebookId { get; set; }
        public string FacebookUsername { get; set; }
        public bool PostToTwitter { get; set; }
        public string TwitterId { get; set; }
        public string TwitterUsername { get; set; }
        public bool PrintVoucher { get; set; }
        public string ItemBrowse { get; set; }
        public string KinectInterpretation { get; set; }
        public string PhotoFiles { get; set; }
        public bool SendEmail { get; set; }
        public bool Disclaimer { get; set; }
        public string CustomerIdentifier { get; set; }
    }
}
