/*
 * Contract for VideoConversion records, with predicate-based lookups, a fetch of all records,
 * create and update by model, and delete by id.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IVideoConversionService
    {
        VideoConversion GetVideoConversion(Expression<Func<VideoConversion, bool>> where);
        IEnumerable<VideoConversion> GetVideoConversions(Expression<Func<VideoConversion, bool>> where);
        void CreateVideoConversion(VideoConversion model);
        void UpdateVideoConversion(VideoConversion model);
        /// <summary>
        /// Takes a long id, while DeleteVideoConversion takes an int id.
        /// </summary>
        List<VideoConversion> GetVideoConversionData(long id);
        void DeleteVideoConversion(int id);
        IEnumerable<VideoConversion> GetAllVideoConversions();
    }
}
