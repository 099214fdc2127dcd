using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;

namespace TormeTo.Models
{
    /// <summary>
    /// A product of a company, shown on electronic shelf labels; a label template names the
    /// product fields it prints.
    /// </summary>
    public class Product
    {
        [Key]
        public Guid Id { get; set; }
        public string ProductSerial { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public double DiscountedPrice { get; set; }
        public string Description { get; set; }
        public string ProductPromotionHeader { get; set; }
        public string ProductBarcode { get; set; }
        public string Unit { get; set; }
        public double UnitNumber { get; set; }
        public string QRCodeLink { get; set; }
        public string ESLMiscJson { get; set; }
        public long? ESLActionLogID { get; set; }
        public DateTime? CreatedDateTime { get; set; }
        public DateTime? LastUpdateDateTime { get; set; }

        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
        public long? ProductBrandId { get; set; }
        [ForeignKey("ProductBrandId")]
        public virtual ProductBrand ProductBrand { get; set; }
        public Guid? ProductCategoryId { get; set; }
        public virtual ProductCategory ProductCategory { get; set; }
        public virtual ICollection<EslTag> EslTags { get; set; }

        /// <summary>
        /// The value of the field a label template names (property name, any letter case), or
        /// null when there is no such field or it is empty.
        /// </summary>
        public object checkKeyValue(string key)
        {
            var property = key == null ? null : GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            var value = property?.GetValue(this);
            return value == null || value.ToString() == "" ? null : value;
        }

        /// <summary>
        /// The text a label prints for the named field; empty when it has no value.
        /// </summary>
        public string getKeyValue(string key)
        {
            return checkKeyValue(key)?.ToString() ?? "";
        }
    }
}
