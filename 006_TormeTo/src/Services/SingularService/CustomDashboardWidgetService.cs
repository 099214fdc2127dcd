/*
 * Manages each user's custom dashboard widgets through a repository and a unit of work, flushing
 * every write with BulkCommit. Creating a widget resolves the owning user when none is given. It
 * then picks a page by adding up the heights of the user's existing widgets page by page, and
 * places the widget on the first page where it fits, or on a new page. Creation, list update and
 * delete methods catch any exception and report it in a DatabaseResponse instead of throwing.
 * Single updates and list inserts let exceptions propagate.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Collections.Generic;
using System.Linq;
using System;
using TormeTo.ViewModel;
using TormeTo.Helper;

namespace TormeTo.Services.SingularService
{
    public class CustomDashboardWidgetService : ICustomDashboardWidgetService
    {
        private readonly ICustomDashboardWidgetRepository CustomDashboardWidgetRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly IUserService userService;

        public static string CentralServerActionController = "http://localhost:11111/Api/Action/";

        public CustomDashboardWidgetService
            (
            ICustomDashboardWidgetRepository CustomDashboardWidgetRepository
            , IUserService userService
            , IUnitOfWork unitOfWork
            )
        {
            this.CustomDashboardWidgetRepository = CustomDashboardWidgetRepository;
            this.userService = userService;
            this.unitOfWork = unitOfWork;
        }

        public CustomDashboardWidget GetCustomDashboardWidget(System.Linq.Expressions.Expression<System.Func<CustomDashboardWidget, bool>> where)
        {

            return CustomDashboardWidgetRepository.Get(where);
        }

        public CustomDashboardWidget GetCustomDashboardWidget(long id)
        {
            return CustomDashboardWidgetRepository.GetById(id);
        }

        public IEnumerable<CustomDashboardWidget> GetAllCustomDashboardWidgets()
        {
            return CustomDashboardWidgetRepository.GetAll();
        }

        public IEnumerable<CustomDashboardWidget> GetCustomDashboardWidgets(System.Linq.Expressions.Expression<System.Func<CustomDashboardWidget, bool>> where)
        {
            return CustomDashboardWidgetRepository.GetMany(where);
        }

        /// <summary>
        /// Places the widget on a dashboard page before saving. Existing widgets are grouped by
        /// WidgetPagePlacement, and a page accepts the widget while the page's total height plus
        /// the new height stays below 14.
        /// </summary>
        public DatabaseResponse CreateCustomDashboardWidget(CustomDashboardWidget model)
        {
            var result = new DatabaseResponse();
            try
            {
                // A UserID of 0 means no owner was supplied, so the user is looked up by
                // MyHelper.UserName and that user's ID is used; errors from this lookup also land
                // in the catch below.
                if (model.UserID == 0)
                {
                    var user = userService.GetUser(MyHelper.UserName);
                    model.UserID = user.ID;
                }
                // Only the user's widgets with ReportId 0 count toward page height, and the
                // GetCustomDashboardHeaderText widget is left out, so its height never fills a
                // page.
                var customWidgets = GetCustomDashboardWidgets(w => w.UserID == model.UserID && w.ReportId == 0 && w.ReportId == 0 && (w.WidgetFunctionName != "GetCustomDashboardHeaderText")).OrderBy(o => o.WidgetPagePlacement).ToList();
                var exists = customWidgets.Find(f => f.WidgetFunctionName == model.WidgetFunctionName);
                var maxH = 14;
                // The number of distinct placement values is used as the page count.
                var pageCountAvailable = customWidgets.GroupBy(g => g.WidgetPagePlacement).Count();
                // The loop tries placement numbers 0 to count minus 1 rather than the distinct
                // values themselves. A number with no widgets sums to 0 and is taken if the new
                // height is below 14.
                for (long pageCount = 0; pageCount < pageCountAvailable; pageCount++)
                {
                    var page = customWidgets.Where(w => w.WidgetPagePlacement == pageCount).ToList();
                    var pageH = page.Sum(v => v.WidgetHeight);
                    // The limit is strict. With a page at height 10, a widget of height 3 fits (13
                    // < 14), but a widget of height 4 does not (14 is not < 14).
                    if (pageH + model.WidgetHeight < maxH)
                    {
                        model.WidgetPagePlacement = pageCount;
                        break;
                    }
                }
                // If no page accepted the widget and the placement is still -1, it goes on the
                // next page number, equal to the page count. Pages at heights 10 and 12 with a new
                // height of 4 give placement 2. A placement other than -1 that no page accepted is
                // kept as supplied.
                model.WidgetPagePlacement = model.WidgetPagePlacement == -1 ? pageCountAvailable - 1 + 1 : model.WidgetPagePlacement;
                CustomDashboardWidgetRepository.Add(model);
                SaveCustomDashboardWidget();
            }
            catch (System.Exception ex)
            {
                // Any exception in lookup, placement or save marks the response as failed and
                // carries the details from GetExceptionDetails back to the caller.
                result.isSuccessful = false;
                result.errorMessage = ex.GetExceptionDetails();
            }
            return result;
        }

        public void CreateCustomDashboardWidgetList(List<CustomDashboardWidget> model)
        {
            CustomDashboardWidgetRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void UpdateCustomDashboardWidget(CustomDashboardWidget model)
        {
            CustomDashboardWidgetRepository.Update(model);
            SaveCustomDashboardWidget();
        }

        /// <summary>
        /// Same catch-and-report pattern as creation: a failure in BulkUpdate or the commit comes
        /// back in the DatabaseResponse instead of being thrown.
        /// </summary>
        public DatabaseResponse UpdateCustomDashboardWidgetList(List<CustomDashboardWidget> model)
        {
            var result = new DatabaseResponse();
            try
            {
                CustomDashboardWidgetRepository.BulkUpdate(model);
                SaveCustomDashboardWidget();
            }
            catch (System.Exception ex)
            {
                result.isSuccessful = false;
                result.errorMessage = ex.GetExceptionDetails();
            }
            return result;
        }

        public DatabaseResponse DeleteCustomDashboardWidget(CustomDashboardWidget model)
        {
            var result = new DatabaseResponse();
            try
            {
                CustomDashboardWidgetRepository.Delete(model);
                SaveCustomDashboardWidget();
            }
            catch (System.Exception ex)
            {
                result.isSuccessful = false;
                result.errorMessage = ex.GetExceptionDetails();
            }
            return result;
        }

        public DatabaseResponse DeleteCustomDashboardWidgetList(List<CustomDashboardWidget> model)
        {
            var result = new DatabaseResponse();
            try
            {
                CustomDashboardWidgetRepository.BulkDelete(model);
                SaveCustomDashboardWidget();
            }
            catch (System.Exception ex)
            {
                result.isSuccessful = false;
                result.errorMessage = ex.GetExceptionDetails();
            }
            return result;
        }

        public void SaveCustomDashboardWidget()
        {
            unitOfWork.BulkCommit();
        }
    }
}
