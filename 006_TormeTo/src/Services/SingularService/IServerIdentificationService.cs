/*
 * Storage of ServerIdentification records sits beside members for the current server. ThisServer
 * returns one record and GetServerGUID returns a string.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;

using System.Linq.Expressions;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Helper;

namespace TormeTo.Services.SingularService
{
    public interface IServerIdentificationService
    {
        ServerIdentification GetServerIdentification(Expression<Func<ServerIdentification, bool>> where);
        void CreateServerIdentification(ServerIdentification model);
        void CreateServerIdentification2(ServerIdentification model);
        void UpdateServerIdentification(ServerIdentification model);
        /// <summary>
        /// Takes the same ServerIdentification model as UpdateServerIdentification but is declared
        /// as its own member.
        /// </summary>
        void UpdateServerHeartBeat(ServerIdentification model);
        void DeleteServerIdentification(int id);
        void DeleteServerIdentificationById(long id);
        IEnumerable<ServerIdentification> GetAllServerIdentifications();
        ServerIdentification ThisServer();
        string GetServerGUID();
    }
}
