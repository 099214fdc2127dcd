using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The Magic Mirror core files in the MagicMirrorDllFolder setting's folder, each with its MD5
    /// checksum (MMHealthChecksService.getCoreFiles, getV5CoreFiles).
    /// </summary>
    public class MMCoreFiles
    {
        public List<MMFileDetail> coreFiles { get; set; }
    }

    public class MMFileDetail
    {
        public string fileName { get; set; }
        public string checksum { get; set; }
    }
}
