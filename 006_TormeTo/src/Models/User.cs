/*
 * Account record with login credentials, contact fields, company and role strings, soft-delete
 * fields and a collection of FFUserAccess entries. Only Language and IsMeta carry logic.
 */
namespace TormeTo.Models
{
    using System.Collections.Generic;
    using TormeTo.Helper;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;
    using System;

    public class User
    {
        [Key]
        public long ID { get; set; }

        [Required]
        [Display(Name = "Username")]
        public string UserName { get; set; }

        [Required]
        [Display(Name = "Password")]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// DefaultValue is metadata only and does not assign "N/A", so a new instance holds null
        /// here until the property is set.
        /// </summary>
        [Required]
        [DataType(DataType.Password)]
        [DefaultValue("N/A")]
        public string PasswordHashed { get; set; }

        [Required]
        [DefaultValue("N/A")]
        public string Salt { get; set; }

        [Required]
        public string Name { get; set; }

        [Required]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; }

        public string CompanyCode { get; set; }

        public long LastLoginTimestamp { get; set; }

        public string UserRole { get; set; }

        private string _Language = "en";
        /// <summary>
        /// Both the getter and the setter pass through DefaultValueIfEmptyOrNull with "en", and the
        /// backing field starts at "en". The same fallback is therefore applied on write and on
        /// read.
        /// </summary>
        public string Language {
            get { return VariableExtension.DefaultValueIfEmptyOrNull(_Language, "en"); }
            set { _Language = VariableExtension.DefaultValueIfEmptyOrNull(value, "en"); }
        }

        public bool IsDeleted { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string DefaultPage { get; set; }

		public virtual ICollection<FFUserAccess> FFBranchAccess { get; set; }

        /// <summary>
        /// Returns true only when UserName is exactly "meta" and UserRole is exactly "superadmin",
        /// because == on strings compares case-sensitively.
        /// </summary>
        public bool IsMeta()
        {
            return this.UserName == "meta" && this.UserRole == "superadmin";
        }
    }
}
