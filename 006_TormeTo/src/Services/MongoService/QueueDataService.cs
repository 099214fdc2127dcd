/*
 * Serves live queue data for a set of cameras. Each method maps camera IDs to serials through the
 * camera service, then asks the constructor-created Mongo repository for records with those
 * serials inside an inclusive time window. Queue length is filtered on the record's ValueDateTime
 * using the DateTime arguments as given, while queue-serve data is filtered on timestamps produced
 * by Utility.ConvertToTimestamp. The two serve methods are identical apart from comparing
 * LocalTimestamp or Timestamp.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.MongoModels;
using TormeTo.Databases;
using System.Collections.Concurrent;
using TormeTo.Repositories;
using MongoDB.Bson.Serialization.Attributes;
using TormeTo.Repositories.MongoRepository;
using TormeTo.Services.SingularService;

namespace TormeTo.Services.MongoService
{
    public class QueueDataService : IQueueDataService
    {
        private readonly IqueueCountingService QueueCountingService;
        private readonly QueueMongoRepository QueueMongoRepository;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFBranchService ffBranchService;

        public QueueDataService(IqueueCountingService QueueCountingService, IFFCameraService ffCameraService, IFFBranchService ffBranchService)
        {
            this.ffCameraService = ffCameraService;
            this.ffBranchService = ffBranchService;
            this.QueueCountingService = QueueCountingService;
            QueueMongoRepository = new QueueMongoRepository();
        }

        public List<QueueLengthLiveVM> GetQueueLengthLive(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate)
        {
            var cameraSerials = ffCameraService.GetCameras( x => cameraIDs.Contains(x.ID)).Select(x => x.Serial);
            // StartDate and EndDate are not converted to timestamps here but compared directly
            // with ValueDateTime, so the caller's values must use the same time basis as the
            // stored field.
            return QueueMongoRepository.GetQueueLengthLive(x => cameraSerials.Contains(x.Serial) && x.ValueDateTime >= StartDate && x.ValueDateTime <= EndDate);
        }

        public List<QueueServeLiveVM> GetQueueServeLiveLocalTime(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate)
        {
            var cameras = ffCameraService.GetCameras(x => cameraIDs.Contains(x.ID));
            var StartDateTimestamp = Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Utility.ConvertToTimestamp(EndDate);
            var cameraSerials = cameras.Select(x => x.Serial);
            // Matches on the local-time field; an empty camera ID list gives no serials and so no
            // records.
            return QueueMongoRepository.GetQueueServeLive(x => cameraSerials.Contains(x.Serial) && x.LocalTimestamp >= StartDateTimestamp && x.LocalTimestamp <= EndDateTimestamp);
        }

        public List<QueueServeLiveVM> GetQueueServeLiveUTCTime(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate)
        {
            var cameras = ffCameraService.GetCameras(x => cameraIDs.Contains(x.ID));
            var StartDateTimestamp = Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Utility.ConvertToTimestamp(EndDate);
            var cameraSerials = cameras.Select(x => x.Serial);
            // Same query, but on the Timestamp field instead of LocalTimestamp.
            return QueueMongoRepository.GetQueueServeLive(x => cameraSerials.Contains(x.Serial) && x.Timestamp >= StartDateTimestamp && x.Timestamp <= EndDateTimestamp);
        }

    }
}
