/*
 * Exposes Media records through the shared repository base.
 */
using TormeTo.Databases;
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    // <summary>   Media repository. </summary>
    public class MediaRepository : RepositoryBase<Media>, IMediaRepository
    {
        /// <summary>
        /// Forwards the factory to the base unchanged.
        /// </summary>
        public MediaRepository(IDatabaseFactory databaseFactory) : base(databaseFactory) { }
    }
}
