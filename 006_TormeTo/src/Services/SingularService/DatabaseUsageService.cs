/*
 * Reads all database usage rows through IDatabaseUsageRepository; the unit of work is kept but no
 * method here commits anything.
 */
using System.Collections.Generic;
using TormeTo.Models;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using System.Linq.Expressions;
namespace TormeTo.Services.SingularService
{
    public class DatabaseUsageService : IDatabaseUsageService
    {
        private readonly IDatabaseUsageRepository databaseRepository;
        private readonly IUnitOfWork unitOfWork;


        public DatabaseUsageService(IDatabaseUsageRepository databaseRepository, IUnitOfWork unitOfWork)
        {
            this.databaseRepository = databaseRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the repository's GetAll result without filtering or copying it into a list.
        /// </summary>
        public IEnumerable<DatabaseUsage> GetAllUsages()
        {
            var DatabaseUsages = databaseRepository.GetAll();
            return DatabaseUsages;
        }
    }
}
