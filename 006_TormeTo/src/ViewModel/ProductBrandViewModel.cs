/*
 * Describes a product brand for display: its identity and company, logo location and file name,
 * creation and update times, product counts, last editor and an action log ID.
 */
using CsvHelper.Configuration.Attributes;
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ProductBrandViewModel
    {
        public long Id { get; set; }
        public string BrandName { get; set; }
        public string ServerDomainPath { get; set; }
        public string LogoPath { get; set; }
        public DateTime CreatedDateTime { get; set; }
        /// <summary>
        /// Nullable, so a brand can have no update time; the string form below is a separate field
        /// that is set on its own.
        /// </summary>
        public DateTime? LastUpdateDateTime { get; set; }
        public int? NumberOfProducts { get; set; }
        public long CompanyId { get; set; }
        public string LastUpdateDateTimeString { get; set; }
        public string LogoFileName { get; set; }
        public bool linkedToProduct { get; set; }
        public int ESLActionLogID { get; set; }

        public string UpdatedBy { get; set; }

        public long NumberOfPairedProduct { get; set; }
    }
}
