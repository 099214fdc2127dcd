/*
 * Declares adding an FFCameraPhoto entry, listing photos by serial and type strings, and deleting
 * an entry by path.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraPhotoService
    {



        void CreatePhotoEntry(TormeTo.Models.FFCameraPhoto photo);

        /// <summary>
        /// Filters by two strings, a serial and a type.
        /// </summary>
        List<TormeTo.Models.FFCameraPhoto> GetPhotoListByType(string serial, string type);

        /// <summary>
        /// Identifies the entry to delete by a path string rather than by an entity.
        /// </summary>
        void DeletePhotoEntry(string path);
    }
}
