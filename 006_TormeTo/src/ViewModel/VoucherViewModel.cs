/*
 * Holds one voucher image's name, its size as a long, its path and its upload date.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VoucherViewModel
    {
        public string imageName { get; set; }
        public long imageSize { get; set; }
        public string imagePath { get; set; }
        public DateTime uploadedDate { get; set; }
    }
}
