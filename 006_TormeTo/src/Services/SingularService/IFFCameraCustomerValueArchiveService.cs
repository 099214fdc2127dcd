/*
 * Declares fetching an FFCameraCustomerValueArchive by camera id and mac string, bulk insert and
 * update of a single value, and a parameterless save.
 */
using Microsoft.Ajax.Utilities;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraCustomerValueArchiveService
    {
        FFCameraCustomerValueArchive Get(long cameraId, string mac);
        void InsertBulk(FFCameraCustomerValueArchive value);
        void UpdateBulk(FFCameraCustomerValueArchive value);
        void SaveFFCameraCustomerValue();
        
    }
}
