/*
 * Gathers one camera's installation record and its photos, split into four lists by photo kind.
 * Whoever fills the lists does the split, since nothing here filters FFCameraPhoto entries.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFInstallationViewModel
    {
        public string serial { get; set; }
        public FFCameraInstallation installationRemark { get; set; }
        public List<FFCameraPhoto> photoListTypeLocation { get; set; }
        public List<FFCameraPhoto> photoListTypeMidSpan { get; set; }
        public List<FFCameraPhoto> photoListTypeCable { get; set; }
        public List<FFCameraPhoto> photoListLiveViewSnapshot { get; set; }
    }
}
