/*
 * Contract for fetching data described by a DataRetrieverTypeVM in four shapes: a ReturnDataVM,
 * DataRetrieverDataObject items, a typed list, or rows as string-keyed dictionaries.
 */
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public interface IDataManagerService
    {
        ReturnDataVM GetData(DataRetrieverTypeVM dataToObtain);
        IEnumerable<DataRetrieverDataObject> GetDataObject(DataRetrieverTypeVM dataToObtain);
        List<T> GetRawData<T>(DataRetrieverTypeVM dataToObtain);
        List<Dictionary<string, object>> GetRawData(DataRetrieverTypeVM dataToObtain);

        /// <summary>
        /// Takes an occupancy value, an epoch time and a branch id, all as long, and returns a
        /// MethodResponse.
        /// </summary>
        MethodResponse pythonProcessingForOccupancy(long occupancyValue, long currentEpochTime, long branchId);
    }
}
