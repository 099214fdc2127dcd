/*
 * Keeps camera photo entries in step with stored photo paths by adding entries, deleting them by
 * path and listing them. The add and the delete each commit right away through the unit of work,
 * while the listing filters on exact serial and type values.
 */
using AutoMapper;
using Newtonsoft.Json;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFCameraPhotoService : IFFCameraPhotoService
    {
        private readonly IFFCameraPhotoRepository ffCameraPhotoRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraPhotoService(IFFCameraPhotoRepository ffCameraPhotoRepository,
            IUnitOfWork unitOfWork)
        {
            this.ffCameraPhotoRepository = ffCameraPhotoRepository;
            this.unitOfWork = unitOfWork;
        }

        public void DeletePhotoEntry(string path)
        {
            // Deletes every entry whose PhotoPath equals the given path, so duplicate rows for one
            // path are all removed, then commits.
            ffCameraPhotoRepository.Delete(p => p.PhotoPath == path);
            unitOfWork.Commit();
        }

        public void CreatePhotoEntry(FFCameraPhoto photo)
        {
            ffCameraPhotoRepository.Add(photo);
            unitOfWork.Commit();
        }

        public List<FFCameraPhoto> GetPhotoListByType(string serial, string type)
        {
            // Materializes the matches so the caller gets a list rather than a deferred query.
            var list = ffCameraPhotoRepository.GetMany(p => p.Serial == serial && p.Type == type).ToList();
            return list;
        }
    }
}
