/*
 * Declares the FFServer repository contract, returning server rows shaped as view models.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFServerRepository : IRepository<FFServer>
    {
        List<FFServerViewModel> GetServerList();
    }
}
