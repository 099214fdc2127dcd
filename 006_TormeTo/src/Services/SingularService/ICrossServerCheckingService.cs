/*
 * Declares checks over domains and files across servers: validating the current domain, locating
 * which domain holds a file, reading text files locally or remotely, and testing whether media
 * exists locally or through a domain.
 */
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface ICrossServerCheckingService
    {
        bool validateCurrentDomain(string currentDomain);

        string getCurrentDomainWithPort();
        /// <summary>
        /// Each flag defaults to false and mediaExt to empty, so a bare call passes only the domain
        /// and path.
        /// </summary>
        VideoAssetViewModels getMediaAsset(string currentDomain, string filePath, bool getTxt = false, bool getMP4 = false, string mediaExt = "", bool getShort = false, bool getShortTxt = false);
        /// <summary>
        /// Plural form of getMediaAsset, taking a list of paths with the same flags and returning
        /// one view model per path.
        /// </summary>
        List<VideoAssetViewModels> getMediaAssets(string currentDomain, List<string> filePaths, bool getTxt = false, bool getMP4 = false, string mediaExt = "", bool getShort = false, bool getShortTxt = false);
        /// <summary>
        /// checkLocal defaults to true.
        /// </summary>
        string getFileLocatedDomain(string currentDomain, string filePath, bool checkLocal = true);

        string checkFileServer(string filePath);

        string getTxtFileContainLocal(string filePath, bool jsonFormat = false);
        string getTxtFileContain(string currentDomain, string filePath, bool jsonFormat = false, string selectedDomain = "");
        bool checkMediaExistLocal(string filePath);
        bool checkMediaExist(string currentDomain, string filePath, string selectedDomain = "");
        string formatSelectedDomain(string selectedDomain);
    }
}
