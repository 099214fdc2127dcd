/*
 * Declares predicate lookups and create, update and delete for CameraLineSetting records. Each
 * change has a single and a bulk List form, and Commit and BulkCommit are declared separately.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICameraLineSettingService
    {
        CameraLineSetting Get(Expression<Func<CameraLineSetting, bool>> where);

        IEnumerable<CameraLineSetting> GetMany(Expression<Func<CameraLineSetting, bool>> where);

        void CreateCameraLineSetting(CameraLineSetting CameraLineSetting);
        void BulkCreateCameraLineSetting(List<CameraLineSetting> CameraLineSetting);

        void UpdateCameraLineSetting(CameraLineSetting CameraLineSetting);
        void BulkUpdateCameraLineSetting(List<CameraLineSetting> CameraLineSetting);

        void DeleteCameraLineSetting(CameraLineSetting CameraLineSetting);
        void BulkDeleteCameraLineSetting(List<CameraLineSetting> CameraLineSetting);

        /// <summary>
        /// Commit and BulkCommit are declared apart from the change methods, so saving is a
        /// separate call from making a change.
        /// </summary>
        void Commit();
        void BulkCommit();
    }
}
