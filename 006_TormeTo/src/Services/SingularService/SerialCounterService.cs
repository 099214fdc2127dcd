/*
 * Wraps the serial counter repository with reads by filter, by ID or in full, and with writes that
 * each commit the unit of work straight away through SaveSerialCounter. GetSerialCounters and
 * GetSerialCounterData copy the repository's matches into a list before returning, so the list's
 * membership is fixed when the method returns.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class SerialCounterService : ISerialCounterService
    {
        private readonly ISerialCounterRepository serialCounterRepository;
        private readonly IUnitOfWork unitOfWork;


        public SerialCounterService(ISerialCounterRepository serialCounterRepository, IUnitOfWork unitOfWork)
        {
            this.serialCounterRepository = serialCounterRepository;
            this.unitOfWork = unitOfWork;
        }

        public SerialCounter GetSerialCounter(Expression<Func<SerialCounter, bool>> where)
        {
            return serialCounterRepository.Get(where);
        }
        public IEnumerable<SerialCounter> GetSerialCounters(Expression<Func<SerialCounter, bool>> where)
        {
            return serialCounterRepository.GetMany(where).ToList();
        }
        public void CreateSerialCounter(SerialCounter model)
        {
            this.serialCounterRepository.Add(model);
            SaveSerialCounter();
        }
        /// <summary>
        /// Returns every counter whose ID equals id; the list is empty when none does.
        /// </summary>
        public List<SerialCounter> GetSerialCounterData(long id)
        {
            return serialCounterRepository.GetMany(r => r.ID == id).ToList();
        }
        public void UpdateSerialCounter(SerialCounter model)
        {
            serialCounterRepository.Update(model);
            SaveSerialCounter();
        }
        /// <summary>
        /// Loads the counter by an int ID, deletes that entity and commits.
        /// </summary>
        public void DeleteSerialCounter(int id)
        {
            var remoteaccess = serialCounterRepository.GetById(id);
            serialCounterRepository.Delete(remoteaccess);
            SaveSerialCounter();
        }
        public IEnumerable<SerialCounter> GetAllSerialCounters()
        {
            return serialCounterRepository.GetAll();
        }
        public void SaveSerialCounter()
        {
            unitOfWork.Commit();
        }
    }
}
