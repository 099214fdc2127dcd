/*
 * Declares the MagicMirrorCompanyLink repository contract with a list-based bulk update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IMagicMirrorCompanyLinkRepository:IRepository<MagicMirrorCompanyLink>
    {
        void BulkUpdate(List<MagicMirrorCompanyLink> data);

    }
}
