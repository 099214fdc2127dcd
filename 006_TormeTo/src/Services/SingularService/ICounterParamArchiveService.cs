/*
 * Declares the counter parameter archive service: predicate and full lookups, creation returning a
 * string, list creation, single and list updates, and delete.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.UI.WebControls;

namespace TormeTo.Services.SingularService
{
    public interface ICounterParamArchiveService
    {
        CounterParamArchive GetCounterParamArchive(Expression<Func<CounterParamArchive, bool>> where);
        IEnumerable<CounterParamArchive> GetAllCounterParamArchives();
        IEnumerable<CounterParamArchive> GetCounterParamArchives(Expression<Func<CounterParamArchive, bool>> where);
        /// <summary>
        /// Returns a string, while CreateCounterParamArchiveList returns nothing.
        /// </summary>
        string CreateCounterParamArchive(CounterParamArchive model);
        void CreateCounterParamArchiveList(List<CounterParamArchive> model);

        void UpdateCounterParamArchive(CounterParamArchive model);
        void UpdateCounterParamArchiveList(List<CounterParamArchive> model);

        
        void DeleteCounterParamArchive(CounterParamArchive model);
    }
}
