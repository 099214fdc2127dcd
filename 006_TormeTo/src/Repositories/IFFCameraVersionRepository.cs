/*
 * Declares the FFCameraVersion repository contract, adding a parameterless method that returns a
 * List of versions.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFCameraVersionRepository : IRepository<FFCameraVersion>
    {
        List<FFCameraVersion> GetAllCameraVersion();
    }
}
