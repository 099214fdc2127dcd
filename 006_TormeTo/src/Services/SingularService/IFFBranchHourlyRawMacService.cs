/*
 * Declares a bulk upsert of BranchHourlyMacViewModel rows for one FFCamera that returns a bool,
 * and a separate Save.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchHourlyRawMacService
    {
        bool BulkUpsert(List<BranchHourlyMacViewModel> data, FFCamera camera);

        void Save();
    }
}
