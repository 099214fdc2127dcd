/*
 * Stores the server's network, proxy and identity settings: the static-IP flag, address and port,
 * subnet, gateway, DNS, proxy details, key codes, branch and reseller codes, server name and GUID,
 * and MTU.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models {
	/// <summary>
	/// Note that ITSetting Should always have only one record
	/// </summary>
	public class ITSetting {
		[Key]
		public long ID { get; set; }

		public bool IsStaticIP { get; set; }

		/// <summary>
		/// The varchar(20) address columns use StringLength, so EF validation rejects longer values
		/// on save.
		/// </summary>
		[Column(TypeName = "varchar")]
		[StringLength(20)]
		public string IP { get; set; }
		public int Port { get; set; }

		[Column(TypeName = "varchar")]
		[StringLength(20)]
		public string Subnet { get; set; }
		[Column(TypeName = "varchar")]
		[StringLength(20)]
		public string Gateway { get; set; }
		[Column(TypeName = "varchar")]
		[StringLength(20)]
		public string DNS1 { get; set; }
		[Column(TypeName = "varchar")]
		[StringLength(20)]
		public string DNS2 { get; set; }
		public bool isProxy { get; set; }
		[Column(TypeName = "varchar")]
		[StringLength(250)]
		public string ProxyAddress { get; set; }
		public int ProxyPort { get; set; }
		[Column(TypeName = "varchar")]
		[StringLength(30)]
		public string ProxyUsername { get; set; }
		[Column(TypeName = "varchar")]
		[StringLength(30)]
		public string ProxyPassword { get; set; }
		/// <summary>
		/// KeyCode is the only nvarchar column here, so it can hold Unicode text that the varchar
		/// columns cannot.
		/// </summary>
		[Column(TypeName = "nvarchar")]
		[StringLength(30)]
		public string KeyCode { get; set; }
        /// <summary>
        /// The strings from here on carry no column attributes, so they take the provider's default
        /// string type and length.
        /// </summary>
        public string CounterKeyCode { get; set; }
        public int CounterReplace { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }

        public string ResellerCompanyCode { get; set; }

        public string Server { get; set; }
        public long MTU { get; set; }
        public string ServerGuid { get; set; }

		/// <summary>
		/// These defaults apply to new instances only. When EF loads a row, it sets the mapped
		/// properties after construction, so the stored values replace them.
		/// </summary>
		public ITSetting() {
			this.MTU = 1500;
			this.DNS1 = "8.8.8.8";
			this.DNS2 = "8.8.4.4";
		}

	}
}
