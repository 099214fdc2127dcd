/*
 * Describes one archive file: name, full path, and its timestamp both as a DateTime and as a
 * display string.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class SBArchiveViewModel
    {
        public string FileName { get; set; }
        public string FileDateTimeString { get; set; }
        public DateTime FileDateTime { get; set; }
        public string FullPath { get; set; }
    }
}
