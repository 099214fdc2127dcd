/*
 * Manages firmware version records and compares version strings of the form major.minor.patch.
 * Creates and updates commit the unit of work immediately, and CreateCameraVersion returns the
 * saved record's ID. GetLatest picks the newest active release for a camera type.
 * GetCounterFirmwareVersion319BelowAndAbove sorts the stored version strings into two lists around
 * 3.1.9. checkCameraVersion returns the cameras whose firmware ranks below a given version; both
 * methods split strings on dots, swallow any exception and return whatever they had gathered by
 * then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class FFCameraVersionService : IFFCameraVersionService
    {
        private readonly IFFCameraVersionRepository ffCameraVersionRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraVersionService(IFFCameraVersionRepository ffCameraVersionRepository, IUnitOfWork unitOfWork)
        {
            this.ffCameraVersionRepository = ffCameraVersionRepository;
            this.unitOfWork = unitOfWork;
        }

        //Get camera version data
        public FFCameraVersion GetCameraVersion(Expression<Func<FFCameraVersion,bool>> where)
        {
            return ffCameraVersionRepository.Get(where);
        }

        //Create camera version
        public long CreateCameraVersion(FFCameraVersion model)
        {
            ffCameraVersionRepository.Add(model);
            SaveFFCameraVersion();
            // ID is read after the commit, so a key assigned by the save is in the returned value.
            return model.ID;
        }

        //Update camera version
        public void UpdateCameraVersion(FFCameraVersion model)
        {
            ffCameraVersionRepository.Update(model);
            SaveFFCameraVersion();
        }

        //Get Latest Version
        public FFCameraVersion GetLatest(string counterCameraType)
        {
            // Takes the newest by ReleaseDate among the active versions of the type;
            // FirstOrDefault gives null when the type has no active version.
            return ffCameraVersionRepository.GetMany(w=>w.CameraType == counterCameraType && w.Active).OrderByDescending(o => o.ReleaseDate).FirstOrDefault();
        }

        //Get all camera version
        public IEnumerable<FFCameraVersion> GetAllCameraVersion()
        {
            return ffCameraVersionRepository.GetAll().OrderByDescending(w => w.ReleaseDate);
        }

        //Get camera version list
        public IEnumerable<FFCameraVersion> GetCameraVersionMany(Expression<Func<FFCameraVersion, bool>> where)
        {
            // ToList runs the query here, so the split loop below works on rows that are already
            // loaded.
            return ffCameraVersionRepository.GetMany(where).ToList();
        }

        //Save camera version changes
        public void SaveFFCameraVersion()
        {
            unitOfWork.Commit();
        }

        //Get camera version list below and above 3.1.9
        public CounterFirmwareVersion319BelowAndAbove GetCounterFirmwareVersion319BelowAndAbove()
        {
            CounterFirmwareVersion319BelowAndAbove _CounterFirmwareVersion319BelowAndAbove = new CounterFirmwareVersion319BelowAndAbove();
            // Both lists start empty, so the caller gets non-null lists even when nothing is
            // sorted or an exception stops the loop.
            _CounterFirmwareVersion319BelowAndAbove.Version319Below = new List<string>();
            _CounterFirmwareVersion319BelowAndAbove.Version319AndAbove = new List<string>();

            try
            {
                // Versions that are null, empty or contain v2 are never read.
                IEnumerable<FFCameraVersion> _FFCameraVersions = GetCameraVersionMany(w=>!string.IsNullOrEmpty(w.Version) && !w.Version.Contains("v2"));

                foreach (FFCameraVersion _FFCameraVersion in _FFCameraVersions)
                {
                    string[] _Version = _FFCameraVersion.Version.Split('.');
                    
                    // Strings with fewer than three dot parts, or with major 1 or 2, go into
                    // neither list; for example 3.2.0 passes this check and 2.5.1 is skipped.
                    if (_Version.Length > 2 && _Version[0] != "1" && _Version[0] != "2")
                    {
                        // A minor part of 0, as in 3.0.5, lands below; a minor part that is not a
                        // number throws and ends the loop.
                        if (Convert.ToInt32(_Version[1]) > 0)
                        {
                            if (Convert.ToInt32(_Version[1]) >= 1)
                            {
                                // Minor 2 or more, as in 3.2.0 or 4.5.1, counts as above whatever
                                // the patch holds.
                                if (int.Parse(_Version[1]) > 1)
                                {
                                    _CounterFirmwareVersion319BelowAndAbove.Version319AndAbove.Add(_FFCameraVersion.Version);
                                }
                                else
                                {
                                    // With minor 1, a patch holding a letter or a digit has its
                                    // first digit run read as a number, so "10" or "10b" gives 10
                                    // and goes above, "8a" gives 8 and goes below.
                                    if (_Version[2].Any(x => char.IsLetterOrDigit(x)))
                                    {
                                        // Only the first digit run counts; a patch with letters
                                        // but no digits gives an empty match, so int.Parse throws
                                        // and the loop stops there.
                                        var num = int.Parse(Regex.Match(_Version[2], @"\d+").Value);

                                        // With minor 1, a patch number of 9 or more counts as at
                                        // or above 3.1.9, so 3.1.9 itself goes above and 3.1.8
                                        // goes below.
                                        if (num >= 9)
                                        {
                                            _CounterFirmwareVersion319BelowAndAbove.Version319AndAbove.Add(_FFCameraVersion.Version);
                                        }
                                        else
                                        {
                                            _CounterFirmwareVersion319BelowAndAbove.Version319Below.Add(_FFCameraVersion.Version);
                                        }
                                    }
                                    else 
                                    {
                                        // Here the patch holds no letter or digit, as in an empty
                                        // patch, so it lands below.
                                        _CounterFirmwareVersion319BelowAndAbove.Version319Below.Add(_FFCameraVersion.Version);
                                    }
                                }                                
                            }
                            else
                            {
                                if (Convert.ToInt32(_Version[2]) > 8)
                                {
                                    _CounterFirmwareVersion319BelowAndAbove.Version319AndAbove.Add(_FFCameraVersion.Version);
                                }
                                else
                                {
                                    _CounterFirmwareVersion319BelowAndAbove.Version319Below.Add(_FFCameraVersion.Version);
                                }
                            }
                        }
                        else
                        {
                            _CounterFirmwareVersion319BelowAndAbove.Version319Below.Add(_FFCameraVersion.Version);
                        }


                    }
                    
                }
            }
            catch
            {
                
            }
            
            return _CounterFirmwareVersion319BelowAndAbove;
        }

        //Check Camera Version
        public List<FFCamera> checkCameraVersion(List<FFCamera> cameras, string cameraversion)
        {
            List<FFCamera> _FFCameraList = new List<FFCamera>();
            try
            {
                // The target is split once; only its second and third dot parts are used below.
                string[] _Version = cameraversion.Split('.');

                foreach (FFCamera _FFCameraItem in cameras)
                {
                    // Each camera's firmware is split the same way; a null firmware string, or one
                    // with fewer than three parts, throws and ends the whole loop.
                    string[] _Cameraversion = _FFCameraItem.CameraFirmwareVersion.Split('.');

                    // Minor parts are compared as integers first: with target 2.8.3, firmware
                    // 2.9.0 is skipped and 2.7.9 is added at the final else.
                    if (Convert.ToInt32(_Cameraversion[1]) > Convert.ToInt32(_Version[1]))   //e.g. 2.x1.0
                    {
                        //No action need for above
                    }
                    else if (Convert.ToInt32(_Cameraversion[1]) == Convert.ToInt32(_Version[1])) //e.g. 2.8.x
                    {
                        // With equal minor parts, each patch is cut into alternating digit and
                        // non-digit runs, so 3b becomes 3 and b; the leading runs are then
                        // compared as numbers.
                        string[] res = Regex.Matches(_Cameraversion[2], @"\D+|\d+").Cast<Match>().Select(m => m.Value).ToArray();
                        string[] _res = Regex.Matches(_Version[2], @"\D+|\d+").Cast<Match>().Select(m => m.Value).ToArray();

                        // With target 2.8.3, firmware 2.8.10 has a leading run of 10 against 3, so
                        // it counts as newer and is left out.
                        if (Convert.ToInt32(res[0]) > Convert.ToInt32(_res[0]))
                        {
                            continue;
                        }
                        else if (Convert.ToInt32(res[0]) == Convert.ToInt32(_res[0]))
                        {
                            // When the numbers tie, the whole patch strings are compared, so with
                            // target 2.8.3b, firmware 2.8.3a sorts before it and is added, while
                            // 2.8.3b or 2.8.3c is not.
                            if (_Cameraversion[2].CompareTo(_Version[2]) >= 0)
                            {
                                //No action need for above
                            }
                            else
                            {
                                _FFCameraList.Add(_FFCameraItem);
                            }
                        }
                        else
                        {
                            _FFCameraList.Add(_FFCameraItem);
                        }
                    }
                    else //e.g. 2.7.x
                    {
                        _FFCameraList.Add(_FFCameraItem);
                    }
                }
            }
            catch(Exception)
            {
            }
            
            // Holds the cameras found to be older before any exception; cameras after a failing
            // one are never checked.
            return _FFCameraList;
        }
    }
}
