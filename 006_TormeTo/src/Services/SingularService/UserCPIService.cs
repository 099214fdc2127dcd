/*
 * Stores UserCPI records through the injected repository. Create adds each record and immediately
 * commits it through the unit of work.
 */
using System.Linq.Expressions;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Helper;
using System.Security.Cryptography;

namespace TormeTo.Services.SingularService
{
    public class UserCPIService : IUserCPIService
    {
        #region Private
        private readonly IUserCPIRepository repository;
        private readonly IUnitOfWork unitOfWork;
        #endregion
        #region Constructor
        public UserCPIService(IUserCPIRepository repository, IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
        }
        #endregion
        #region Methods

        /// <summary>
        /// This service offers no reads; Create is its only write, and it commits right away.
        /// </summary>
        public void Create(UserCPI cPI)
        {
            repository.Add(cPI);
            Save();
        }

        public void Save()
        {
            unitOfWork.Commit();
        }
        #endregion
    }
}
