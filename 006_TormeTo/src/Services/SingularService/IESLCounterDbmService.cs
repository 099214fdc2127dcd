/*
 * Declares the ESLCounterDbm service: single and predicate lookups, full listing, creation
 * returning a string, list creation, single and list updates, and delete.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IESLCounterDbmService
    {
        ESLCounterDbm GetESLCounterDbm(Expression<Func<ESLCounterDbm, bool>> where);
        IEnumerable<ESLCounterDbm> GetAllESLCounterDbm();
        IEnumerable<ESLCounterDbm> GetESLCounterDbms(Expression<Func<ESLCounterDbm, bool>> where);

        string CreateESLCounterDbm(ESLCounterDbm model);
        void CreateESLCounterDbmList(List<ESLCounterDbm> model);

        void UpdateESLCounterDbm(ESLCounterDbm model);
        void UpdateESLCounterDbmList(List<ESLCounterDbm> model);

        void DeleteESLCounterDbm(ESLCounterDbm model);
    }
}
