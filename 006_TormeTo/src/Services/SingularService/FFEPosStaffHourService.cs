/*
 * Stores staff hour records. InsertStaffHourData adds one record through the repository and
 * commits it through the unit of work straight away. The class offers no read methods.
 */
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public class FFEPosStaffHourService : IFFEPosStaffHourService
    {
        private readonly IFFEPosStaffHourRepository ffEPosStaffHourRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFEPosStaffHourService(IFFEPosStaffHourRepository ffEPosStaffHourRepository, IUnitOfWork unitOfWork)
        {
            this.ffEPosStaffHourRepository = ffEPosStaffHourRepository;
            this.unitOfWork = unitOfWork;
        }

        public void InsertStaffHourData(FFEPosStaffHour data)
        {
            ffEPosStaffHourRepository.Add(data);
            // Commit follows Add so that the record is persisted within this call.
            unitOfWork.Commit();
        }
    }
}
