/*
 * Extends ProductViewModel with one tag's dwell, passer-by and engagement figures and sales totals
 * for a date time. Because it inherits every product field, each instance carries both product
 * details and these metrics.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ProductDwellTimeViewModel : ProductViewModel
    {
        public string TagSerial { get; set; }
        public double AvgDwell { get; set; }

        public int PasserBy { get; set; }
        public int Engagement { get; set; }
        public DateTime DateTime { get; set; }
        public string DateTimeString { get; set; }
        public double TotalSales { get; set; }
        public int TotalQuantity { get; set; }
        public double SalesConversionPercentage { get; set; }




    }
}
