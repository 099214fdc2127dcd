/*
 * Declares fetching one FFCameraOperatingHour by expression predicate, plus creating and updating
 * a single entry.
 */
using TormeTo.Models;
using System;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraOperatingHourService
    {
        FFCameraOperatingHour GetCameraOperatingHour(Expression<Func<FFCameraOperatingHour, bool>> where);

        void CreateCameraOperatingHour(FFCameraOperatingHour model);

        void UpdateCameraOperatingHour(FFCameraOperatingHour model);
    }
}
