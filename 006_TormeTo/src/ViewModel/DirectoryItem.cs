/*
 * Describes a file or directory entry with its creation date and child entries; as a struct,
 * copies share the same Items list.
 */
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{    
    public struct DirectoryItem
    {
        public Uri BaseUri { get; set; }
        public string AbsolutePath
        {
            get
            {
                // Joins BaseUri's text and Name with a slash, so a BaseUri ending in a slash gives
                // a doubled slash.
                return string.Format("{0}/{1}", BaseUri, Name);
            }
        }

        public DateTime DateCreated { get; set; }
        public bool IsDirectory { get; set; }
        public string Name { get; set; }
        public string FullPath { get; set; }
        public List<DirectoryItem> Items { get; set; }
    };
}
