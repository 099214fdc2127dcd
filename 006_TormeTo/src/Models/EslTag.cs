using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// An electronic price tag, with optional links to a template, branch and product.
    /// </summary>
    public class EslTag
    {
        public EslTag() //constructor
        {
            // -1 means no battery reading has arrived yet, so it can be told apart from a real
            // reading of 0.
            this.BatteryVoltage = -1;
        }
        //Properties


        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid Id { get; set; }  //Primary Key

        //Can be Array, UUID or Serial Number
        [Required]
        [Index(IsUnique = true)]
        [MaxLength(50)]
        public string Serial { get; set; }

        //Example: Price etc.
        public double Price { get; set; }

        /// <summary>
        /// The template, branch and product keys are nullable, so a tag can exist before it is
        /// assigned to any of them.
        /// </summary>
        public string Channel { get; set; }

        public Guid? ESLTemplateId { get; set; }
        public virtual ESLTemplate ESLTemplate { get; set; }

        public long? BranchId { get; set; }
        public virtual FFBranch Branch { get; set; }

        public Guid? ProductId { get; set; }
        public virtual Product Product { get; set; }

        //Properties to track if tag has been updated with the latest changes
        public bool ToUpdate { get; set; }

        //Last Requested Values from Server
        public double BatteryVoltage { get; set; }
        public double SignalStrength { get; set; }
        public DateTime? LastUpdateDateTime { get; set; }

        public DateTime? TagFieldsLastUpdateDateTime { get; set; }

        public DateTime? CreatedDateTime { get; set; }

        /// <summary>
        /// A nullable plain value with no navigation property, so the model sets up no foreign key
        /// for it.
        /// </summary>
        public long? ESLActionLogID { get; set; }

        public string CounterSerial { get; set; }

        /// <summary>
        /// Where this tag is drawn on the live view of the counter identified by CounterSerial.
        /// </summary>
        public double CounterLiveViewCoorX { get; set; }
        public double CounterLiveViewCoorY { get; set; }
    }
}
