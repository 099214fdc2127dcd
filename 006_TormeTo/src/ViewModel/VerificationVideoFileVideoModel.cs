/*
 * Describes one verification video with its log text file and thumbnail, giving each a file name,
 * path and long size, plus the name without extension.
 */
namespace TormeTo.ViewModel
{
    public class VerificationVideoFileVideoModel
    {
        public string FileNameWithoutExtension { get; set; }
        public string VideoFileName { get; set; }
        public string VideoFilePath { get; set; }

        public long VideoFileSize { get; set; }
        public string LogTextFileName { get; set; }
        public string LogTextFilePath { get; set; }

        public long LogTextFileSize { get; set; }
        public string VideoThumbnailFileName { get; set; }
        public string VideoThumbnailFilePath { get; set; }

        public long VideoThumbnailFileSize { get; set; }
    }
}
