/*
 * Keyed record of a FileName for a branch, a company and a user Guid. Unlike the gallery records,
 * it has no location, URL or creation time.
 */
namespace TormeTo.Models
{
    using MongoDB.Bson;
    using System;
    using System.ComponentModel.DataAnnotations;

    public class MMPhotoGalleryDeletedImage
    {
        [Key]
        public long ID { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string CompanyCode { get; set; }
        public string FileName { get; set; }
		public Guid UserId { get; set; }
    }
}
