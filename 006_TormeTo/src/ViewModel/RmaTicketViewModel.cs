/*
 * Holds RMA ticket summaries in a response with an error message and status code; the request is a
 * list of counter serials.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class RMATicketViewModel
    {
        public long ID { get; set; }

        public string TicketPrefix { get; set; }
        public string TicketID { get; set; }
        public string secondStageStatusString { get; set; }
        public string ReportedCounterSerial { get; set; }
        public DateTime CreateDateTime { get; set; }
    }


    public class GetRMATicketListRequest 
    {
        /// <summary>
        /// A public field, not a property.
        /// </summary>
        public List<string> serials;
    }

    public class RMATicketResponse 
    {
        public string errorMessage { get; set; }
        public List<RMATicketViewModel>  Data { get; set; }
        /// <summary>
        /// Starts at 200, so a response whose status is never set reports 200.
        /// </summary>
        public int statusCode { get; set; } = 200;
    }

}
