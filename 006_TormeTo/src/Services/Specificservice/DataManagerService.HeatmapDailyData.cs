/*
 * Builds daily heatmap values from camera heat readings whose patch status is "opened" in any
 * letter case and whose timestamp lies within the requested start and end, both inclusive. The
 * retrieval level decides which cameras count: cameras named directly, the cameras of areas or
 * branches, or the counter cameras linked through ESL tags to products or product categories.
 * Every level except Camera also builds a mapping from each requested entity to its camera IDs.
 * The readings and that mapping are then handed to ProcessHeatmapToHeatmapValue, which shapes the
 * result.
 */
using TormeTo.Services.MongoService;
using System;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
using MongoDB.Driver;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// A DataLevel with no matching case leaves rawData empty and mappings null, and both are
        /// still passed to the processing step.
        /// </summary>
        private List<HeatmapValue> GetHeatMapDataDailyData(DataRetrieverTypeVM dataToObtain)
        {
            DateTime StartDate = dataToObtain.StartDateTime;
            DateTime EndDate = dataToObtain.EndDateTime;
            List<string> ids = dataToObtain.IDs;
            List<string> closeProductIds = new List<string>();
            List<long> counterIds = new List<long>();
            // Stays null at Camera level, so the processing step must accept a missing mapping.
            Dictionary<TempDataInfoViewModel, List<long>> mappings = null;
            IEnumerable<FFCameraHeatValue> rawData = new List<FFCameraHeatValue>();
            Dictionary<string, Int64> serial_idMapping = new Dictionary<string, Int64>();            
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Camera:
                    // Camera IDs are matched in their string form, so the requested IDs must be
                    // written as the camera IDs' text.
                    rawData = FFCameraHeatValueService.GetMany(w => ids.Contains(w.CameraId.ToString()) && w.ValueTimestamp >= StartDate
                                                      && w.ValueTimestamp <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;

                case DataRetrievalLevel.Area:
                    // Each area key gets its distinct camera IDs. One camera may still sit under
                    // several areas, which only repeats it in cameraIds and does not change the
                    // match.
                    mappings = ffAreaService.GetMany(x => ids.Contains(x.Id.ToString())).ToList().ToDictionary(
                        x => new TempDataInfoViewModel(x.Id.ToString(), x.Name),
                        y => y.AreaConfigurationSettings.Select(x => x.CameraLineSetting.CameraId).Distinct().ToList());
                    var cameraIds = mappings.SelectMany(x => x.Value);
                    rawData = FFCameraHeatValueService.GetMany(w => cameraIds.Contains(w.CameraId) && w.ValueTimestamp >= StartDate
                                                     && w.ValueTimestamp <= EndDate && w.PatchStatus.ToLower() == "opened");

                    break;

                case DataRetrievalLevel.Branch:                    
                    // The requested IDs are parsed as branch IDs, so they must be numeric.
                    var cameras = ffCameraService.GetAllCameraByBranchIDList(ids.ParseTo<List<long>>());
                    // Cameras are grouped by branch. For example, branch 5 with cameras 11 and 12
                    // yields the key for branch 5 with the list [11, 12].
                    mappings = cameras
                        .GroupBy(x => new {
                            x.BranchId,
                            x.BranchName
                        }, x => x.ID)
                        .ToDictionary(
                            x => new TempDataInfoViewModel(x.Key.BranchId.ToString(), x.Key.BranchName),
                            x => x.ToList());
                    var camerasID = cameras.Select(w => w.ID).ToList();
                    rawData = FFCameraHeatValueService.GetMany(w => camerasID.Contains(w.CameraId)
                                                    && w.ValueTimestamp >= StartDate && w.ValueTimestamp <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;

                case DataRetrievalLevel.Product:
                    // Finds the distinct counter serials of the ESL tags on the requested
                    // products.
                    closeProductIds = eslTagService.GetMany(w => ids.Contains(w.ProductId.ToString())).Select(s => s.CounterSerial).Distinct().ToList();
                    counterIds = GetCounterIDsOfParentIds(dataToObtain, closeProductIds).ParseTo<List<long>>(); // Used to retrieve the counter corresponding to that particular data                                        
                    // Maps serial to camera ID. ToDictionary throws if two returned cameras share
                    // a serial.
                    serial_idMapping = ffCameraService.GetCameras(w => counterIds.Contains(w.ID)).ToDictionary(x => x.Serial, x => x.ID);
                    // Every tag's counter serial must be a key in serial_idMapping, or the indexer
                    // throws. IDs are not de-duplicated, so two tags for one product on the same
                    // counter list that camera twice.
                    mappings = eslTagService.GetMany(w => ids.Contains(w.ProductId.ToString())).GroupBy(x => new {
                        x.ProductId,
                        x.ProductName
                    }, x => serial_idMapping[x.CounterSerial])
                        .ToDictionary(x => new TempDataInfoViewModel(x.Key.ProductId.ToString(), x.Key.ProductName), x => x.ToList());

                    rawData = FFCameraHeatValueService.GetMany(w => counterIds.Contains(w.CameraId) && w.ValueTimestamp >= StartDate
                                                  && w.ValueTimestamp <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;

                case DataRetrievalLevel.ProductCategory:
                    // Same steps as the Product level, but tags are selected by their product's
                    // category.
                    closeProductIds = eslTagService.GetMany(w => ids.Contains(w.Product.ProductCategoryId.ToString())).Select(s => s.CounterSerial).Distinct().ToList();
                    counterIds = GetCounterIDsOfParentIds(dataToObtain, closeProductIds).ParseTo<List<long>>(); // Used to retrieve the counter corresponding to that particular data  
                    serial_idMapping = ffCameraService.GetCameras(w => counterIds.Contains(w.ID)).ToDictionary(x => x.Serial, x => x.ID);
                    // Selection uses the category of the tag's product, while grouping uses the
                    // category ID and name stored on the tag itself.
                    mappings = eslTagService.GetMany(w => ids.Contains(w.Product.ProductCategoryId.ToString())).GroupBy(x =>
                        new {
                            x.ProductCategoryId,
                            x.ProductCategoryName
                        },
                        x => serial_idMapping[x.CounterSerial])
                    .ToDictionary(x => new TempDataInfoViewModel(x.Key.ProductCategoryId.ToString(), x.Key.ProductCategoryName), x => x.ToList());
                    rawData = FFCameraHeatValueService.GetMany(w => counterIds.Contains(w.CameraId) && w.ValueTimestamp >= StartDate
                                                    && w.ValueTimestamp <= EndDate && w.PatchStatus.ToLower() == "opened");
                    break;
            }
            // Materialized as a list so the caller gets a fixed result rather than a lazy
            // sequence.
            var result = ProcessHeatmapToHeatmapValue(dataToObtain, rawData, mappings);
            return result.ToList();
        }                                          
    }
}
