/*
 * Two rows about counter parameters. One holds the serial, parameter status, company, server,
 * company serial and branch as strings. The other holds the serial, an allocation date and an
 * integer notification stage.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class uploadedParamVM
    {
        public string serial { get; set; }
        public string counterParamStatus { get; set; }
        public string companyName { get; set; }
        public string Server { get; set; }
        public string companySerial { get; set; }
        public string branchName { get; set; }

    }
    public class uploadedParamFCVM
    {
        public string serial { get; set; }
        public DateTime allocationDate { get; set; }
        public int notificationStage { get; set; }

    }
}
