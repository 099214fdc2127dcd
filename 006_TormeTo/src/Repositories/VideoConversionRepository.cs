/*
 * Gives VideoConversion a typed repository interface and class, relying only on inherited members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IVideoConversionRepository : IRepository<VideoConversion>
    {    }

    public class VideoConversionRepository : RepositoryBase<VideoConversion>, IVideoConversionRepository
    {
        public VideoConversionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
