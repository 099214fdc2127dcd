/*
 * Gives callers Media records through the media repository. Reads return the repository's results
 * as they are, with no list copy. Create, update and delete each call the repository and then
 * commit through the private SaveMedia.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class MediaService : IMediaService
    {
        private readonly IMediaRepository mediaRepository;
        private readonly IUnitOfWork unitOfWork;
        

        public MediaService(IMediaRepository mediaRepository, IUnitOfWork unitOfWork)
        {
            this.mediaRepository = mediaRepository;
            this.unitOfWork = unitOfWork;

        }

        public IEnumerable<Media> GetMedias()
        {
            var _medias = mediaRepository.GetAll();
            return _medias;
        }

        public IEnumerable<Media> GetMany(System.Linq.Expressions.Expression<System.Func<Media, bool>> where)
        {
            var _media = mediaRepository.GetMany(where);
            return _media;
        }

        public Media Get(System.Linq.Expressions.Expression<System.Func<Media, bool>> where)
        {
            var _media = mediaRepository.Get(where);
            return _media;
        }

        /// <summary>
        /// Looks the media up with a predicate on Id rather than a GetById call. For Id 42 it
        /// returns what the repository's Get yields for w.Id == 42.
        /// </summary>
        public Media GetMedia(long Id)
        {
            var _media = mediaRepository.Get(w => w.Id == Id);
            return _media;
        }

        public void CreateMedia(Media media)
        {
            mediaRepository.Add(media);
            SaveMedia();
        }

        public void UpdateMedia(Media media)
        {
            mediaRepository.Update(media);
            SaveMedia();
        }

        /// <summary>
        /// Finds the media by the same Id predicate as GetMedia, passes that entity to Delete, then
        /// commits.
        /// </summary>
        public void DeleteMedia(long Id)
        {
            var _media = mediaRepository.Get(w=>w.Id == Id);
            mediaRepository.Delete(_media);
            SaveMedia();
        }

        /// <summary>
        /// Private, so a commit happens only as the last step of CreateMedia, UpdateMedia or
        /// DeleteMedia.
        /// </summary>
        private void SaveMedia()
        {
            unitOfWork.Commit();
        }
    }
}
