/*
 * Declares the contract for ITSetting records. It covers reads by predicate or in full, and
 * create, update and delete, singly or in lists. It also declares processing of site details and
 * an async processing of a list.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using System.Threading.Tasks;
using System.Collections;
using System;

namespace TormeTo.Services.SingularService
{
    public interface IITSettingService
    {
        ITSetting GetITSetting(Expression<Func<ITSetting, Boolean>> where);
        IEnumerable<ITSetting> GetAllITSettings();
        IEnumerable<ITSetting> GetITSettings(Expression<Func<ITSetting, Boolean>> where);
        void CreateITSetting(ITSetting model);
        void CreateITSettingList(List<ITSetting> model);
        void UpdateITSetting(ITSetting model);
        void UpdateITSettingList(List<ITSetting> model);
        /// <summary>
        /// Unlike CreateITSetting, it returns a long for the created record.
        /// </summary>
        long CreateNewITSetting(ITSetting model);
        void DeleteITSetting(ITSetting model);
        void DeleteITSettings(List<ITSetting> model);
        /// <summary>
        /// The createOrUpdate string defaults to an empty string when omitted.
        /// </summary>
        getProcessITSetting ProcessITSetting(SiteDetailsVM data, string createOrUpdate = "");
        /// <summary>
        /// Async, and returns an int through a Task. The serverGuid string defaults to empty.
        /// </summary>
        Task<int> ProcessITSettingList(List<ITSetting> ITSetttingList, string serverGuid = "");
    }
}
