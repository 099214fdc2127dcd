/*
 * Contract for exports: building an export file, which is returned as a string, and its rows for a
 * company, running an automatic export by id, and two named exports that take no arguments.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public interface IExportDataService
    {
        /// <summary>
        /// dailyType is a string that defaults to "0", not a number.
        /// </summary>
        string GenerateExportFile(ExportInfo info, bool isAuto, string comCode, string dailyType = "0");
        List<ExportedData> GenerateExportData(ExportInfo info, Company company);
        /// <summary>
        /// overrideStatus defaults to false, overrideTrialFreq to true, and testSendTo to null.
        /// </summary>
        ResponseVM PerformAutoExport(int id, bool overrideStatus = false, bool overrideTrialFreq = true, string testSendTo = null);
        ResponseVM ElvitraExport();
        ResponseVM LannozoExport();
    }
}
