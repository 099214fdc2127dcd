using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares Media reads in full, by predicate for one or many, or by long id, plus create,
    /// update and delete by long id.
    /// </summary>
    public interface IMediaService
    {
        IEnumerable<Media> GetMedias();

        IEnumerable<Media> GetMany(Expression<Func<Media, bool>> where);

        Media Get(Expression<Func<Media, bool>> where);

        Media GetMedia(long Id);

        void CreateMedia(Media media);

        void UpdateMedia(Media media);

        void DeleteMedia(long Id);
    }
}
