/*
 * Product shapes: a main product record with pricing, category, barcode, timestamps and optional
 * daily sales, and two daily sales rows that differ in field names and coverage.
 * ProductDwellTimeViewModel derives from the main record. Id is a string here while the daily rows
 * carry ProductId as a Guid, so matching them needs a conversion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ProductViewModel
    {
        public string Id { get; set; }
        public string ProductSerial { get; set; }

        
        public string Name { get; set; }
        public string currency { get; set; }

        public double Price { get; set; }
        public double DiscountedPrice { get; set; }

        public long CompanyId { get; set; }


        public string ProductBrandName { get; set; }
        public string ProductCategory { get; set; }
        public string ProductCategoryName { get; set; }

        /// <summary>
        /// May be null when a product is loaded without sales; readers should check before
        /// iterating.
        /// </summary>
        public List<ProductDailySalesViewModel> DailySales { get; set; }



        public string Description { get; set; }

        public string ProductPromotionHeader { get; set; }

        public string ProductBarcode { get; set; }

        public DateTime? LastUpdateDateTime { get; set; }

        public string LastUpdateDateTimeString { get; set; }

        public long NumberOfPairedLabel { get; set; }

        public DateTime? CreatedDateTime { get; set; }

        /// <summary>
        /// Holds JSON as raw text; nothing here parses or checks it.
        /// </summary>
        public string ESLMiscJson { get; set; }

        public int ESLActionLogID { get; set; }
        public string UpdatedBy { get; set; }

    }

    public class ProductDailySalesViewModel
    {
        public DateTime DateTime { get; set; }
        public double TotalSales { get; set; }
        public int TotalQuantity { get; set; }
        public double SalesConversion { get; set; }
        /// <summary>
        /// ProductId, ProductName and ProductSerial have internal setters, so only code in the same
        /// assembly can fill them.
        /// </summary>
        public Guid ProductId { get; internal set; }
        public string ProductName { get; internal set; }

        public string ProductSerial { get; internal set; }

        public long CompanyId { get; set; }


        public long BranchId { get; set; }

        public string BranchName { get; set; }
        public string BranchCode { get; set; }
    }

    /// <summary>
    /// A leaner daily row with Sales and Quantity in place of TotalSales and TotalQuantity, and
    /// with no SalesConversion or BranchName.
    /// </summary>
    public class ProductDailySalesVM
    {
        public DateTime DateTime { get; set; }
        public double Sales { get; set; }
        public int Quantity { get; set; }
        public Guid ProductId { get; internal set; }
        public string ProductName { get; internal set; }

        public string ProductSerial { get; internal set; }

        public long CompanyId { get; set; }


        public long BranchId { get; set; }

        public string BranchCode { get; set; }
    }
}
