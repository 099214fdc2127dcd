/*
 * Declares access to FFCameraMinuteValue rows: reads by predicate or by cameras and dates,
 * creates, updates and deletes each in single and list forms.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraMinuteValueService
    {
        List<FFCameraMinuteValue> GetAll();
        IEnumerable<FFCameraMinuteValue> GetMany(Expression<Func<FFCameraMinuteValue, bool>> where);

        IEnumerable<FFCameraMinuteValue> GetCameraMinuteValues(Expression<Func<FFCameraMinuteValue, bool>> where);

        /// <summary>
        /// The camera-id overload returns entities; the FFCamera-list overload returns
        /// SummaryMinuteVM rows.
        /// </summary>
        List<FFCameraMinuteValue> GetCameraMinuteValues(List<long> cameraIds, DateTime start,    DateTime end);

        List<SummaryMinuteVM> GetCameraMinuteValues(List<FFCamera> counterList, DateTime start, DateTime end);

        void CreateFFCameraMinuteValue(FFCameraMinuteValue model);

        void CreateCameraMinuteValueBulk(List<FFCameraMinuteValue> model);

        void UpdateFFCameraMinuteValue(FFCameraMinuteValue model);

        /// <summary>
        /// List update is named per counter rather than per camera, unlike its single-item sibling.
        /// </summary>
        void UpdateCounterMinuteValueList(List<FFCameraMinuteValue> model);

        void DeleteFFCameraMinuteValue(FFCameraMinuteValue model);

        /// <summary>
        /// Bulk delete takes a list of entities.
        /// </summary>
        void DeleteFFCameraMinuteValueBulk(List<FFCameraMinuteValue> model);
    }
}
