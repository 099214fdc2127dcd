/*
 * Resolves lists of string IDs into ID-to-name lookups, and rewrites a retrieval request's IDs
 * before device data is fetched. BindIDAndName chooses a data source from the request's DataLevel
 * and filters that source by the request's IDs. ProcessDataRetrieverVMToGetDeviceIDs changes the
 * request object in place, so any caller holding that object sees the swapped IDs and level.
 */
using TormeTo.Services.MongoService;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
namespace TormeTo.Services.SpecificService
{
    using Enums;
    using Models;
    using SingularService;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TormeTo.Databases;
    using ViewModel;
    using Helper;

    public partial class DataManagerService : IDataManagerService
    {
        public Dictionary<string, string> BindIDAndName(DataRetrieverTypeVM dataToObtain)
        {
            // This stays empty when DataLevel matches no case, so an unsupported level returns an
            // empty lookup instead of failing.
            Dictionary<string, string> lstItem = new Dictionary<string, string>();
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Area:
                    // Each key is the entity's ID as a string, and ToDictionary throws if two
                    // results share an ID.
                    lstItem = ffAreaService.GetMany(x => dataToObtain.IDs.Contains(x.Id.ToString())).ToDictionary(x => x.Id.ToString(), x => x.Name);
                    break;
                case DataRetrievalLevel.Branch:
                    lstItem = ffBranchService.GetBranches(dataToObtain.IDs.ParseTo<List<long>>()).ToDictionary(x => x.ID.ToString(), x => x.BranchName);
                    break;
                case DataRetrievalLevel.Camera:
                    lstItem = ffCameraService.GetCameras(x => dataToObtain.IDs.Contains(x.ID.ToString())).ToDictionary(x => x.ID.ToString(), x => x.CameraName);
                    break;
                case DataRetrievalLevel.ProductCategory:
                    // Category and product keys are lowercased, so lookups against them need
                    // lowercase IDs.
                    lstItem = productCategoryService.GetMany(x => dataToObtain.IDs.Contains(x.Id.ToString())).ToDictionary(x => x.Id.ToString().ToLower(), x => x.Name);
                    break;
                case DataRetrievalLevel.Product:
                    lstItem = productService.GetProductListWhere(x => dataToObtain.IDs.Contains(x.Id.ToString())).ToDictionary(x => x.Id.ToString().ToLower(), x => x.Name);
                    break;
                case DataRetrievalLevel.MagicMirrorDevice:
                    try
                    {
                        using (var magicMirrorDb = new MagicMirrorControlPanelv2Entities())
                        {
                            // lstItem is replaced only after ToDictionary finishes, so an
                            // exception caught below leaves the empty dictionary in place.
                            lstItem = magicMirrorDb.MagicMirrorDevices.Where(w => dataToObtain.IDs.Contains(w.Id.ToString())).ToDictionary(x => x.Id.ToString(), x => x.Name);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
            return lstItem;
        }
        private DataRetrieverTypeVM ProcessDataRetrieverVMToGetDeviceIDs(DataRetrieverTypeVM dataToObtain)
        {
            var lstString = dataToObtain.IDs;
            // Only Company is translated; for any other ObtainLevel the IDs pass through
            // unchanged.
            switch (dataToObtain.ObtainLevel)
            {
                case DataRetrievalLevel.Company:
                    lstString = this.magicMirrorCompanyLinkService.getMirrorIDsByCompanyIds(dataToObtain.IDs);
                    break;
            }
            dataToObtain.IDs = lstString;
            // After this, ObtainLevel equals DataLevel. For example, ObtainLevel Company with IDs
            // ["5"] becomes the mirror IDs linked to company 5.
            dataToObtain.ObtainLevel = dataToObtain.DataLevel;
            return dataToObtain;
        }
    }
}
