/*
 * Declares reads by int id, predicate or owning commission id, and single and list forms of
 * create, update and delete for FFCommissionImage records.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCommissionImagesService
    {
        FFCommissionImage GetFFCommissionImageById(int Id);
        FFCommissionImage GetFFCommissionImage(Expression<Func<FFCommissionImage, bool>> where);
        IEnumerable<FFCommissionImage> GetFFCommissionImagesByFFCommissionId(long FFCommissionId);
        IEnumerable<FFCommissionImage> GetMany(Expression<Func<FFCommissionImage, bool>> where);
        void CreateFFCommissionImage(FFCommissionImage model);
        void CreateFFCommissionImageList(List<FFCommissionImage> model);
        void UpdateFFCommissionImage(FFCommissionImage model);
        void UpdateFFCommissionImageList(List<FFCommissionImage> model);
        /// <summary>
        /// Differs from CreateFFCommissionImage by returning a long value.
        /// </summary>
        long CreateNewFFCommissionImage(FFCommissionImage model);
        void DeleteFFCommissionImage(FFCommissionImage model);
        /// <summary>
        /// Both delete forms take entity instances rather than ids.
        /// </summary>
        void DeleteFFCommissionImages(List<FFCommissionImage> model);
    }

}
