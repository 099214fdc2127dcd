/*
 * Declares access to FFCameraVersion records: predicate lookups, a create that returns a long
 * value, an update, a latest-version lookup per counter camera type and a firmware summary split
 * below and above one version.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraVersionService
    {
        FFCameraVersion GetCameraVersion(Expression<Func<FFCameraVersion, bool>> where);
        long CreateCameraVersion(FFCameraVersion model);
        void UpdateCameraVersion(FFCameraVersion model);
        FFCameraVersion GetLatest(string counterCameraType);
        IEnumerable<FFCameraVersion> GetAllCameraVersion();
        IEnumerable<FFCameraVersion> GetCameraVersionMany(Expression<Func<FFCameraVersion, bool>> where);
        CounterFirmwareVersion319BelowAndAbove GetCounterFirmwareVersion319BelowAndAbove();

        /// <summary>
        /// Takes a camera list and a version string and returns a list of FFCamera.
        /// </summary>
        List<FFCamera> checkCameraVersion(List<FFCamera> cameras, string cameraversion);
    }
}
