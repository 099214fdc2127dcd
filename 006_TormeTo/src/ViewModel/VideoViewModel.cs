/*
 * Holds one video's name, its size as a long, its path and its upload date.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VideoViewModel
    {
        public string videoName { get; set; }
        public long videoSize { get; set; }
        public string videoPath { get; set; }
        public DateTime uploadedDate { get; set; }
    }
}
