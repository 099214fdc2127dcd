/*
 * Manages images attached to commission records. Images are read singly, by commission id or by
 * predicate, and written one at a time or as lists. Unlike the other services here, its save path
 * calls BulkCommit on the unit of work rather than Commit, so single adds, updates and deletes
 * also persist through BulkCommit. Every write method commits before returning.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFCommissionImagesService : IFFCommissionImagesService
    {
        #region Private fields implementation
        private readonly IFFCommissionImageRepository ffCommissionImageRepository;
        private readonly IUnitOfWork unitOfWork;
        #endregion

        #region constructor implementation
        public FFCommissionImagesService(IFFCommissionImageRepository ffCommissionImageRepository, IUnitOfWork unitOfWork)
        {
            this.ffCommissionImageRepository = ffCommissionImageRepository;
            this.unitOfWork = unitOfWork;
        }

        #endregion

        #region Methods implementation
        public FFCommissionImage GetFFCommissionImageById(int Id)
        {
            var ffCommissionImage = ffCommissionImageRepository.Get(x => x.Id == Id);
            return ffCommissionImage;
        }

        public FFCommissionImage GetFFCommissionImage(Expression<Func<FFCommissionImage, bool>> where)
        {
            var ffCommissionImage = ffCommissionImageRepository.Get(where);
            return ffCommissionImage;
        }

        /// <summary>
        /// Filters on FFCommissionId, so all images belonging to one commission come back together.
        /// </summary>
        public IEnumerable<FFCommissionImage> GetFFCommissionImagesByFFCommissionId(long FFCommissionId)
        {
            var model = ffCommissionImageRepository.GetMany(w => w.FFCommissionId == FFCommissionId);            
            return model;
        }        

        public IEnumerable<FFCommissionImage> GetMany(Expression<Func<FFCommissionImage, bool>> @where)
        {
            return ffCommissionImageRepository.GetMany(where);
        }

        public void CreateFFCommissionImage(FFCommissionImage model)
        {
            ffCommissionImageRepository.Add(model);
            SaveCommissionImages();
        }

        /// <summary>
        /// The list goes to BulkInsert and is committed by calling BulkCommit directly, rather than
        /// through SaveCommissionImages, which calls the same method.
        /// </summary>
        public void CreateFFCommissionImageList(List<FFCommissionImage> model)
        {
            ffCommissionImageRepository.BulkInsert(model);
            this.unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Works the same as CreateFFCommissionImage, but the Id is read after the commit, so the
        /// caller receives whatever value was set on the model during the commit.
        /// </summary>
        public long CreateNewFFCommissionImage(FFCommissionImage model)
        {
            ffCommissionImageRepository.Add(model);
            SaveCommissionImages();
            var NewID = model.Id;
            return NewID;
        }

        public void UpdateFFCommissionImage(FFCommissionImage model)
        {
            ffCommissionImageRepository.Update(model);
            SaveCommissionImages();
        }

        /// <summary>
        /// Updates the whole list through BulkUpdate and a single BulkCommit, so the batch is
        /// committed together rather than image by image.
        /// </summary>
        public void UpdateFFCommissionImageList(List<FFCommissionImage> model)
        {
            ffCommissionImageRepository.BulkUpdate(model);
            SaveCommissionImages();
        }

        public void DeleteFFCommissionImage(FFCommissionImage model)
        {
            ffCommissionImageRepository.Delete(model);
            SaveCommissionImages();
        }

        /// <summary>
        /// Deletes the given entities (not ids) through BulkDelete, with one commit for the batch.
        /// </summary>
        public void DeleteFFCommissionImages(List<FFCommissionImage> model)
        {
            ffCommissionImageRepository.BulkDelete(model);
            SaveCommissionImages();
        }

        #endregion

        #region save
        public void SaveCommissionImages()
        {
            this.unitOfWork.BulkCommit();
        }

        #endregion

    }
}
