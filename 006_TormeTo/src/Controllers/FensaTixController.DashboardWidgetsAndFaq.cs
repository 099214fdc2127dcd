/*
 * Handles dashboard and FAQ requests for the FensaTix controller: keeping the session alive,
 * saving or removing a user's dashboard widgets, renaming custom reports, merging exported widget
 * data into one Excel file, and managing FAQ entries stored as Razor view files. The JSON actions
 * fill an APIRequestResponse, turn exceptions thrown inside their try block into status 500 with
 * the exception details, and return it through ToJsonResult. Before widget changes are saved, the
 * stored widgets are checked against the logged-in user's ID. Each FAQ add, edit or delete
 * rewrites the Faq view folder, zips the whole folder under a timestamped name and records that
 * name as a FaqHTMLSync update control.
 */
using AutoMapper;
using LinqKit;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
	public partial class FensaTixController : Controller
	{
		[HttpPost]
		public JsonResult KeepSessionAlive(String TestTimeStamp = "no time passed in")
		{
			var result = new APIRequestResponse();
			try
			{
				var loggedInUser = userService.GetUser(MyHelper.UserName);
				var model = new LoginViewModel { RememberMe = true };
				// The session is renewed with RememberMe set. Only a return value of 1 sets status
				// 200; any other value leaves the status as the response was built.
				var keepSessionResult = accountService.keepAlive(loggedInUser, model);

				if (keepSessionResult == 1)
					result.statusCode = 200;
			}
			catch (Exception ex)
			{
				result.statusCode = 500;
				result.errorMessage = ex.GetExceptionDetails(ex);
			}
			return result.ToJsonResult();
		}

		[HttpPost]
		public JsonResult AddDashboardWidget(CustomDashboardWidget widgetDetails)
		{
			var result = new APIRequestResponse();
			try
			{
				// Only header-text widgets have their name URL-decoded before saving, so a header
				// sent as "Sales%20Q1" is stored as "Sales Q1".
				if (widgetDetails.WidgetFunctionName == "GetCustomDashboardHeaderText")
					widgetDetails.WidgetName = Server.UrlDecode(widgetDetails.WidgetName);

				var resultDB = customDashboardWidgetService.CreateCustomDashboardWidget(widgetDetails);
				if (!resultDB.isSuccessful)
				{
					result.statusCode = 500;
					result.errorMessage = resultDB.errorMessage;
				}
			}
			catch (Exception ex)
			{
				result.statusCode = 500;
				result.errorMessage = ex.GetExceptionDetails(ex);
			}
			return result.ToJsonResult();
		}

		[HttpPost]
		public JsonResult UpdateDashboardWidgetList(List<CustomDashboardWidgetViewModel> widgetListDetail)
		{
			var result = new APIRequestResponse();
			try
			{
				// The check after the switch tests this object, so it must exist even when no
				// delete or update runs.
				var resultDB = new DatabaseResponse();
				var loggedInUser = userService.ThisUser();
				// The report ID, the report name and the action are all read from the first item,
				// so every item is assumed to share them. An empty list throws here and comes back
				// as a 500.
				var reportId = widgetListDetail.First().ReportId;
				var reportName = widgetListDetail.First().ReportName;

				if (reportId != 0)
				{
					var updateReport = customReportService.GetCustomReport(w => w.ID == reportId);
					var reportWidgets = customDashboardWidgetService.GetCustomDashboardWidgets(w => w.ReportId == reportId).ToList();
					// The report is renamed only if it exists, has at least one widget, and every
					// one of those widgets belongs to the caller. After the rename, page access is
					// set again for that user.
					if (!VariableExtension.IsNull(updateReport) && reportWidgets.Count > 0 && reportWidgets.All(w => w.UserID == loggedInUser.ID))
					{
						updateReport.ReportName = reportName;
						customReportService.UpdateCustomReport(updateReport);
						PageControlService.GetAndSetPageAccess(loggedInUser);
					}
				}

				var widgetIDList = widgetListDetail.Select(s => s.ID).ToList();
				// Ownership is checked against the stored rows, not against the user IDs the
				// client sent.
				var widgetList = customDashboardWidgetService.GetCustomDashboardWidgets(w => widgetIDList.Contains(w.ID)).ToList();

				// None of the requested IDs exist. An error is returned and nothing is changed.
				if (widgetList.Count == 0)
				{
					result.statusCode = 500;
					result.errorMessage = "Widget not found in database";
				}
				else if (widgetList.Any(w => w.UserID != loggedInUser.ID))
				{
					result.statusCode = 500;
					result.errorMessage = "Unauthorized user to remove widget";
				}
				else
				{
					var actionType = widgetListDetail.FirstOrDefault().CustomDashboardWidgetAction;

					switch(actionType)
					{
						case (int)CustomDashboardWidgetAction.Update:
							// Each stored widget takes its width, height, X, Y and page placement
							// from the request item with the same ID. A stored widget with no
							// matching item keeps its current values.
							widgetList.ForEach(f =>
							{
								f.WidgetWidth = VariableExtension.IsNull(widgetListDetail.Find(found => f.ID == found.ID)) ? f.WidgetWidth : widgetListDetail.Find(found => f.ID == found.ID).WidgetWidth;
								f.WidgetHeight = VariableExtension.IsNull(widgetListDetail.Find(found => f.ID == found.ID)) ? f.WidgetHeight : widgetListDetail.Find(found => f.ID == found.ID).WidgetHeight;
								f.WidgetX = VariableExtension.IsNull(widgetListDetail.Find(found => f.ID == found.ID)) ? f.WidgetX : widgetListDetail.Find(found => f.ID == found.ID).WidgetX;
								f.WidgetY = VariableExtension.IsNull(widgetListDetail.Find(found => f.ID == found.ID)) ? f.WidgetY : widgetListDetail.Find(found => f.ID == found.ID).WidgetY;
								f.WidgetPagePlacement = VariableExtension.IsNull(widgetListDetail.Find(found => f.ID == found.ID)) ? f.WidgetPagePlacement : widgetListDetail.Find(found => f.ID == found.ID).WidgetPagePlacement;
							});
							resultDB = customDashboardWidgetService.UpdateCustomDashboardWidgetList(widgetList);
							break;
						case (int)CustomDashboardWidgetAction.Delete:
							resultDB = customDashboardWidgetService.DeleteCustomDashboardWidgetList(widgetList);
							break;

					}
				}

				// Also reached after the not-found and unauthorized branches, where resultDB is
				// still the object created at the top.
				if (!resultDB.isSuccessful)
				{
					result.statusCode = 500;
					result.errorMessage = resultDB.errorMessage;
				}
			}
			catch (Exception ex)
			{
				result.statusCode = 500;
				result.errorMessage = ex.GetExceptionDetails(ex);
			}
			return result.ToJsonResult();
		}

		[HttpPost]
		public JsonResult UpdateCustomMetricsReport(long reportID, CustomMetricsReportViewModel param)
		{
			var result = new APIRequestResponse();

			try
			{
				// The same page-access refresh as the report rename in UpdateDashboardWidgetList
				// runs after the metrics report is saved.
				customReportService.UpdateCustomMetricsReport(reportID, param);
				var loggedInUser = userService.GetUser(MyHelper.UserName);
				PageControlService.GetAndSetPageAccess(loggedInUser);
			}
			catch (Exception ex)
			{
				result.statusCode = 500;
				result.errorMessage = ex.GetExceptionDetails(ex);
			}

			return result.ToJsonResult();
		}

		[HttpGet]
		public JsonResult GetCustomDashboardWidget(long cId = 0)
		{
			var result = new APIRequestResponse();
			try
			{
				var thisUser = userService.GetUser(MyHelper.UserName);
				var respond = new CustomDashboardWidgetResponse();

				var query = PredicateBuilder.New<CustomDashboardWidget>();

				// With a report ID, every widget of that report is returned whoever owns it.
				// Without one, the caller's own widgets that belong to no report (ReportId 0) are
				// returned.
				if (cId != 0)
					query = query.And(w => w.ReportId == cId);
				else
					query = query.And(w => w.UserID == thisUser.ID && w.ReportId == 0);


				var widgetList = customDashboardWidgetService.GetCustomDashboardWidgets(query).ToList();
				widgetList = Mapper.Map<List<CustomDashboardWidget>>(widgetList);
				respond.widgetList = widgetList;
				// Lists each distinct page placement once, in the order it first appears;
				// placements 2, 1, 2 give [2, 1].
				respond.pageList = widgetList.GroupBy(g => g.WidgetPagePlacement).Select(s => s.FirstOrDefault().WidgetPagePlacement).ToList();



				result.Data = respond;
			}
			catch (Exception ex)
			{
				result.statusCode = 500;
				result.errorMessage = ex.GetExceptionDetails();
			}
			return result.ToJsonResult();
		}

		[HttpGet]
		public JsonResult GetJsonFileData(string FilePath = "", double tmz = 0)
		{
			// FilePath is a JSON array of file paths. It is parsed before the try block, so a
			// malformed value is not turned into a 500 response.
			List<string> FileList = JsonConvert.DeserializeObject<List<string>>(FilePath);
			ExportViewModel resultList = new ExportViewModel();
			var result = new APIRequestResponse();

			try
			{
				List<DataTableViewModel> havCollection = new List<DataTableViewModel>();
				// The widgets' exports are written under the web root's ExportJson folder; no other file is read or deleted.
				string exportJsonFolder = Utility.Root() + "ExportJson";

				foreach (string FilePathItem in FileList)
				{
					if (!Utility.IsNullOrEmpty(FilePathItem))
					{
						// One path outside the ExportJson folder aborts the whole request through
						// the catch. Files read before it have already been deleted.
						if (!IsPathInsideFolder(FilePathItem, exportJsonFolder))
							throw new ArgumentException("Invalid file path.");
						DataTableViewModel resultItem = new DataTableViewModel();
						var readFile = new Utility.ConvertFileContentToObjects<DataTableViewModel>();
						resultItem = readFile.MapContentToObject(FilePathItem);
						havCollection.Add(resultItem);
						// Each file is deleted as soon as it has been read, so the same path
						// cannot be merged twice.
						Utility.DeleteIfExist(FilePathItem);
					}
				}
				string FilePathExport = "ExportExcel" + "\\" + MyHelper.CompanyCode + "\\";
				// tmz shifts UTC by that many hours. The "hh" format is a 12-hour clock, so
				// 14:05:09 UTC with tmz=2 gives "04-05-09" at the end.
				var taskName = "CustomReport-" + MyHelper.CompanyCode + "-" + DateTime.UtcNow.AddHours(tmz).ToString("yyyy-MM-dd-hh-mm-ss");

				resultList = Utility.ExportToExcel(havCollection, FilePathExport, taskName, null);

				result.Data = resultList;
			}
			catch (Exception ex)
			{
				result.statusCode = 500;
				result.errorMessage = ex.GetExceptionDetails();
			}
			return result.ToJsonResult();
		}

		public ActionResult RMACaseDetails()
		{
			return View();
		}

		public ActionResult TemplateRMACaseDetails(long companyID = 0, long branchID = 0, bool fastAllocate = false)
		{
			return PartialView("~/Views/RightPanel/TemplateRMACaseDetails.cshtml");

		}

		public ActionResult Faq()
		{
			// The folder is created if it is missing, so GetFiles works on a first run. The list
			// holds one entry per .cshtml file name.
			var folderPath = RCCPPATH + "/Views/FensaTix/Faq";
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			var di = new DirectoryInfo(folderPath);
			FileInfo[] Files = di.GetFiles("*.cshtml");
			List<FaqViewModel> faqList = new List<FaqViewModel>();

			foreach (var file in Files)
			{
				faqList.Add(new FaqViewModel { fileName = file.Name });
			}
			return View(faqList);
		}

		/// <summary>
		/// Builds the same file list as Faq but renders it with this action's own view.
		/// </summary>
		public ActionResult AddNewFaq()
		{
			var folderPath = RCCPPATH + "/Views/FensaTix/Faq";
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			var di = new DirectoryInfo(folderPath);
			FileInfo[] Files = di.GetFiles("*.cshtml");
			List<FaqViewModel> faqList = new List<FaqViewModel>();

			foreach (var file in Files)
			{
				faqList.Add(new FaqViewModel { fileName = file.Name });
			}
			return View(faqList);
		}

		[HttpPost]
		public JsonResult AddFaq(ChosenFaq data)
		{
			// An id above zero rewrites that entry's file. Zero or below adds a new entry numbered
			// from the current file count.
			int id = Convert.ToInt32(data.id);

			// Both are written into a Razor view: encoded, so markup and '@' show as the text typed.
			string question = HttpUtility.HtmlEncode(data.question)?.Replace("@", "&#64;");

			string answer = HttpUtility.HtmlEncode(data.answer)?.Replace("@", "&#64;");

			var folderPath = RCCPPATH + "/Views/FensaTix/Faq";
			var di = new DirectoryInfo(folderPath);
			FileInfo[] Files = di.GetFiles("*.cshtml");
			String zipFilepath = RCCPPATH + "/RccpBackup/Transfer/FaqHTML";
			// The zip name is local time down to the second, so two saves within the same second
			// produce the same zip name.
			String zipFilename = DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";

			if (id > 0)
			{
				string number = "";
				// Pads to three digits so the file names sort in order: 7 becomes "007", 42
				// becomes "042", and 123 stays "123".
				if (id < 10)
				{
					number = "00" + id.ToString();
				}
				else if (id >= 10 && id < 100)
				{
					number = "0" + id.ToString();
				}
				else
				{
					number = id.ToString();
				}

				try
				{
					// FileMode.Create replaces any existing file with this number, which is how an
					// edit overwrites the old question and answer.
					using (var fileStream = new FileStream(folderPath + "/Faq_Question_" + number + ".cshtml", FileMode.Create))
					using (var streamWriter = new StreamWriter(fileStream, Encoding.UTF8))
					{
						{
							// The written file is a Razor view. Only the already-encoded question
							// and answer come from user input; the id is an integer.
							streamWriter.WriteLine("@using Language.Resources;");
							streamWriter.WriteLine("<div>");
							streamWriter.WriteLine("<div class='faq-item'>");
							streamWriter.WriteLine("<div class='row'>");
							streamWriter.WriteLine("<div class='faq-question'>");
							streamWriter.WriteLine("<a href='#faq" + id.ToString() + "' class='question' id='faq-question" + id.ToString() + "'>");
							streamWriter.WriteLine(question);
							streamWriter.WriteLine("</a>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("<div class='row'>");
							streamWriter.WriteLine("<div>");
							streamWriter.WriteLine("<div id='faq" + id.ToString() + "'>");
							streamWriter.WriteLine("<div class='faq-answer' id='faq-answer" + id.ToString() + "'>");
							streamWriter.WriteLine(answer);
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
						}
					}

					if (!Directory.Exists(zipFilepath))
					{
						Directory.CreateDirectory(zipFilepath);
					}

					// The whole Faq folder is zipped, not just the changed file, so each zip is a
					// full snapshot of every entry.
					Utility.Zip(zipFilepath + "/" + zipFilename, folderPath);

					// Only the zip's file name is stored, not its folder path.
					var updateControl = new UpdateControl { Control = "FaqHTMLSync", Value = zipFilename };
					updateControlService.CreateNewUpdateControl(updateControl);

					return new JsonResult() { Data = "Successfully Edited!", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
				}
				catch (Exception ex)
				{
					// A failure is returned as a normal JSON result carrying the exception object
					// as Data, not as an error status.
					return new JsonResult() { Data = ex, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
				}
			}
			else
			{
				try
				{
					string number = "";
					// The new number is the file count plus one: with 4 existing files it becomes
					// "005". The anchors and IDs below use the unpadded value, such as "faq5".
					if (Files.Length < 10)
					{
						number = "00" + (Files.Length + 1).ToString();
					}
					else if (Files.Length >= 10 && Files.Length < 100)
					{
						number = "0" + (Files.Length + 1).ToString();
					}
					else
					{
						number = (Files.Length + 1).ToString();
					}

					using (var fileStream = new FileStream(folderPath + "/Faq_Question_" + number + ".cshtml", FileMode.Create))
					using (var streamWriter = new StreamWriter(fileStream, Encoding.UTF8))
					{
						{
							streamWriter.WriteLine("@using Language.Resources;");
							streamWriter.WriteLine("<div>");
							streamWriter.WriteLine("<div class='faq-item'>");
							streamWriter.WriteLine("<div class='row'>");
							streamWriter.WriteLine("<div class='faq-question'>");
							streamWriter.WriteLine("<a href='#faq" + (Files.Length + 1).ToString() + "' class='question' id='faq-question" + (Files.Length + 1).ToString() + "'>");
							streamWriter.WriteLine(question);
							streamWriter.WriteLine("</a>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("<div class='row'>");
							streamWriter.WriteLine("<div>");
							streamWriter.WriteLine("<div id='faq" + (Files.Length + 1).ToString() + "'>");
							streamWriter.WriteLine("<div class='faq-answer' id='faq-answer" + (Files.Length + 1).ToString() + "'>");
							streamWriter.WriteLine(answer);
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
							streamWriter.WriteLine("</div>");
						}
					}
					if (!Directory.Exists(zipFilepath))
					{
						Directory.CreateDirectory(zipFilepath);
					}

					Utility.Zip(zipFilepath + "/" + zipFilename, folderPath);

					var updateControl = new UpdateControl { Control = "FaqHTMLSync", Value = zipFilename };
					updateControlService.CreateNewUpdateControl(updateControl);

					return new JsonResult() { Data = "Successfully Added!", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
				}

				catch (Exception ex)
				{
					return new JsonResult() { Data = ex, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
				}
			}
		}

		[HttpPost]
		public JsonResult DeleteFaq(ChosenFaq data)
		{
			try
			{
				// A deletion is identified by the padded id alone; the question and answer that
				// are sent are not used to find the file.
				int id = Convert.ToInt32(data.id);

				string question = data.question;

				string answer = data.answer;

				var folderPath = RCCPPATH + "/Views/FensaTix/Faq";
				var di = new DirectoryInfo(folderPath);
				FileInfo[] Files = di.GetFiles("*.cshtml");


				String zipFilepath = RCCPPATH + "/RccpBackup/Transfer/FaqHTML";
				String zipFilename = DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";

				string number = "";
				if (id < 10)
				{
					number = "00" + id.ToString();
				}
				else if (id >= 10 && id < 100)
				{
					number = "0" + id.ToString();
				}
				else
				{
					number = id.ToString();
				}

				var templateFile = folderPath + "/Faq_Question_" + number + ".cshtml";

				// A missing file is not treated as an error. The folder is still zipped and a sync
				// record is still added.
				if (System.IO.File.Exists(templateFile))
				{
					System.IO.File.Delete(templateFile);
				}

				if (!Directory.Exists(zipFilepath))
				{
					Directory.CreateDirectory(zipFilepath);
				}

				Utility.Zip(zipFilepath + "/" + zipFilename, folderPath);

				var updateControl = new UpdateControl { Control = "FaqHTMLSync", Value = zipFilename };
				updateControlService.CreateNewUpdateControl(updateControl);

				return new JsonResult() { Data = "Successfully deleted!", JsonRequestBehavior = JsonRequestBehavior.AllowGet };

			}

			catch
			{
				// Every failure gives this same message, with no exception details.
				return new JsonResult() { Data = "Failed to update qeustions!", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
			}
		}
	}
}
