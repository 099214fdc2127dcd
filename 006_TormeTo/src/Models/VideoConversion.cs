/*
 * Records an uploaded video file: its name, its upload time and whether it has been converted. ID
 * is the key by EF naming convention, since it carries no [Key] attribute.
 */
using System;

namespace TormeTo.Models
{
    public class VideoConversion
    {
        public long ID
        {
            get;
            set;
        }
        public DateTime UploadedDateTime
        {
            get;
            set;
        }
        public string FileName
        {
            get;
            set;
        }
        public bool Converted
        {
            get;
            set;
        }
    }
}
