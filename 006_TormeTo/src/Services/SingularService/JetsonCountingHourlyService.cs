/*
 * Inserts and updates hourly Jetson counting records through the repository, committing each
 * change immediately through the unit of work.
 */
using TormeTo.Repositories;
using System.Linq.Expressions;
using System.Web;
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class JetsonCountingHourlyService : IJetsonCountingHourlyService
    {
        private readonly IJetsonCountingHourlyRepository JetsonCountingHourlyRepository;
        private readonly IUnitOfWork unitOfWork;

        public JetsonCountingHourlyService(IJetsonCountingHourlyRepository JetsonCountingHourlyRepository, IUnitOfWork unitOfWork)
        {
            this.JetsonCountingHourlyRepository = JetsonCountingHourlyRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Add followed by a commit, so every insert is saved on its own.
        /// </summary>
        public void InsertJetsonCountingHourly(JetsonCountingHourly model)
        {
            JetsonCountingHourlyRepository.Add(model);
            SaveJetsonCountingHourly();
        }

        public void UpdateJetsonCountingHourly(JetsonCountingHourly model)
        {
            JetsonCountingHourlyRepository.Update(model);
            SaveJetsonCountingHourly();
        }

        /// <summary>
        /// Public, so a caller can commit pending changes on the shared unit of work directly.
        /// </summary>
        public void SaveJetsonCountingHourly()
        {
            unitOfWork.Commit();
        }
    }
}
