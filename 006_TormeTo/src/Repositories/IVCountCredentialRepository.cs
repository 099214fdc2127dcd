/*
 * Declares the VCountCredential repository contract with a parameterless GetMany.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IVCountCredentialRepository : IRepository<VCountCredential>
    {
        IEnumerable<VCountCredential> GetMany();
    }
}
