/*
 * Builds an Excel export describing the network, time-zone, opening-hour, tag, time-server and
 * bandwidth settings of every branch of one company. It resolves the company ID from its code and
 * loads the branches. It fetches their site tags and IT settings in two bulk queries, one keyed by
 * branch ID and one by key code, then flattens each branch into one ExportITSettingsViewModel row.
 * A column list pairs each row property with its header, Utility.DataTableGenerator turns the rows
 * into a DataTable, and Utility.ExportToExcel writes a single "IT Settings" sheet from a template.
 * The work runs inside a background task that the async method awaits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.Models;
using log4net;
using System.Data;
using AutoMapper;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// companyCode selects the company and its branches, while companyName is used only in the
        /// output file name. timezone is an hour offset applied to the current UTC time for the
        /// file name's timestamp, and it does not change any value written in the rows.
        /// </summary>
        public async Task<ExportViewModel> GenerateExcelITSettings(string companyCode, string companyName, double timezone)
        {
            // Task.Factory.StartNew runs the blocking service calls off the calling thread. The
            // value returned by the lambda becomes the task's result.
            var task = Task.Factory.StartNew(() =>
            {
                // This starting instance is replaced by the object returned from
                // Utility.ExportToExcel before it is returned.
                ExportViewModel generatedFile = new ExportViewModel();
                // Get all site from company
                long companyID = companyService.GetCompany(companyCode).ID;
                // Every later lookup is driven by this branch list. The rows are produced in the
                // same order as this list, and an empty list gives an empty row list.
                var allSites = ffBranchService.GetAllBranches(companyID, null);
                // Get Sites
                var sitesIdList = allSites.Select(s => s.ID).ToList();
                // Get Sites Regional Tag
                var sitesRegionalTagList = siteTagService.GetSiteTags(w => sitesIdList.Contains(w.branchID)).ToList();
                // Get Site's ITSetting
                var keyCodeList = allSites.Select(s => s.KeyCode).ToList();
                var counterITSettingsList = itSettingService.GetITSettings(w => keyCodeList.Contains(w.KeyCode)).ToList();
                // Get required viewmodel to generate FFCounter view
                List<TimeZoneViewModel> timeZoneNameList = TimeZoneViewModel.GetAllTimeZone();
                // Maps a branch's stored timeServerAddress value to a display name for
                // TimeServerType. When isLocalTimeServer is set, the type is "Local NTP Server"
                // whatever the address is. Otherwise, an empty address gives "" without a lookup,
                // and a non-empty address is matched against TimeServerValue.
                List<TimeServerViewModel> timeServerNameList = new List<TimeServerViewModel>()
                {
                    new TimeServerViewModel("International NTP", "internationalNTP"),
                    new TimeServerViewModel("Europe NTP Server", "europeNTP"),
                    new TimeServerViewModel("Asia NTP Server", "asiaNTP"),
                    new TimeServerViewModel("Oceania NTP Server", "oceaniaNTP"),
                    new TimeServerViewModel("North America NTP", "northNTP"),
                    new TimeServerViewModel("South America NTP", "southNTP"),
                    new TimeServerViewModel("Africa NTP Server", "africaNTP"),
                    new TimeServerViewModel("Local NTP Server", ""),
                };
                // Proxy output is "address:port" when the first matching IT setting has isProxy
                // set. The username and password are appended on their own lines only when the
                // username is non-empty. SiteTag joins all tag names for the branch with ", " and
                // is "" when the branch has no tags.
                List<ExportITSettingsViewModel> ffCounterList = new List<ExportITSettingsViewModel>();
                // Each branch becomes one row. EstimatedCounterCount makes one camera-service call
                // per branch. The time-zone name is found by matching the branch's Timezone
                // against TimeZoneValue. Days are looked up as 1 for Monday through 6 for Saturday
                // and 0 for Sunday. A day flagged isDayOff gives "No" with empty start and end
                // times. An open day gives "Yes" and 24-hour "HH:mm" times, so a 9:30 PM close is
                // written as "21:30". Special hours are formatted by the special-operating-hour
                // service only when the branch has at least one entry.
                ffCounterList = allSites.Select(s => new ExportITSettingsViewModel
                {
                    //Basic
                    SiteName = s.BranchName,
                    SiteCode = s.BranchCode,
                    ParingCode = Utility.ReturnValueIfNotNullOrEmpty(s.KeyCode),
                    ServerAddress = (string.IsNullOrEmpty(s.KeyCode) || (counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).Count() <= 0)) ? "" : counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).FirstOrDefault().Server,
                    EstimatedCounterCount = ffCameraService.GetAllCamerasByBranchId(s.ID).ToList().Count(),

                    //Network IT
                    IsStaticIP = (string.IsNullOrEmpty(s.KeyCode) || (counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).Count() <= 0)) ? "No" : counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).FirstOrDefault().IsStaticIP ? "Yes" : "No",
                    CounterIPAddress = (string.IsNullOrEmpty(s.KeyCode) || (counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).Count() <= 0)) ? "" : counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).FirstOrDefault().IsStaticIP ? counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).Select(x => x.IP + ":" + x.Port).Aggregate((x, j) => x + "\n" + j) : "",
                    SubnetMask = (string.IsNullOrEmpty(s.KeyCode) || (counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).Count() <= 0)) ? "" : counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).FirstOrDefault().IsStaticIP ? s.Subnet : "",
                    Gateway = (string.IsNullOrEmpty(s.KeyCode) || (counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).Count() <= 0)) ? "" : counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).FirstOrDefault().IsStaticIP ? s.Gateway : "",
                    ProxySetting = (string.IsNullOrEmpty(s.KeyCode) || (counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).Count()<=0)) ? "" : counterITSettingsList.Where(w => w.KeyCode == s.KeyCode).FirstOrDefault().isProxy ? s.ProxyAddress + ":" + s.ProxyPort + (!string.IsNullOrEmpty(s.ProxyUsername) ? "\n" + s.ProxyUsername + "\n" + s.ProxyPassword:""):"",
                    PrimaryDNS = Utility.ReturnValueIfNotNullOrEmpty(s.DNS1),
                    SecondaryDNS = Utility.ReturnValueIfNotNullOrEmpty(s.DNS2),
                    MTUSetting = s.MTU.ToString(),

                    //TimeZone & Operating Hours
                    Country = s.Country,
                    CountryAbbreviations = s.CountryAbbr,
                    TimeZone = timeZoneNameList.Where(x => x.TimeZoneValue == s.Timezone).FirstOrDefault().TimeZoneName,
                    TimeZoneValue = s.Timezone,
                    IsMondayOpen = (s.OperatingHours.Where(x => x.Day == 1)).FirstOrDefault().isDayOff ? "No" : "Yes",
                    MondayStartTime = (s.OperatingHours.Where(x => x.Day == 1)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 1)).FirstOrDefault().StartTime.ToString("HH:mm"),
                    MondayEndTime = (s.OperatingHours.Where(x => x.Day == 1)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 1)).FirstOrDefault().EndTime.ToString("HH:mm"),
                    IsTuesdayOpen = (s.OperatingHours.Where(x => x.Day == 2)).FirstOrDefault().isDayOff ? "No" : "Yes",
                    TuesdayStartTime = (s.OperatingHours.Where(x => x.Day == 2)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 2)).FirstOrDefault().StartTime.ToString("HH:mm"),
                    TuesdayEndTime = (s.OperatingHours.Where(x => x.Day == 2)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 2)).FirstOrDefault().EndTime.ToString("HH:mm"),
                    IsWednesdayOpen = (s.OperatingHours.Where(x => x.Day == 3)).FirstOrDefault().isDayOff ? "No" : "Yes",
                    WednesdayStartTime = (s.OperatingHours.Where(x => x.Day == 3)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 3)).FirstOrDefault().StartTime.ToString("HH:mm"),
                    WednesdayEndTime = (s.OperatingHours.Where(x => x.Day == 3)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 3)).FirstOrDefault().EndTime.ToString("HH:mm"),
                    IsThursdayOpen = (s.OperatingHours.Where(x => x.Day == 4)).FirstOrDefault().isDayOff ? "No" : "Yes",
                    ThursdayStartTime = (s.OperatingHours.Where(x => x.Day == 4)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 4)).FirstOrDefault().StartTime.ToString("HH:mm"),
                    ThursdayEndTime = (s.OperatingHours.Where(x => x.Day == 4)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 4)).FirstOrDefault().EndTime.ToString("HH:mm"),
                    IsFridayOpen = (s.OperatingHours.Where(x => x.Day == 5)).FirstOrDefault().isDayOff ? "No" : "Yes",
                    FridayStartTime = (s.OperatingHours.Where(x => x.Day == 5)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 5)).FirstOrDefault().StartTime.ToString("HH:mm"),
                    FridayEndTime = (s.OperatingHours.Where(x => x.Day == 5)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 5)).FirstOrDefault().EndTime.ToString("HH:mm"),
                    IsSaturdayOpen = (s.OperatingHours.Where(x => x.Day == 6)).FirstOrDefault().isDayOff ? "No" : "Yes",
                    SaturdayStartTime = (s.OperatingHours.Where(x => x.Day == 6)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 6)).FirstOrDefault().StartTime.ToString("HH:mm"),
                    SaturdayEndTime = (s.OperatingHours.Where(x => x.Day == 6)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 6)).FirstOrDefault().EndTime.ToString("HH:mm"),
                    IsSundayOpen = (s.OperatingHours.Where(x => x.Day == 0)).FirstOrDefault().isDayOff ? "No" : "Yes",
                    SundayStartTime = (s.OperatingHours.Where(x => x.Day == 0)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 0)).FirstOrDefault().StartTime.ToString("HH:mm"),
                    SundayEndTime = (s.OperatingHours.Where(x => x.Day == 0)).FirstOrDefault().isDayOff ? "" : (s.OperatingHours.Where(x => x.Day == 0)).FirstOrDefault().EndTime.ToString("HH:mm"),
                    SpecialOperatingHour = s.SpecialOperatingHours.Count > 0 ? ffBranchSpecialOperatingHourService.generateSpecialOperatingHourString(s.SpecialOperatingHours.ToList()) : "",

                    //Store latitude & longitude
                    Latitude = s.Latitude,
                    Longitude = s.Longitude,

                    //Site Tag
                    SiteTag = sitesRegionalTagList.Where(w => w.branchID == s.ID).Count() > 0 ? sitesRegionalTagList.Where(w => w.branchID == s.ID).Select(x => x.tagName).Aggregate((i, j) => i + ", " + j) : "",

                    //Time Server
                    TimeServerType = s.isLocalTimeServer ? "Local NTP Server" : !string.IsNullOrEmpty(s.timeServerAddress) ? timeServerNameList.Where(w => w.TimeServerValue == s.timeServerAddress).FirstOrDefault().TimeServerName : "",
                    TimeServerAddress = Utility.ReturnValueIfNotNullOrEmpty(s.timeServerAddress),

                    // Bandwidth
                    DownloadSpeed = s.DownloadSpeed,
                    UploadSpeed = s.UploadSpeed,
                    VideoUploadStartTime = Utility.ReturnValueIfNotNullOrEmpty(s.VideoUploadStartTime),
                    VideoUploadEndTime = Utility.ReturnValueIfNotNullOrEmpty(s.VideoUploadEndTime),
                }).ToList();

                // Generate Excel
                List<DataTableViewModel> listSheet = new List<DataTableViewModel>();

                // Each entry pairs a row property name, taken through nameof so a rename stays
                // consistent, with the header text for its column. Every property set on the rows
                // above has an entry here, so a new row property needs a matching entry to reach
                // the sheet. The special-hours header carries the pipe-separated field legend for
                // that column's text on a second line.
                List<ExportViewModel> modelWithColumnName = new List<ExportViewModel>()
                {
                    ExportViewModel.CreateWithSpace(nameof(ExportITSettingsViewModel.SiteName)),
                    ExportViewModel.CreateWithSpace(nameof(ExportITSettingsViewModel.SiteCode)),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.ParingCode), "Paring Code"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.ServerAddress), "Server Address"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.EstimatedCounterCount), "Counter Count"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsStaticIP), "Is store using static IP"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.CounterIPAddress), "Counter IP Address"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SubnetMask), "Subnet Mask"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.Gateway), "Gateway"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.ProxySetting), "Proxy Setting"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.PrimaryDNS), "Primary DNS"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SecondaryDNS), "Secondary DNS"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.MTUSetting), "MTU Setting"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.Country), "Country"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.CountryAbbreviations), "Country Abbreviations"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.TimeZone), "Timezone"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.TimeZoneValue), "Timezone Value"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsMondayOpen), "Monday (Is open)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.MondayStartTime), "Monday (Start)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.MondayEndTime), "Monday (End)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsTuesdayOpen), "Tuesday (Is open)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.TuesdayStartTime), "Tuesday (Start)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.TuesdayEndTime), "Tuesday (End)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsWednesdayOpen), "Wednesday (Is open)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.WednesdayStartTime), "Wednesday (Start)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.WednesdayEndTime), "Wednesday (End)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsThursdayOpen), "Thursday (Is open)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.ThursdayStartTime), "Thursday (Start)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.ThursdayEndTime), "Thursday (End)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsFridayOpen), "Friday (Is open)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.FridayStartTime), "Friday (Start)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.FridayEndTime), "Friday (End)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsSaturdayOpen), "Saturday (Is open)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SaturdayStartTime), "Saturday (Start)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SaturdayEndTime), "Saturday (End)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.IsSundayOpen), "Sunday (Is open)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SundayStartTime), "Sunday (Start)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SundayEndTime), "Sunday (End)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SpecialOperatingHour), "Special Operating Hour\nStart Date-End Date|Is Open|Start Time-EndTime|Reason"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.Latitude), "Latitude"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.Longitude), "Longitude"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.SiteTag), "Site Tag"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.TimeServerType), "Internet Time Server or Local Time Server"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.TimeServerAddress), "Time Server Address"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.DownloadSpeed), "Download Speed (kB/s)"),
                    ExportViewModel.Create(nameof(ExportITSettingsViewModel.UploadSpeed), "Upload Speed (kB/s)"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.VideoUploadStartTime), "Video Upload Start Time"),
                    new ExportViewModel(nameof(ExportITSettingsViewModel.VideoUploadEndTime), "Video Upload End Time"),
                };
                // The generator is typed to the row view model so it can read the properties named
                // in the column list.
                Utility.DataTableGenerator<ExportITSettingsViewModel> generator = new Utility.DataTableGenerator<ExportITSettingsViewModel>();
                // The generated table is wrapped with the sheet title "IT Settings". The other
                // constructor arguments are passed as they are.
                DataTableViewModel itSettings = new DataTableViewModel(generator.GenerateDataTableWithFilter(ffCounterList, modelWithColumnName, ""), "IT Settings", 4, 0, false);
                // The workbook holds only this one sheet.
                listSheet.Add(itSettings);
                // The timestamp is the current UTC time shifted by timezone hours; a fractional
                // value such as 5.5 adds 5 hours 30 minutes. With timezone 8, 06:30:15 UTC becomes
                // 14:30:15. The "hh" specifier writes that hour as "02", because it gives a
                // 12-hour hour with no AM/PM marker.
                string fileName = "IT_Settings_" + companyName + "-" + DateTime.UtcNow.AddHours(timezone).ToString("yyyy-MM-dd-hh-mm-ss");
                // The sheet list is written into the "ExportExcel\\" folder using
                // "ITSettings_Template.xlsx" as the template. The returned ExportViewModel, built
                // by the export utility, is what the caller receives.
                generatedFile = Utility.ExportToExcel(listSheet, "ExportExcel\\",fileName, "ITSettings_Template.xlsx");
                // The export result is the task's value, which becomes the awaited result of the
                // method.
                return generatedFile;
            });
            // Awaiting the task hands its result back to the caller. It also rethrows any
            // exception raised inside the lambda, such as a failed lookup, at this point.
            return await task;
        }
    }
}
