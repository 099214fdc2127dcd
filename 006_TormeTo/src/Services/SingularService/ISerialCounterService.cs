/*
 * Declares lookup, create, update and delete of SerialCounter records, with predicate lookups and
 * a list fetch by long id.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;

using System.Linq.Expressions;
using TormeTo.ViewModel;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface ISerialCounterService
    {
        SerialCounter GetSerialCounter(Expression<Func<SerialCounter, bool>> where);
        IEnumerable<SerialCounter> GetSerialCounters(Expression<Func<SerialCounter, bool>> where);
        void CreateSerialCounter(SerialCounter model);
        void UpdateSerialCounter(SerialCounter model);
        List<SerialCounter> GetSerialCounterData(long id);
        /// <summary>
        /// Deletes by an int id, while GetSerialCounterData takes a long.
        /// </summary>
        void DeleteSerialCounter(int id);
        IEnumerable<SerialCounter> GetAllSerialCounters();
    }
}
