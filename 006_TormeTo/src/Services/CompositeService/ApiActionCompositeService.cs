/*
 * Builds an API response from unread API actions and marks each action as read while reading it.
 * Both methods run the same loop: each action that has a video schedule id has its schedule
 * converted by ModelConverter and added to the response, and every action, with or without a
 * schedule, is flagged read and saved. GetUnreadActions takes every unread action, while
 * GetUnreadActionsPi asks the action service for unread actions by company code and camera name.
 */
#region
using System.Collections.Generic;
using System.Web;
using TormeTo.Converter;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
#endregion

namespace TormeTo.Services.CompositeService {
    public class ApiActionCompositeService : IApiActionCompositeService {
        #region Constructor & Field

        private readonly IFFCameraService ffCameraService;
        private readonly IFFVideoScheduleService ffVideoScheduleService;
        private readonly IApiActionService apiActionService;
        public ApiActionCompositeService(IFFCameraService ffCameraService, IFFVideoScheduleService ffVideoScheduleService, IApiActionService apiActionService) {
            this.ffCameraService = ffCameraService;
            this.ffVideoScheduleService = ffVideoScheduleService;
            this.apiActionService = apiActionService;
        }

        #endregion
        /// <summary>
        /// The result comes from one pass over the unread actions, and each action is saved on its
        /// own UpdateAction call inside the loop.
        /// </summary>
        public APIResponse GetUnreadActions() {
            var actions = apiActionService.GetUnreadActions();
            APIResponse obj = new APIResponse();
            foreach (ApiAction item in actions) {
                if (item.FFVideoScheduleId.HasValue) {
                    // FFVideoSchedules is created only when the first scheduled action appears, so
                    // if no action has a schedule id the response carries null here, not an empty
                    // list.
                    if (obj.FFVideoSchedules == null)
                        obj.FFVideoSchedules = new List<FFVideoScheduleAPI>();
                    FFVideoScheduleAPI ffVideoSchedule = ModelConverter.FFVideoScheduleToAPI(item.FFVideoSchedule);
                    obj.FFVideoSchedules.Add(ffVideoSchedule);
                }
                // Actions without a schedule are still marked read, so they are used up without
                // adding anything to the response.
                item.isRead = true;
                apiActionService.UpdateAction(item);
            }
            // Status is set to OK after the loop, including when there were no unread actions.
            obj.Status = Enums.Status.OK;
            return obj;
        }
        /// <summary>
        /// Works the same as GetUnreadActions; only the source of the actions differs.
        /// </summary>
        public APIResponse GetUnreadActionsPi(string companyCode, string cameraName) {
            var actions = apiActionService.GetUnreadActionsPi(companyCode, cameraName);
            APIResponse obj = new APIResponse();
            foreach (ApiAction item in actions) {
                if (item.FFVideoScheduleId.HasValue) {
                    if (obj.FFVideoSchedules == null)
                        obj.FFVideoSchedules = new List<FFVideoScheduleAPI>();
                    FFVideoScheduleAPI ffVideoSchedule = ModelConverter.FFVideoScheduleToAPI(item.FFVideoSchedule);
                    obj.FFVideoSchedules.Add(ffVideoSchedule);
                }
                // Sets the flag on the loaded entity and persists it.
                item.isRead = true;
                apiActionService.UpdateAction(item);
            }
            obj.Status = Enums.Status.OK;
            return obj;
        }
    }
}
