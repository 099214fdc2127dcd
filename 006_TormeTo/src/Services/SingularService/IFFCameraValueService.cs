/*
 * Declares single and bulk create and update calls for FFCameraValue records, an explicit save,
 * and a read of one camera's values between a start and an end time.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraValueService
    {
        void CreateCameraValue(FFCameraValue model);
        void CreateCameraValueBulk(FFCameraValue model);
        void UpdateCameraValue(FFCameraValue model);
        void UpdateCameraValueBulk(FFCameraValue model);
        void SaveFFCameraValue();
        List<FFCameraValue> GetRange(long cameraId, DateTime start, DateTime end);
    }
}
