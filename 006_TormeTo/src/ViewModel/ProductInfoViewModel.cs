/*
 * Builds a product-info model. It holds a list of image and CSV file entries, a list of per-branch
 * rows with CSV and image version, status, last update and location side by side, and two integer
 * counts. The counts are plain fields, not derived from the lists, so they can differ from the
 * list lengths.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ProductInfoImageViewModel
    {
        public string csvPath {get;set;}
        public string imageName { get; set; }
        public long imageSize { get; set; }
        public string imagePath { get; set; }
        public DateTime imageUploadedDate { get; set; }
        public string shiftedcsvName {get; set; }
        public string shiftedcsbPath {get;set;}
        public DateTime shiftedcsvDate {get; set; }
    }
    public class BranchesViewModel
    {
        public string BranchName { get; set; }
        public int MagicMirrorCount { get; set; }
        public string ProductCSVVersion { get; set; }
        public string ProductCSVStatus { get; set; }
        /// <summary>
        /// Non-nullable, so a branch with no update holds DateTime.MinValue; the same holds for
        /// ProductImageLastUpdate.
        /// </summary>
        public DateTime ProductCSVLastUpdate { get; set; }
        public string ProductCSVLocation { get; set; }

        public string ProductImageVersion { get; set; }
        public string ProductImageStatus { get; set; }
        public DateTime ProductImageLastUpdate { get; set; }
        public string ProductImageLocation { get; set; }
    }

    /// <summary>
    /// The lists start as null until a caller assigns them.
    /// </summary>
    public class ProductInfoViewModel
    {
        public List<ProductInfoImageViewModel> ProductImageInfo { get; set; }
        public List<BranchesViewModel> BranchesView { get; set; }

        public int countImage { get; set; }
        public int countCSV { get; set; }
    }
}
