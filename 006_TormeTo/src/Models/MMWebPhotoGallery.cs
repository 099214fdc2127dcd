/*
 * Keyed image record tied to a branch, a company and a user Guid. It holds ImageLocation, ImageURL
 * and OriginalImageLocation with a CreatedDateTime, and its members match MMFacebookPhotoGallery
 * one for one.
 */
namespace TormeTo.Models
{
    using MongoDB.Bson;
    using System;
    using System.ComponentModel.DataAnnotations;

    public class MMWebPhotoGallery
    {
        [Key]
        public long ID { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string CompanyCode { get; set; }
        public string ImageLocation { get; set; }
        public string ImageURL { get; set; }
        public Guid UserId { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string OriginalImageLocation { get; set; }
    }
}
