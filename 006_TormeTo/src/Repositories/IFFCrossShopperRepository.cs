/*
 * Declares the FFCrossShopper repository contract with a per-branch last-date lookup.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;

namespace TormeTo.Repositories
{
    public interface IFFCrossShopperRepository : IRepository<FFCrossShopper>
    {
        DateTime GetLastDate(long branchId);
    }
}
