/*
 * Manages the stored identity record of a server. ThisServer fetches the record whose GUID is
 * non-empty, and GetServerGUID builds on it to return that GUID or an empty string. The create,
 * update, heartbeat and delete methods each send a change to the repository and then commit the
 * injected unit of work via SaveServerIdentification.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public class ServerIdentificationService : IServerIdentificationService
    {
        private readonly IServerIdentificationRepository ServerIdentificationRepository;
        private readonly IUnitOfWork unitOfWork;

        public ServerIdentificationService(IServerIdentificationRepository ServerIdentificationRepository, IUnitOfWork unitOfWork)
        {
            this.ServerIdentificationRepository = ServerIdentificationRepository;
            this.unitOfWork = unitOfWork;
        }

        public ServerIdentification GetServerIdentification(System.Linq.Expressions.Expression<Func<ServerIdentification, bool>> where)
        {
            return ServerIdentificationRepository.Get(where);
        }

        public ServerIdentification ThisServer()
        {
            // The condition requires GUID to be neither null nor empty, so a record without a GUID
            // is never returned here. When several records qualify, the repository's Get decides
            // which one is returned.
            ServerIdentification _serverIdentification = GetServerIdentification(w => !string.IsNullOrEmpty(w.GUID));
            return _serverIdentification;
        }

        public void CreateServerIdentification(ServerIdentification model)
        {
            ServerIdentificationRepository.Add(model);
            SaveServerIdentification();
        }

        /// <summary>
        /// This performs the same add and commit as CreateServerIdentification.
        /// </summary>
        public void CreateServerIdentification2(ServerIdentification model)
        {
            ServerIdentificationRepository.Add(model);
            SaveServerIdentification();
        }

        /// <summary>
        /// Updates the existing row, so each heartbeat refreshes the same record.
        /// </summary>
        public void UpdateServerHeartBeat(ServerIdentification model)
        {
            ServerIdentificationRepository.Update(model);
            SaveServerIdentification();
        }

        public void UpdateServerIdentification(ServerIdentification model)
        {
            // This is the same update and commit as UpdateServerHeartBeat.
            ServerIdentificationRepository.Update(model);
            SaveServerIdentification();
        }

        public void DeleteServerIdentification(int id)
        {
            var ServerIdentification = ServerIdentificationRepository.GetById(id);
            ServerIdentificationRepository.Delete(ServerIdentification);
            SaveServerIdentification();
        }

        public void DeleteServerIdentificationById(long id)
        {
            // This is the same load, delete and commit as DeleteServerIdentification, taking a
            // long ID.
            var ServerIdentification = ServerIdentificationRepository.GetById(id);
            ServerIdentificationRepository.Delete(ServerIdentification);
            SaveServerIdentification();
        }
        public IEnumerable<ServerIdentification> GetAllServerIdentifications()
        {
            var ServerIdentifications = ServerIdentificationRepository.GetAll();
            return ServerIdentifications;
        }


        public void SaveServerIdentification()
        {
            unitOfWork.Commit();
        }

        public string GetServerGUID()
        {
            var thisServer = ThisServer();
            // When IsNull reports that ThisServer found no record, an empty string is returned
            // instead of reading GUID, so a server without a stored identity gets an empty string
            // rather than an exception.
            if (!thisServer.IsNull())
                return thisServer.GUID;
            else
                return "";
        }
    }
}
