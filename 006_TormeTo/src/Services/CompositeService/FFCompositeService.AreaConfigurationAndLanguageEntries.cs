/*
 * Stores and retrieves area setups, made of areas, the camera-line configuration rows that belong
 * to them and optional parent areas, and also builds translation lists from resx files and joins
 * uploaded file chunks into one file. Most write methods wrap synchronous service calls in
 * Task.Factory.StartNew and await the result, so any exception thrown by a service call reaches
 * the awaiting caller. Deletes of areas and configs only set IsDeleted. The area is committed
 * before its config rows are bulk-written, and the configs take their AreaId from the area. The
 * resx, report and merge methods touch only files, the daily and hourly services and the
 * camera-line service.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Inserts and commits the area first, then copies areaData.Id onto every config row, bulk
        /// creates them and bulk commits. Returns true whenever no exception is raised.
        /// </summary>
        public async Task<bool> SaveNewAreaConfigurationSettings(List<AreaConfigurationSetting> areaConfigData,
            FFArea areaData)
        {
            var saveField = Task<bool>.Factory.StartNew(() =>
            {
                areaService.Insert(areaData);
                areaService.Commit();
                foreach (var areaConfig in areaConfigData)
                {
                    areaConfig.AreaId = areaData.Id;
                }
                areaConfigService.BulkCreateAreaConfig(areaConfigData);
                areaConfigService.BulkCommit();
                return true;
            });
            return await saveField;
        }

        /// <summary>
        /// Renames the area and rewrites the config rows found in both the stored set and
        /// areaConfigToUpdate. Each written row keeps the stored ID and AreaId and takes
        /// CameraLineId, IsDeleted and IsInLine from the incoming row. Example: stored IDs 1,2,3
        /// and incoming 2,3,9 update rows 2 and 3; row 1 stays as stored and 9 is ignored.
        /// </summary>
        public async Task<bool> UpdateAreaConfigurationSettings(List<AreaConfigurationSetting> areaConfigToUpdate,
            List<AreaConfigurationSetting> areaConfigToCreate, FFArea area)
        {
            var saveField = Task<bool>.Factory.StartNew(() =>
            {
                var areaData = areaService.Get(o => o.Id == area.Id);
                // Despite its name this holds every config row of the area; it is used only as the
                // stored side of the join.
                var deleteField = areaConfigService.GetMany(o => o.AreaId == area.Id);

                areaData.Name = area.Name;

                var groupFieldData =
                    deleteField.Join(
                            areaConfigToUpdate,
                            acd => acd.ID,
                            acu => acu.ID,
                            (acd, acu) => new AreaConfigurationSetting
                            {
                                ID = acd.ID,
                                CameraLineId = acu.CameraLineId,
                                IsDeleted = acu.IsDeleted,
                                IsInLine = acu.IsInLine,
                                AreaId = acd.AreaId
                            });

                areaService.Update(areaData);
                areaService.Commit();

                // The joined rows are built here, after the area commit; the single BulkCommit
                // below follows both this bulk update and any bulk create.
                areaConfigService.BulkUpdateAreaConfig(groupFieldData.ToList());

                // An empty create list skips the bulk create; new rows are stamped with the stored
                // area's Id so they join this area.
                if (areaConfigToCreate.Count() > 0)
                {
                    foreach (var areaConfig in areaConfigToCreate)
                    {
                        areaConfig.AreaId = areaData.Id;
                    }
                    areaConfigService.BulkCreateAreaConfig(areaConfigToCreate);
                }
                areaConfigService.BulkCommit();

                var result = true;
                return result;
            });
            return await saveField;
        }

        /// <summary>
        /// Sets the child's ParentAreaId to the given id and commits; returns true when no
        /// exception is raised.
        /// </summary>
        public async Task<bool> AssignParentAreaConfiguration(long childAreaId, long parentAreaId)
        {
            var saveField = Task<bool>.Factory.StartNew(() =>
            {
                var areaData = areaService.Get(o => o.Id == childAreaId);

                areaData.ParentAreaId = parentAreaId;

                areaService.Update(areaData);
                areaService.Commit();

                return true;
            });
            return await saveField;
        }

        /// <summary>
        /// Creates a parent area under the branch and returns its Id; First() throws if the lookup
        /// after the commit finds no row.
        /// </summary>
        public async Task<long> NewParentAreaConfiguration(string parentAreaName, long branchId)
        {
            var saveField = Task<long>.Factory.StartNew(() =>
            {
                var newParentAreaData = new FFArea()
                {
                    Name = parentAreaName,
                    BranchId = branchId
                };

                areaService.Insert(newParentAreaData);
                areaService.Commit();

                // The new parent's Id is found again by branch and name after the commit; the
                // newest row with that pair is the one just inserted.
                return areaService.GetMany(w => w.BranchId == branchId && w.Name == parentAreaName).OrderByDescending(o => o.Id).First().Id;
            });

            return await saveField;
        }

        /// <summary>
        /// Detaches a child from its parent and soft-deletes the parent when no other area still
        /// points at it. Example: parent P with children A and B; detaching A counts B, gives 1 and
        /// keeps P; detaching B later counts 0 and marks P deleted. When the IsNull check finds no
        /// parent, nothing is written and true is still returned.
        /// </summary>
        public async Task<bool> DeleteParentAreaConfiguration(long childAreaId)
        {
            var saveField = Task<bool>.Factory.StartNew(() =>
            {
                var areaData = areaService.Get(o => o.Id == childAreaId);

                var parentAreaId = areaData.ParentAreaId;

                if (!parentAreaId.IsNull())
                {
                    areaData.ParentAreaId = null;

                    // The child is excluded by Id so the count does not depend on whether the
                    // query sees its uncommitted ParentAreaId change.
                    var parentCount =
                        areaService.GetMany(o => o.ParentAreaId == parentAreaId && o.Id != areaData.Id).Count();
                    if (parentCount == 0)
                    {
                        var parentArea = areaService.Get(o => o.Id == parentAreaId);
                        parentArea.IsDeleted = true;

                        areaService.Update(parentArea);
                    }

                    // One Commit follows both the child update and any parent soft delete.
                    areaService.Update(areaData);
                    areaService.Commit();
                }

                return true;
            });
            return await saveField;
        }

        /// <summary>
        /// Soft-deletes the area and every config row that points at it. The area is committed
        /// first, then the configs are bulk updated and committed with Commit rather than
        /// BulkCommit.
        /// </summary>
        public async Task<bool> DeleteAreaConfigurationSetting(long areaId)
        {
            var saveField = Task<bool>.Factory.StartNew(() =>
            {
                var areaData = areaService.Get(o => o.Id == areaId);
                var areaConfigData = areaConfigService.GetMany(o => o.AreaId == areaId);

                areaData.IsDeleted = true;

                // All stops at the first false, so the lambda returns true to make it visit and
                // flag every config row.
                areaConfigData.All(c => 
                {
                    c.IsDeleted = true;
                    return true;
                });

                areaService.Update(areaData);
                areaService.Commit();

                areaConfigService.BulkUpdateAreaConfig(areaConfigData.ToList());
                areaConfigService.Commit();

                return true;
            });

            return await saveField;
        }

        /// <summary>
        /// Synchronously soft-deletes the live config rows whose camera line belongs to the camera,
        /// plus every live area whose config rows all use one of those lines. Example: area A with
        /// lines L1 and L2 from this camera is deleted, while area B with L1 and a line L3 from
        /// another camera is kept. Always returns true.
        /// </summary>
        public bool DeleteCounterAreaConfigurationSetting(long cameraId)
        {
            var allAreaConfigurationFromThisCamera =
                areaConfigService.GetMany(c => c.CameraLineSetting.CameraId == cameraId && c.IsDeleted == false);

            // No live configs for the camera means nothing is changed.
            if (allAreaConfigurationFromThisCamera.Count() != 0)
            {
                var thisCameraLineIdList =
                    allAreaConfigurationFromThisCamera.Select(s => s.CameraLineId).ToList();

                var existingAreaIdList =
                    allAreaConfigurationFromThisCamera.Select(s => s.AreaId).Distinct().ToList();

                // An area's config rows are checked here whatever their IsDeleted flag, so a
                // deleted row on another camera's line still keeps the area.
                var allAreaConfigFromThisArea =
                    areaService.GetMany(w => existingAreaIdList.Contains(w.Id) && w.IsDeleted == false)
                        .Where(w => w.AreaConfigurationSettings.Where(v => !thisCameraLineIdList.Contains(v.CameraLineId)).Count() == 0);

                allAreaConfigurationFromThisCamera.All(c =>
                {
                    c.IsDeleted = true;
                    return true;
                });
                allAreaConfigFromThisArea.All(c =>
                {
                    c.IsDeleted = true;
                    return true;
                });

                areaConfigService.BulkUpdateAreaConfig(allAreaConfigurationFromThisCamera.ToList());
                areaService.BulkUpdateArea(allAreaConfigFromThisArea.ToList());

                // Config changes are committed before area changes.
                areaConfigService.Commit();
                areaService.Commit();
            }

            return true;
        }

        /// <summary>
        /// Returns area figures for the half-open range from startDateTime up to but not including
        /// endDateTime. The daily level reads the daily table and the hourly level reads the hourly
        /// table; any other datePeriodLevel returns null.
        /// </summary>
        public IEnumerable<BranchSummaryDailyReportViewModel> GetAreaData(
            DateTime startDateTime, DateTime? endDateTime, int datePeriodLevel, long branchId = 0, long areaId = 0,
            string comCode = "", string userRole = "")
        {
            IEnumerable<BranchSummaryDailyReportViewModel> result = null;

            switch (datePeriodLevel)
            {
                case (int)Enums.DateFormatRecordLevel.Daily:
                    result = areaDailyService.GetMany(w =>
                        w.AreaId == areaId &&
                        w.Date >= startDateTime &&
                        w.Date < endDateTime)
                        .Select(s => new BranchSummaryDailyReportViewModel
                        {
                            Date = s.Date.ConvertToTimestamp(),
                            ValueIn = s.ValueIn,
                            ValueOut = s.ValueOut,
                            ReturningRate = s.ReturningCustomer + s.NewCustomer > 0 ? Math.Round(((double)s.ReturningCustomer / ((double)s.ReturningCustomer + (double)s.NewCustomer)) * 100, 2) : 0,
                            FifteenMinWifiCount = s.LessIntervalWifiCount,
                            ThirteenMinWifiCount = s.BetweenIntervalWifiCount,
                            OverWifiCount = s.OverIntervalMinWifiCount,
                            AverageVisitDuration = s.AverageDwellTime,
                            MinDwellThreshold = s.MinDwellThreshold,
                            MaxDwellThreshold = s.MaxDwellThreshold
                        });
                    break;

                case (int)Enums.DateFormatRecordLevel.Hourly:
                    // Hourly rows fill only ValueDateTime, ValueIn and ValueOut.
                    result = areaHourlyService.GetMany(
                        w => w.AreaId == areaId
                             && w.ValueDateTime >= startDateTime
                             && w.ValueDateTime < endDateTime)
                        .Select(s => new BranchSummaryDailyReportViewModel
                        {
                            ValueDateTime = s.ValueDateTime,
                            ValueIn = s.ValueIn,
                            ValueOut = s.ValueOut
                        });
                    break;
            }

            return result;
        }

        public IEnumerable<CameraLineSetting> GetCameraLineSetting(long cameraId)
        {
            return cameraLineSettingService.GetMany(o => o.IsDeleted == false && o.CameraId == cameraId);
        }

        /// <summary>
        /// Bulk creates the given settings and bulk commits them in one call.
        /// </summary>
        public void CreateCameraLineSetting(List<CameraLineSetting> cls)
        {
            cameraLineSettingService.BulkCreateCameraLineSetting(cls);
            cameraLineSettingService.BulkCommit();
        }

        /// <summary>
        /// Pairs each key of the default Language.resx in bin with the same key in the chosen
        /// language file: Value gets the default text and ThisLanguage gets the translated text.
        /// Keys missing from either file are dropped. The list is then ordered by sort, narrowed by
        /// filter and matched against search.
        /// </summary>
        public List<LanguageModel> getLanguageFromResx(string language, int filter = 1, string search = "",
            int sort = 0)
        {
            string extraLink = @"\Resources\";

            // With "Language" the target is looked up in bin, the folder the default file comes
            // from.
            if (language == "Language") extraLink = @"\bin\";

            var Resources = Directory.EnumerateFiles(RCCPPATH + @"\bin\").Where(w => w.EndsWith("Language.resx"))
                .ToList();

            var resxfiles = Directory.EnumerateFiles(RCCPPATH + extraLink).Where(w => w.EndsWith(".resx")).ToList();
            var langAbbr = language;
            List<LanguageModel> allLanguageField = new List<LanguageModel>();
            List<LanguageModel> result = new List<LanguageModel>();
            List<LanguageModel> filteredResult = new List<LanguageModel>();

            try
            {
                // Find takes the first file whose path contains the language plus ".resx"; no
                // match leaves it null and the failure lands in the empty catch below.
                var targetResx = resxfiles.Find(w => w.Contains(langAbbr + ".resx"));
                ResXResourceReader myReader = new ResXResourceReader(targetResx);
                var defaultResx = Resources.Find(w => w.ToLower().Contains(("Language.resx").ToLower()));
                ResXResourceReader defaultReader = new ResXResourceReader(defaultResx);

                // Entry key and value are read via reflection on the DictionaryEntry's Key and
                // Value properties.
                foreach (DictionaryEntry d in myReader)
                {
                    Type t = d.GetType();
                    var k = t.GetProperty("Key").GetValue(d, null);
                    var v = t.GetProperty("Value").GetValue(d, null);
                    allLanguageField.Add(new LanguageModel() { Key = k.ToString(), ThisLanguage = v.ToString() });
                }

                var newField = allLanguageField.Where(w => w.Key == "ReportName_HealthCheckAndDataIssueTracker");

                foreach (DictionaryEntry d in defaultReader)
                {
                    Type t = d.GetType();

                    var Key = t.GetProperty("Key").GetValue(d, null);
                    var Value = t.GetProperty("Value").GetValue(d, null);

                    // Only default keys that also exist in the language file reach result.
                    var language_instance = allLanguageField.Where(f => f.Key == Key.ToString()).FirstOrDefault();
                    if (language_instance != null)
                    {
                        if (language_instance.Key == null)
                        {
                            language_instance.Key = Key.ToString();
                        }
                        language_instance.Value = Value.ToString();
                        result.Add(language_instance);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Entries with an empty or null translation go in the first list, translated ones in
            // the second.
            var translatedFieldNoQuery =
                result.Where(w => string.IsNullOrEmpty(w.ThisLanguage)).ToList();

            var translatedFieldWithQuery =
                result.Where(w => !string.IsNullOrEmpty(w.ThisLanguage)).ToList();

            // Sorts 0 to 3 order each group by key and 4 to 6 by translated text.
            if (sort < 4)
            {
                translatedFieldNoQuery = translatedFieldNoQuery.OrderBy(o => o.Key).ToList();
                translatedFieldWithQuery = translatedFieldWithQuery.OrderBy(o => o.Key).ToList();
            }
            else
            {
                translatedFieldNoQuery = translatedFieldNoQuery.OrderBy(o => o.ThisLanguage).ToList();
                translatedFieldWithQuery = translatedFieldWithQuery.OrderBy(o => o.ThisLanguage).ToList();
            }

            // 0 gives all by key, 1 gives untranslated then translated, 2 gives translated first,
            // 3 gives all by translation, 4 and 5 repeat 1 and 2 with translation order, and 6
            // orders all by default text. Any other value, negative included, leaves the list
            // empty.
            if (sort == 0)
                filteredResult.AddRange(result.OrderBy(o => o.Key));
            else if (sort == 1)
            {
                filteredResult.AddRange(translatedFieldNoQuery);
                filteredResult.AddRange(translatedFieldWithQuery);
            }
            else if (sort == 2)
            {
                filteredResult.AddRange(translatedFieldWithQuery);
                filteredResult.AddRange(translatedFieldNoQuery);
            }
            else if (sort == 3)
            {
                filteredResult.AddRange(result.OrderBy(o => o.ThisLanguage));
            }
            else if (sort == 4)
            {
                filteredResult.AddRange(translatedFieldNoQuery);
                filteredResult.AddRange(translatedFieldWithQuery);
            }
            else if (sort == 5)
            {
                filteredResult.AddRange(translatedFieldWithQuery);
                filteredResult.AddRange(translatedFieldNoQuery);
            }
            else if (sort == 6) filteredResult.AddRange(result.OrderBy(o => o.Value));

            // Filter 2 keeps translated entries, 3 keeps untranslated ones, and any other value,
            // including the default 1, keeps all.
            if (filter == 2)
                filteredResult = filteredResult.Where(w => !string.IsNullOrEmpty(w.ThisLanguage)).ToList();
            else if (filter == 3)
                filteredResult = filteredResult.Where(w => string.IsNullOrEmpty(w.ThisLanguage)).ToList();

            if (!string.IsNullOrEmpty(search))
            {
                // Case-insensitive match on the translation or the default text; entries with no
                // translation are matched on the default text only.
                filteredResult = filteredResult.Where(w => w.ThisLanguage != null ? (w.ThisLanguage.ToLower().Contains(search.ToLower()) || w.Value.ToLower().Contains(search.ToLower())) : w.Value.ToLower().Contains(search.ToLower())).ToList();
            }

            return filteredResult;
        }

        /// <summary>
        /// Joins uploaded chunk files into one file when every chunk is present. The first two
        /// underscore-separated parts of defaultFileName form a prefix, and files in path's
        /// directory starting with it count as chunks. With fewer than two parts, the split
        /// indexing throws before the try.
        /// </summary>
        public JsonResultVM MergeFile(string path, string defaultFileName, long segment_index, string FinalFileName,
            string FinalFileNameExtension)
        {
            JsonResultVM result = new JsonResultVM();
            var dFileSplit = defaultFileName.Split('_');
            var mergedFilename = dFileSplit[0] + "_" + dFileSplit[1];
            var fileName = Path.GetFileName(mergedFilename) + '*';
            var files = Directory.GetFiles(Path.GetDirectoryName(path), fileName);
            try
            {
                // Example: chunks a_b_0.x, a_b_1.x and a_b_2.x with segment_index 3 are merged;
                // with only two on disk, the missing-chunk message is returned.
                if (files.Count() == segment_index)
                {
                    // path is joined to the name with no separator added, so the file lands in
                    // path's folder only when path ends with a separator. A name that climbs out,
                    // such as one holding "..\", fails the IsWithinFolder check.
                    var targetFile = path + FinalFileName + '.' + FinalFileNameExtension;
                    if (!IsWithinFolder(Path.GetDirectoryName(path), targetFile))
                    {
                        result.errorMessage = "The target file name is not valid.";
                        return result;
                    }
                    var sortedFiles = new List<SortedFile>();

                    foreach (var file in files)
                    {
                        SortedFile sortedFile = new SortedFile();
                        var chunkSplit = Path.GetFileName(file).Split('_');
                        sortedFile.FileName = file;
                        // The number between the second underscore and the first dot is parsed so
                        // that chunk 10 sorts after 9. A non-numeric part throws FormatException,
                        // which the IOException catch does not handle.
                        sortedFile.FileOrder = Convert.ToInt16(chunkSplit[2].Split('.')[0]);
                        sortedFiles.Add(sortedFile);
                    }

                    var sortedFileList = sortedFiles.OrderBy(s => s.FileOrder).ToList();

                    // FileMode.Create replaces any existing target file; chunks are appended in
                    // ascending order.
                    using (FileStream outputStream = new FileStream(targetFile, FileMode.Create))
                    {
                        foreach (var sortedFile in sortedFileList)
                        {
                            using (FileStream chunkStream =
                                new FileStream(sortedFile.FileName, FileMode.Open))
                            {
                                chunkStream.CopyTo(outputStream);
                            }
                        }
                    }

                    result.IsSuccessful = true;
                }
                else
                {
                    result.errorMessage = "The uploaded chunks files are not complete. Some chunk file might missing.";
                }
            }
            catch (IOException ex)
            {
                result.errorMessage = ex.Message;
            }

            return result;
        }

        private static bool IsWithinFolder(string folder, string filePath)
        {
            var basePath = Path.GetFullPath(folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
