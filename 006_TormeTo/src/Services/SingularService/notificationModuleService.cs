/*
 * Read-only access to notificationModules rows. Both queries fetch from the repository and then
 * keep only rows whose Active equals 1, so inactive modules are never returned by either method.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class notificationModuleService : InotificationModuleService
    {
        private readonly InotificationModulesRepository notificationModulesRepository;
        private readonly IUnitOfWork unitOfWork;

        public notificationModuleService(InotificationModulesRepository notificationModulesRepository, IUnitOfWork unitOfWork)
        {
            this.notificationModulesRepository = notificationModulesRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<notificationModules> GetMany(System.Linq.Expressions.Expression<Func<notificationModules, bool>> where)
        {
            var notificationModulex = notificationModulesRepository.GetMany(where);
            // The Active filter stacks on the caller's predicate, so a where that matches only
            // inactive rows yields an empty sequence.
            notificationModulex = notificationModulex.Where(w => w.Active == 1);
            return notificationModulex;
        }

        public IEnumerable<notificationModules> GetAll()
        {
            // Applies the same Active == 1 filter after fetching all rows.
            var notificationModulex = notificationModulesRepository.GetAll();
            notificationModulex = notificationModulex.Where(w => w.Active == 1);
            return notificationModulex;
        }

    }
}
