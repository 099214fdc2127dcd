/*
 * Extends the VerificationTuner repository with reads filtered by a caller predicate and mapped to
 * VerificationTunerViewModel, plus a bulk update through Z.EntityFramework.Extensions on
 * DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public interface IVerificationTunerRepository : IRepository<VerificationTuner>
    {
        List<VerificationTunerViewModel> GetVerificationTunerList(Expression<Func<VerificationTuner, bool>> where);
        void BulkUpdate(List<VerificationTuner> data);
    }

    public class VerificationTunerRepository : RepositoryBase<VerificationTuner>, IVerificationTunerRepository
    {
        public VerificationTunerRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<VerificationTunerViewModel> GetVerificationTunerList(Expression<Func<VerificationTuner, bool>> where)
        {
            // The rows are loaded at ToList before mapping, so the predicate must be translatable
            // to SQL.
            return AutoMapper.Mapper.Map<List<VerificationTunerViewModel>>(dbset.Where(where).ToList());
        }

        public void BulkUpdate(List<VerificationTuner> data)
        {
            // Writes the listed rows in one bulk call, without SaveChanges.
            DataContext.BulkUpdate(data);
        }

    }
}
