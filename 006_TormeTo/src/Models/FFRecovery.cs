/*
 * Stores network recovery settings for each device Serial. They cover the server address, DHCP or
 * static IP, subnet, gateway, two DNS servers, an active flag and an optional retrieval time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace TormeTo.Models {
	public class FFRecovery{
		// Primary key
		[Key]
        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string Serial {
			get;
			set;
		}
		public string ServerAddress {
			get;
			set;
		}
		public bool isDHCP {
			get;
			set;
		}
		[Column(TypeName = "varchar")]
        [StringLength(20)]
		public string IP{
			get;
			set;
		}
		[Column(TypeName = "varchar")]
        [StringLength(20)]
		public string Subnet {
			get;
			set;
		}
		[Column(TypeName = "varchar")]
        [StringLength(20)]
		public string Gateway {
			get;
			set;
		}
		public DateTime? DateRetrieved {
			get;
			set;
        }
        [Column(TypeName = "varchar")]
        [StringLength(20)]
        public string dns1 {
			get;
			set;
		}
		[Column(TypeName = "varchar")]
        [StringLength(20)]
		public string dns2 {
			get;
			set;
		}
		public bool isActive {
			get;
			set;
		}
	}
}
