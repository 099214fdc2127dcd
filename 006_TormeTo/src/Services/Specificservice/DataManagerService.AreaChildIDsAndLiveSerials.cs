/*
 * Translates selected area, branch or camera IDs into related IDs, camera serials and
 * camera-to-parent mappings for data retrieval. Area IDs are expanded to camera, product or
 * product-category IDs through area-camera links, area configuration settings and ESL tags.
 * Counter serials are narrowed to camera IDs under a parent level. A request's metric code can
 * overwrite its metric, property name and aggregation type. For live data, cameras are grouped by
 * serial or camera ID with the ID and name of the item they were selected under.
 */
using TormeTo.Services.MongoService;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.Specificservice;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// Treats IDs as area IDs and maps them to the child level in DataLevel. For any level
        /// other than Camera, Product or ProductCategory, the input IDs come back unchanged as a
        /// new list.
        /// </summary>
        private List<String> ProcessAreaLevelToGetChild(DataRetrieverTypeVM dataToObtain, List<String> IDs)
        {
            IEnumerable<String> tempIDs = IDs;

            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Camera:
                    // SO03L and SO04L take cameras from the area-camera link table. Other metrics
                    // take cameras from each area's configuration settings.
                    if (dataToObtain.MetricCodeEnum == MetricCode.SO03L || dataToObtain.MetricCodeEnum == MetricCode.SO04L)
                        tempIDs = areaCameraLinkService.GetMany(x => IDs.Contains(x.AreaId.ToString())).Select(x => x.CameraId.ToString());
                    else
                        tempIDs = ffAreaService.GetMany(x => IDs.Contains(x.Id.ToString())).SelectMany(x => x.AreaConfigurationSettings).Select(x => x.CameraLineSetting.CameraId.ToString()).Distinct();
                    break;
                case DataRetrievalLevel.Product:
                case DataRetrievalLevel.ProductCategory:
                    // Products are reached through camera serials. Each ESL tag whose Serial
                    // matches a camera in the areas supplies its product or category ID, so areas
                    // with no tagged cameras give an empty list.
                    var counterIds = ffAreaService.GetMany(x => IDs.Contains(x.Id.ToString())).SelectMany(x => x.AreaConfigurationSettings).Select(x => x.CameraLineSetting.Camera.Serial).Distinct();
                    if (dataToObtain.DataLevel == DataRetrievalLevel.Product)
                        tempIDs = eslTagService.GetMany(w => counterIds.Contains(w.Serial)).Select(s => s.ProductId.ToString()).Distinct();
                    else
                        tempIDs = eslTagService.GetMany(w => counterIds.Contains(w.Serial)).Select(s => s.ProductCategoryId.ToString()).Distinct();
                    break;
            }
            return tempIDs.ToList();
        }

        /// <summary>
        /// Starts from the parent IDs and, when a parent level is set, keeps the IDs of cameras
        /// whose serial is in serials. With no parent level, or an unhandled level, the parent IDs
        /// are returned as they are.
        /// </summary>
        private List<String> GetCounterIDsOfParentIds(DataRetrieverTypeVM dataToObtain, List<String> serials)
        {
            IEnumerable<String> tempIDs = dataToObtain.ParentIDs;

            if (dataToObtain.ParentObtainLevel != null)
                switch (dataToObtain.ParentObtainLevel)
                {
                    case DataRetrievalLevel.Branch:
                        tempIDs = ffCameraService.GetCameras(x => tempIDs.Contains(x.BranchId.ToString()) && serials.Contains(x.Serial)).Select(x => x.ID.ToString());
                        break;
                    case DataRetrievalLevel.Area:
                        // Only cameras configured in the parent areas and carrying one of the
                        // given serials are kept, deduplicated by camera ID.
                        tempIDs = ffAreaService.GetMany(x => tempIDs.Contains(x.Id.ToString())).SelectMany(x => x.AreaConfigurationSettings).Where(x=>serials.Contains(x.CameraLineSetting.Camera.Serial)).Select(x => x.CameraLineSetting.CameraId.ToString()).Distinct();
                        break;
                    case DataRetrievalLevel.Product:
                    case DataRetrievalLevel.ProductCategory:
                        // At product level the parent IDs are not used: every camera with a listed
                        // serial matches.
                        tempIDs = ffCameraService.GetCameras(x => (serials.Contains(x.Serial))).Select(x => x.ID.ToString());
                        break;
                }
            return tempIDs.ToList();
        }

        /// <summary>
        /// Mutates and returns the same instance. The locals are seeded with the current values, so
        /// whatever the ref call leaves untouched keeps its old value.
        /// </summary>
        private DataRetrieverTypeVM ProcessToGetCorrectDataRetrieverType(DataRetrieverTypeVM dataToObtain)
        {
            var dataMetric = dataToObtain.DataMetric;
            var propertyName = dataToObtain.PropertyName;
            var aggregationType = dataToObtain.AggregationType;
            if (dataToObtain.MetricCode.IsNotNullOrEmpty())
            {
                ProcessMetricCodeToAppropriateItem(dataToObtain.MetricCode, dataToObtain.DataInterval, dataToObtain.DataLevel, ref dataMetric, ref propertyName, ref aggregationType);
                dataToObtain.DataMetric = dataMetric;
                dataToObtain.PropertyName = propertyName;
                dataToObtain.AggregationType = aggregationType;
            }
            return dataToObtain;
        }

        /// <summary>
        /// Builds one entry per camera under each selected item, holding the item's ID and name,
        /// the camera serial and the camera ID. Entries are grouped by serial, or by camera ID when
        /// idAsKeyInstead is set. A serial listed under two areas gives one key with two entries.
        /// Unhandled levels give an empty dictionary.
        /// </summary>
        private Dictionary<String, List<TempDataInfoViewModel>> GetSerialsToIdNameForLive(DataRetrieverTypeVM dataToObtain, Boolean idAsKeyInstead = false)
        {
            var retrievedCameras = new List<TempDataInfoViewModel>();
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Branch:
                    // The IDs are parsed to Int64 branch IDs before the camera lookup.
                    retrievedCameras = ffCameraService.GetAllCamerasByBranchIdList(dataToObtain.IDs.ParseTo<List<Int64>>(), true, false, false).Select(x => new TempDataInfoViewModel(x.BranchId.ToString(), x.BranchName, x.Serial, x.ID, false)).ToList();
                    break;
                case DataRetrievalLevel.Area:
                    var areaIDAndName = ffAreaService.GetMany(x => dataToObtain.IDs.Contains(x.Id.ToString())).ToDictionary(x => x.Id, x => new { Id = x.Id, Name = x.Name });
                    if (dataToObtain.MetricCodeEnum == MetricCode.SO03L || dataToObtain.MetricCodeEnum == MetricCode.SO04L)
                    {
                        // Grouped by camera id, so a camera linked to several of the chosen areas
                        // gets one entry per area, and a link whose area is not in areaIDAndName
                        // throws on the lookup.
                        var areaCameraLinks = areaCameraLinkService.GetMany(x => dataToObtain.IDs.Contains(x.AreaId.ToString())).ToLookup(x => x.CameraId, x => new { Id = areaIDAndName[x.AreaId].Id, Name = areaIDAndName[x.AreaId].Name });
                        var cameraIds = areaCameraLinks.Select(x => x.Key);
                        retrievedCameras = ffCameraService.GetCameras(x => cameraIds.Contains(x.ID)).SelectMany(x => areaCameraLinks[x.ID].Select(a => new TempDataInfoViewModel(a.Id.ToString(), a.Name, x.Serial, x.ID))).ToList();
                    }
                    else
                    {
                        var allAreaConfigurationSetting = areaConfigurationService.GetMany(x => dataToObtain.IDs.Contains(x.AreaId.ToString())).ToList();
                        // Settings are grouped per area, and only in-line cameras are kept. The
                        // last constructor argument is true when the camera's line number is
                        // anything other than 1.
                        retrievedCameras = allAreaConfigurationSetting.GroupBy(x => new { Id = x.AreaId, Name = x.Area.Name }).SelectMany(y => y.Where(x => x.IsInLine).Select(z => new TempDataInfoViewModel(y.Key.Id.ToString(), y.Key.Name, z.CameraLineSetting.Camera.Serial, z.CameraLineSetting.CameraId, z.CameraLineSetting.LineNumber != 1))).ToList();
                    }
                    break;
                case DataRetrievalLevel.Camera:
                    // At camera level, each camera is its own parent, so its ID and camera name
                    // fill the item fields.
                    retrievedCameras = ffCameraService.GetCameras(x => dataToObtain.IDs.Contains(x.ID.ToString())).Select(x => new TempDataInfoViewModel(x.ID.ToString(), x.CameraName, x.Serial, x.ID)).ToList();
                    break;
            }
            return retrievedCameras.GroupBy(x => idAsKeyInstead ? x.CameraId : x.Serial).ToDictionary(x => x.Key, x => x.ToList());
        }
    }
}
