using System;
using System.Collections.Generic;
using System.IO;

namespace TormeTo.Helper
{
    public static partial class Utility
    {
        /// <summary>
        /// Copies the chosen Magic Mirror pictures (web addresses or file paths) into the signed-in
        /// company's MagicMirror\{company}\ZipCopy\{folderName}\ folder, from which they are zipped.
        /// </summary>
        public static void DownloadImageCopy(List<string> downloadpath, string folderName)
        {
            string folder = Root() + @"MagicMirror\" + MyHelper.CompanyName + @"\ZipCopy\" + folderName + @"\";
            CreateMultipleDirectoryIfNotExists(folder);
            foreach (string path in downloadpath ?? new List<string>())
            {
                if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    WebClientDownloadFile(path, folder + Path.GetFileName(uri.LocalPath));
                else if (File.Exists(path))
                    File.Copy(path, folder + Path.GetFileName(path), true);
            }
        }
    }
}
