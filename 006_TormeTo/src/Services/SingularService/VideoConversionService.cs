/*
 * Exposes video conversion records through the repository. Lookups work by filter, by ID or in
 * full, and the create, update and delete calls each commit the unit of work at once through
 * SaveVideoConversion. GetVideoConversions and GetVideoConversionData copy their results into
 * lists, while GetVideoConversion and GetAllVideoConversions return what the repository gives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class VideoConversionService : IVideoConversionService
    {
        private readonly IVideoConversionRepository VideoConversionRepository;
        private readonly IUnitOfWork unitOfWork;


        public VideoConversionService(IVideoConversionRepository VideoConversionRepository, IUnitOfWork unitOfWork)
        {
            this.VideoConversionRepository = VideoConversionRepository;
            this.unitOfWork = unitOfWork;
        }

        public VideoConversion GetVideoConversion(Expression<Func<VideoConversion, bool>> where)
        {
            return VideoConversionRepository.Get(where);
        }
        public IEnumerable<VideoConversion> GetVideoConversions(Expression<Func<VideoConversion, bool>> where)
        {
            return VideoConversionRepository.GetMany(where).ToList();
        }
        public void CreateVideoConversion(VideoConversion model)
        {
            this.VideoConversionRepository.Add(model);
            SaveVideoConversion();
        }
        /// <summary>
        /// Returns every record whose ID equals id as a list, which is empty when none matches.
        /// </summary>
        public List<VideoConversion> GetVideoConversionData(long id)
        {
            return VideoConversionRepository.GetMany(r => r.ID == id).ToList();
        }
        public void UpdateVideoConversion(VideoConversion model)
        {
            VideoConversionRepository.Update(model);
            SaveVideoConversion();
        }
        /// <summary>
        /// Loads the record by an int ID, deletes that entity and commits.
        /// </summary>
        public void DeleteVideoConversion(int id)
        {
            var remoteaccess = VideoConversionRepository.GetById(id);
            VideoConversionRepository.Delete(remoteaccess);
            SaveVideoConversion();
        }
        public IEnumerable<VideoConversion> GetAllVideoConversions()
        {
            return VideoConversionRepository.GetAll();
        }
        public void SaveVideoConversion()
        {
            unitOfWork.Commit();
        }
    }
}
