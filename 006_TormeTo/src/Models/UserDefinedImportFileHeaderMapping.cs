using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;


namespace TormeTo.Models
{
	/// <summary>
	/// Stores one company's import-file header mapping; MappingDetails holds the mapping as a
	/// single string.
	/// </summary>
	public class UserDefinedImportFileHeaderMapping
	{
		//Guid type cannot be a primary key due to Clustered Index issue
		//Check this for more infomation:
		//http://stackoverflow.com/questions/13720974/optimal-uniqueidentifier-for-sql-server-primary-key
		//https://www.ryadel.com/en/c-entity-framework-uniqueidentifier-guid-primary-key/
		public Guid Id { get; set; }

		public long CompanyId { get; set; }
		/// <summary>
		/// Links CompanyId to the Company navigation property.
		/// </summary>
		[ForeignKey("CompanyId")]
		public virtual Company Company { get; set; }

		public string MappingDetails { get; set; }

		public DateTime RowCreatedDateTime { get; set; }
	}
}
