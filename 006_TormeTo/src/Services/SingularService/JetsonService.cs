/*
 * Looks up, adds, updates and deletes Jetson device records, committing through the unit of work
 * after each write. Reads either take a caller predicate or match a single serial.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class JetsonService : IJetsonService
    {
        private readonly IJetsonRepository jetsonNanoRepository;
        private readonly IUnitOfWork unitOfWork;

        public IEnumerable<Jetson> GetMany(Expression<Func<Jetson, bool>> where)
        {
            return jetsonNanoRepository.GetMany(where);
        }

        /// <summary>
        /// The constructor requires the concrete JetsonRepository but keeps it in the
        /// IJetsonRepository field, so only interface members are reachable here.
        /// </summary>
        public JetsonService(JetsonRepository jetsonNanoRepository, IUnitOfWork unitOfWork)
        {
            this.jetsonNanoRepository = jetsonNanoRepository;
            this.unitOfWork = unitOfWork;
        }

        public Jetson GetJetsonBySerial(string serial)
        {
            // Matches on exact equality between Serial and the given string.
            return jetsonNanoRepository.Get(w => w.Serial == serial);
        }

        public void CreateJetson(Jetson jetsonNano)
        {
            jetsonNanoRepository.Add(jetsonNano);
            unitOfWork.Commit();
        }

        public void UpdateJetson(Jetson jetsonNano)
        {
            jetsonNanoRepository.Update(jetsonNano);
            unitOfWork.Commit();
        }

        public void DeleteJetson(Jetson jetsonNano)
        {
            jetsonNanoRepository.Delete(jetsonNano);
            unitOfWork.Commit();
        }
    }
}
