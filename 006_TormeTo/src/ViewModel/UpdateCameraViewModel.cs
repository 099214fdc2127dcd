/*
 * Describes camera soft patch versions with file, MD5 and build details, and the settings for
 * splitting a file into chunks with a size cap of 20 by default. It also holds a chunk response
 * type that reuses MethodResponse, and a processed chunk's file name, MD5 and serial.
 */
using TormeTo.Models;
using System;

namespace TormeTo.ViewModel
{
    public class SoftPatchVersionViewModel
    {
        public string PatchVersion { get; set; }
        public string FileLocation { get; set; }
        public string FileName { get; set; }
        public string MD5 { get; set; }
        public bool Active { get; set; }
        public string Description { get; set; }
        public string Password { get; set; }
        public int BuiltNumber { get; set; }
        public bool isReboot { get; set; }
        public int cameraVersionBuiltNumber { get; set; }
        public string ServerURL { get; set; }
    }

    public class SpiltChunkFileViewModel
    {
        public string Value { get; set; }
        public string FolderName { get; set; }
        public string SourceFilePath { get; set; }

        /// <summary>
        /// Defaults to 20; the megabyte unit is implied only by the name.
        /// </summary>
        public int MaxFileSizeMB { get; set; } = 20;
        public string Result { get; set; }

        public string StoreLocation { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Off unless a caller sets it.
        /// </summary>
        public bool UseMethodAsChunkTextFileName { get; set; } = false;

        public string ServerGUID { get; set; }


    }

    public class ChunkResponse : MethodResponse
    {
    }

    public class ProcessChunkFileViewModel
    {
        public string FileName { get; set; }
        public string MD5 { get; set; }
        public string Serial { get; set; }
    }
}
