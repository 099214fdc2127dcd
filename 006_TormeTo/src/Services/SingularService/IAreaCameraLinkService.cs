/*
 * Declares read, create, update and delete for AreaCameraLink records. Lookups work by long ID or
 * by expression predicate, and create and delete also have bulk forms.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAreaCameraLinkService
    {
        IEnumerable<AreaCameraLink> GetAreaCameraLinks();

        IEnumerable<AreaCameraLink> GetMany(Expression<Func<AreaCameraLink, bool>> @where);

        AreaCameraLink Get(Expression<Func<AreaCameraLink, bool>> @where);

        AreaCameraLink GetAreaCameraLink(long ID);

        /// <summary>
        /// Single create returns a long; bulk create takes any IEnumerable and returns nothing.
        /// </summary>
        long CreateAreaCameraLink(AreaCameraLink AreaCameraLink);
        void CreateAreaCameraLinkBulk(IEnumerable<AreaCameraLink> AreaCameraLink);
        void UpdateAreaCameraLink(AreaCameraLink AreaCameraLink);
        void DeleteAreaCameraLink(long ID);
        /// <summary>
        /// Bulk delete picks records with a predicate, while single delete takes one ID.
        /// </summary>
        void BulkDeleteAreaCameraLink(Expression<Func<AreaCameraLink, bool>> where);
    }
}
