/*
 * Input for an RMA delivery, with all three members marked Required for DataAnnotations
 * validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.ViewModel
{
    public class RMADeliveryRequest
    {
        [Required]
        [Display(Name = "Sales Order Number")]
        public string salesOrderNumber { get; set; }

        /// <summary>
        /// Required only rejects a null list; an empty list still passes.
        /// </summary>
        [Required]
        [Display(Name = "Reported Counter Serial")]
        public List<string> reportedCompanySerial { get; set; }

        [Required]
        [Display(Name = "Replacement Counter Serial")]
        public List<string> replacementCompanySerial { get; set; }
    }
}
