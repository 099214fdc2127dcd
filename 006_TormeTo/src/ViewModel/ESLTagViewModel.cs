/*
 * Shapes ESL tag data for views. The main type is a tag with its price, template, branch and
 * product links and its battery and signal readings. A status record is keyed by branch, company,
 * tag ID and serial, and a filter variant adds a sync status to every tag field. The last type is
 * the template summary that a tag points to.
 */
using TormeTo.Models;
using System;

namespace TormeTo.ViewModel
{
    public class EslTagViewModel
    {
        public EslTagViewModel()
        {
            Price = 0;
        }
        public Guid Id { get; set; }
        public string Serial { get; set; }

        public double Price { get; set; }

        public string ImagePath { get; set; }
        //B to Large selection
        public string Channel { get; set; }
        /// <summary>
        /// The template object sits beside TemplateId, and nothing here keeps the two in step.
        /// </summary>
        public EslTemplateViewModel eSLTemplate { get; set; }
        public Guid TemplateId { get; set; }
        public long BranchId { get; set; }
        public FFBranch Branch { get; set; }

        public Guid ProductId { get; set; }
        public Guid? ProductCategoryId { get; set; }
        public string ProductCategoryName { get; set; }
        /// <summary>
        /// The product object sits beside ProductId and the category fields; each is set on its
        /// own.
        /// </summary>
        public Product Product { get; set; }
        /// <summary>
        /// The setter is internal, so only code in the same assembly can set the name; outside it
        /// the name is read-only.
        /// </summary>
        public string ProductName { get; internal set; }
        public string TemplateUrl { get; set; }
        public bool Updated { get; set; }

        public bool ToUpdate { get; set; }
        public double BatteryVoltage { get; set; }
        public double SignalStrength { get; set; }
        public string CounterSerial { get; set; }
    }

    public class EslTagStatusViewModel
    {
        public string BranchCode { get; set; }
        public string CompanyCode { get; set; }
        public string TagId { get; set; }
        public string Serial { get; set; }
        public bool RequireUpdate { get; set; }
    }

    /// <summary>
    /// Inherits every EslTagViewModel field, including the constructor that zeroes Price, and adds
    /// only syncStatus.
    /// </summary>
    public class EslTagAdvanceFilterViewModel : EslTagViewModel
    {
        public long syncStatus { get; set; }
    }
    
    public class EslTemplateViewModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        public string TagSize { get; set; }
    }
}
