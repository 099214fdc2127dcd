/*
 * Adds one query on top of RepositoryBase that returns every stored camera version as a list.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using AutoMapper;

namespace TormeTo.Repositories
{
    public class FFCameraVersionRepository : RepositoryBase<FFCameraVersion>, IFFCameraVersionRepository
    {
        public FFCameraVersionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<FFCameraVersion> GetAllCameraVersion()
        {
            // Mapper.Map enumerates the whole dbset, so every row of the table is loaded, with no
            // filter or ordering applied.
            List<FFCameraVersion> _data =  Mapper.Map<List<FFCameraVersion>>(this.dbset);
            return _data;
        }
    }
}
