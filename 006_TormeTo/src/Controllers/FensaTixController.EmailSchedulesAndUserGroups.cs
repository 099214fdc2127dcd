/*
 * Serves JSON endpoints that manage the current company's recipient user groups and its scheduled
 * report emails. Each action first resolves the company from MyHelper.CompanyCode and then reads
 * or writes through the injected services. Send times are stored in UTC: they are converted from
 * the company branch's Olson time zone when a schedule is created or edited, and converted back
 * when schedules are listed. A schedule names its recipient in one of two ways: a UserGroupID, or
 * a UserGroupID of 0 plus one scheduledSingleMails row. getScheduledReports relies on that
 * convention when it builds the recipient text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Newtonsoft.Json;
using TormeTo.Models;
using FluentFTP;


namespace TormeTo.Controllers
{
	[Authorize]
	public partial class FensaTixController : Controller
	{

		/// <summary>
		/// Builds one entry per company group, holding the group name, its id and its email list.
		/// Groups and emails are fetched in two queries and paired in memory. A group with no email
		/// rows still appears, with an empty list.
		/// </summary>
		public JsonResult getUserGroups()
		{
			try
			{   
				var ComID = companyService.GetCompany(MyHelper.CompanyCode).ID; 
				var Groups = userGroupsService.GetMany(w => w.CompanyID == ComID);
				var usergroupsID = Groups.Select(s => s.ID);
				// Materialized once so that each group's FindAll searches the in-memory list
				// instead of querying again.
				var Emails = userGroupsEmailService.GetMany(w => usergroupsID.Contains(w.UserGroupID)).ToList();
				var group = new List<MailSchedulerViewModel>();
				foreach (var groups in Groups)
				{
					var target = Emails.FindAll(f => f.UserGroupID == groups.ID);
					var mail = new List<string>();
					foreach (var a in target)
					{
						mail.Add(a.Email);
					}
					group.Add(new MailSchedulerViewModel
					{
						Name = groups.Name,
						Email = mail,
						userGroupID = groups.ID
					});
				}

				return new JsonResult { Data = group, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
			}
			catch (Exception e)
			{

			}
			// Reached only after an exception was swallowed above, so the client gets an empty
			// string instead of an array.
			return new JsonResult { Data = "", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
		}

		public JsonResult GetAllScheduleReport()
		{

			// Only pages enabled for email scheduling and marked AdminDefault can be offered as
			// schedulable reports.
			IEnumerable<Pages> query = PageAccessHelper.GetPages.Where(x => x.emailSchedulerStatus == 1 && x.AdminDefault);

			List<EmailSchedules> EmailScheduling = new List<EmailSchedules>();

			foreach (var item in query)
			{
                var subgroup = string.IsNullOrEmpty(item.subGroup) ? "" : "("+item.subGroup+") ";
				// For example, Group "Sales" with Description "Daily Excel" gives ReportName
				// "(Sales) Daily Excel" and ReportFormat "Excel". Any description without "excel",
				// in any letter case, gives "PDF".
				var data = new EmailSchedules()
				{
					ReportID = Convert.ToInt16(item.pageID),
					ReportName = "(" + item.Group + ") " + item.Description,
					EmailSchedule = item.frequency,
					ReportFormat = item.Description.ToLower().Contains("excel") ? "Excel" : "PDF",
					branchReport = (int)item.reportLevel
				};

				EmailScheduling.Add(data);
			}

			var main = new JsonResult { Data = EmailScheduling, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

			return main;
		}

		public JsonResult CreateEmailScheduler(string newScheduler, string paramJSON)
		{
			var scheduler = JsonConvert.DeserializeObject<MailSchedulerAdd>(newScheduler);
			var compID = companyService.GetCompany(MyHelper.CompanyCode).ID;
			// Recipient is a group name, and an empty name gives group id 0. A non-empty name must
			// match a group of this company, because FirstOrDefault would return null and the .ID
			// access would throw.
			var userGroupID = !string.IsNullOrEmpty(scheduler.Recipient) ? userGroupsService.GetMany(w => w.CompanyID == compID && scheduler.Recipient == w.Name).FirstOrDefault().ID : 0;
			var sendTime = Convert.ToDateTime(scheduler.SendTime);
			var userDB = userService.GetUser(w => w.CompanyCode == MyHelper.CompanyCode && w.IsDeleted == false && w.UserName == MyHelper.UserName);
			var userID = userDB.ID;

			var CTwoOffset = sendTime;

			try
			{
				var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
				var timezone = ffBranchService.GetBranch(w => w.CompanyId == companyId).Timezone;
				TimeZoneInfo timeZoneInfo = Utility.OlsonTimeZoneToTimeZoneInfo(timezone);
				var time = timeZoneInfo.StandardName;
				// The entered time is read as wall-clock time in the company branch's zone and
				// stored as UTC. For example, 09:00 in a UTC+2 zone is stored as 07:00.
				CTwoOffset = TimeZoneInfo.ConvertTimeToUtc(sendTime, timeZoneInfo);
			}
			catch (Exception e)
			{
				// If the time zone lookup or the conversion fails, the current UTC time is stored
				// instead of the requested time.
				CTwoOffset = TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Utc);
			}

			var em = new ScheduledEmail
			{
				ReportID = scheduler.reportID,
				UserGroupID = Convert.ToInt64(userGroupID),
				SendTime = CTwoOffset,
				CompanyCode = MyHelper.CompanyCode,
				UserID = userID,
				Date_Changed = DateTime.Now,
				BranchID = scheduler.BranchID,
				Active = scheduler.Status,
				paramJSON = paramJSON
			};

			// A direct address is saved as a single child row next to the group id, which stays 0
			// when no group was named.
			if (!string.IsNullOrEmpty(scheduler.Email))
			{
				em.scheduledSingleMails = new List<scheduledSingleMails>();
				em.scheduledSingleMails.Add(new scheduledSingleMails
				{
					email = scheduler.Email
				});
			}

			// The response is mapped before the save, so it reflects the values being written. If
			// the save fails, the client instead receives "Failed," followed by the inner
			// exception text.
			var data = new addScheduler().
				Map(em);

			try
			{


				scheduledEmailService.CreateScheduledEmail(em);
				return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
			}
			catch (Exception e)
			{
				return new JsonResult { Data = "Failed,"+e.InnerException, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
			}
		}

		public JsonResult getScheduledReports()
		{
			var query = new List<MailScheduled>();
			try
			{
				var ComID = companyService.GetCompany(MyHelper.CompanyCode).ID;
				var Group = userGroupsService.GetMany(w => w.CompanyID == ComID).ToList(); ;
				var usergroupsID = Group.Select(s => s.ID);
				// The report catalogue comes from the PageAccess JSON of the first server
				// identification record, not from PageAccessHelper.
				var reportPages = JsonConvert.DeserializeObject<List<Pages>>(serverIdentificationService.GetAllServerIdentifications().FirstOrDefault().PageAccess);

				// The filter keeps report ids that are more than two characters long once
				// converted to text. For positive ids this means 100 and up: 99 is skipped and 100
				// is kept.
				var emails = scheduledEmailService.GetMany(w => w.ReportID.ToString().Length>2 && w.CompanyCode == MyHelper.CompanyCode).ToList(); //where length >2
				

				var emailsAll = scheduledEmailService.GetMany(w => usergroupsID.Contains(w.UserGroupID));
				var branch = ffBranchService.GetAllBranches(ComID,null).ToList();
				var timenow = new DateTime();

				TimeZoneInfo timeZoneInfos = TimeZoneInfo.Utc;

				try
				{
					var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
					var timezone = ffBranchService.GetBranch(w => w.CompanyId == companyId).Timezone;
					timeZoneInfos = Utility.OlsonTimeZoneToTimeZoneInfo(timezone);
					var time = timeZoneInfos.StandardName;
					timenow = TimeZoneInfo.ConvertTime(DateTime.UtcNow, timeZoneInfos);  //converted from utc
				}
				catch (Exception e)
				{
					timenow = TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Utc);
				}

				foreach (var scheduled in emails)
				{
					try
					{
						// Converts the stored UTC send time back into the company zone for
						// display. For example, 07:00 UTC is shown as "09:00:00" in a UTC+2 zone.
						timenow = TimeZoneInfo.ConvertTime(scheduled.SendTime, TimeZoneInfo.Utc, timeZoneInfos);  //converted from timezone
					}
					catch (Exception e)
					{
						timenow = TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Utc);
					}

					// Each row has its own try, so a schedule whose report id is missing from the
					// catalogue (pages is null) is silently left out while the rest still load.
					try
					{
                        // get information from reportPages
						var pages = reportPages.Find(f => f.pageID == scheduled.ReportID);
                        var subgroup = string.IsNullOrEmpty(pages.subGroup) ? "" : "("+pages.subGroup+") ";
                        
						// When UserGroupID is 0, Recipient shows the first single address, or "-"
						// if there is none. Status becomes a play or stop icon class, and Tags
						// become a comma-joined string.
						var data = new MailScheduled
						{
							ID = scheduled.ID,
							ReportID = scheduled.ReportID,
							Description = "(" + pages.Group + ") "+pages.Description,
							EmailSchedule = pages.frequency,
							Format = pages.Description.ToLower().Contains("excel") ? "Excel" : "PDF",
							Recipient = scheduled.UserGroupID != 0 ? Group.Find(f => f.ID == scheduled.UserGroupID).Name : (scheduled.scheduledSingleMails.FirstOrDefault()?.email).DefaultValueIfNull("-"),
							Sendtime = timenow.ToString("HH:mm:ss"),
							BranchName = !(scheduled.BranchID == 0 || branch.Find(f => f.ID == scheduled.BranchID) == null) ? branch.Find(f => f.ID == scheduled.BranchID).BranchName : "",
							Status = scheduled.Active == 1 ? "fa-play" : "fa-stop",
							tags = scheduled.paramJSON.IsNotNullOrEmpty() ? scheduled.paramJSON.Deserialize<ParamJSON>().Tags.IsNull() ? "" : scheduled.paramJSON.Deserialize<ParamJSON>().Tags.ToArray().Join(",") : ""
						};
						query.Add(data);
					}
					catch (Exception e)
					{

					}
				}

				// Sorted by report id and then branch name, so schedules for one report stay
				// together.
				query = query.OrderBy(o => o.ReportID).ThenBy(t => t.BranchName).ToList();

			}
			catch (Exception e)
			{

			}
			return new JsonResult { Data = query, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
		}
		
		public HttpStatusCode editUserGroups(string name, string delete, string data)
		{
			try
			{
				// Deletion removes every schedule that references the group before removing the
				// group itself, so no schedule is left holding a deleted group id.
				if (delete == "1")
				{
					var ComID = companyService.GetCompany(MyHelper.CompanyCode).ID;
					var userGroup = userGroupsService.GetMany(w => w.Name == name && w.CompanyID == ComID).FirstOrDefault();
					var listScheduled = scheduledEmailService.GetMany(w => w.UserGroupID == userGroup.ID).ToList();
					scheduledEmailService.DeleteBulkScheduledEmail(listScheduled);
					userGroupsService.DeleteUserGroups(userGroup.ID);

					return HttpStatusCode.OK;
				}
				else
				{
					var mail = data.Deserialize<editUser>();

					var comID = companyService.GetCompany(MyHelper.CompanyCode).ID;
					var groupName = userGroupsService.GetMany(w => w.CompanyID == comID && w.Name == name);
					// The group is renamed to the name in the posted data; the name parameter is
					// used only to find the group.
					groupName.FirstOrDefault().Name = mail.name;
					groupName.FirstOrDefault().Date_Changed = DateTime.Now;
					userGroupsService.UpdateUserGroups(groupName.FirstOrDefault());
					var usergroupid = groupName.FirstOrDefault().ID;

					//editing multiple email
					var emailGroup = userGroupsEmailService.GetMany(w => w.UserGroupID == usergroupid).ToList();
					var gotIt = emailGroup.Select(s => s.Email).ToList();
					var param = mail.email.ToList();

					// Diffs the stored addresses against the posted ones. For example, stored
					// [a,b,c] and posted [b,d] give remove [a,c] and newMails [d].
					var remove = gotIt.Except(param).ToList();
					var newMails = param.Except(gotIt).ToList();

					var updateMails = new List<userGroupsEmail>();
					var createMails = new List<userGroupsEmail>();

					if (remove.Count == 0)
					{
						while (newMails.Count != 0)
						{
							createMails.Add(new userGroupsEmail
							{
								UserGroupID = groupName.FirstOrDefault().ID,
								Email = newMails[0]
							});
							newMails.RemoveAt(0);
						}
					}
					else
					{
						// Removed addresses are reused in place for new ones where possible.
						// Continuing the example, row a is rewritten to d, and row c has no
						// replacement, so it is queued for deletion.
						foreach (var rem in remove)
						{
							if (newMails.Count != 0)
							{
								emailGroup.Find(f => f.Email == rem).Email = newMails[0];
								newMails.RemoveAt(0);
							}
							else
							{
								var update = emailGroup.Find(f => f.Email == rem);
								updateMails.Add(update);
							}
						}

						while (newMails.Count != 0)
						{
							createMails.Add(new userGroupsEmail
							{
								UserGroupID = groupName.FirstOrDefault().ID,
								Email = newMails[0]
							});
							newMails.RemoveAt(0);
						}
					}
					// Rewritten rows are saved first, then unmatched old rows are deleted, then
					// any surplus new addresses are inserted as fresh rows.
					userGroupsEmailService.UpdateUserGroupsEmailBulk(emailGroup);
					if (updateMails.Count > 0)
						userGroupsEmailService.DeleteUserGroupsEmailBulk(updateMails);

					if (createMails.Count > 0)
						userGroupsEmailService.CreateUserGroupsEmailBulk(createMails);

				}
				return HttpStatusCode.OK;
			}
			catch (Exception e)
			{
				// The exception is logged together with the request arguments, and the client
				// receives status 500 instead of an exception.
				e.WriteExceptionLog(name, delete, data);
				return HttpStatusCode.InternalServerError;
			}
		}

		[HttpPost]
		public HttpStatusCode editScheduledMails(long id, string delete, string data,string paramJSON)
		{
			if (delete == "1")
			{
				try
				{
					ScheduledEmail scheduledMail = scheduledEmailService.GetScheduledEmail(id);
					
					// A schedule is deleted only if it belongs to the caller's company. A missing
					// or foreign id is forced into the catch and answered with 417
					// ExpectationFailed.
					if (scheduledMail != null && scheduledMail.CompanyCode == MyHelper.CompanyCode)
						scheduledEmailService.DeleteScheduledEmailEF(scheduledMail);
					else
						throw new NullReferenceException();

					return HttpStatusCode.OK;
				}
				catch (Exception e)
				{
					return HttpStatusCode.ExpectationFailed;
				}
			}
			else
			{
				// The edit path has no try block, so any failure here reaches the caller as an
				// unhandled exception.
				var scheduler = JsonConvert.DeserializeObject<editScheduled>(data);
				var comID = companyService.GetCompany(MyHelper.CompanyCode).ID;
				var sendTime = Convert.ToDateTime(scheduler.SendTime);
				var branch = ffBranchService.GetBranches(w => w.CompanyId == comID).FirstOrDefault();
				TimeZoneInfo timeZoneInfo = Utility.OlsonTimeZoneToTimeZoneInfo(branch.Timezone);

				var userGroups = userGroupsService.GetMany(w => w.CompanyID == comID && w.Name == scheduler.GroupName);

				// Like creation, this treats the entered time as local to the company's first
				// branch zone and stores it in UTC.
				var CTwoOffset = TimeZoneInfo.ConvertTime(sendTime, timeZoneInfo, TimeZoneInfo.Utc);
				var scheduledMail = scheduledEmailService.GetScheduledEmail(id);
				if (scheduledMail == null || scheduledMail.CompanyCode != MyHelper.CompanyCode)
					throw new NullReferenceException();
				scheduledMail.ReportID = scheduler.ReportID;
				scheduledMail.BranchID = scheduler.BranchID;
				// The value "Active" or "1" activates the schedule, and any other value
				// deactivates it.
				scheduledMail.Active = scheduler.Status == "Active" || scheduler.Status == "1" ? 1 : 0;
				scheduledMail.SendTime = CTwoOffset;

				// Group mode points the schedule at the named group and drops any single address.
				// GroupName must match an existing group, or the .ID access throws.
				if (scheduler.isUGroup)
				{
					scheduledMail.UserGroupID = userGroups.FirstOrDefault().ID;

					while (scheduledMail.scheduledSingleMails.Count != 0)
						scheduledMail.scheduledSingleMails.Remove(scheduledMail.scheduledSingleMails.FirstOrDefault());
				}
				else
				{
					// Single-address mode replaces every existing child row with one new address
					// and sets UserGroupID to 0, which is the marker getScheduledReports reads as
					// a direct recipient.
					while (scheduledMail.scheduledSingleMails.Count != 0)
						scheduledMail.scheduledSingleMails.Remove(scheduledMail.scheduledSingleMails.FirstOrDefault());

					scheduledMail.scheduledSingleMails.Add(new scheduledSingleMails
					{
						email = scheduler.email
					});
					scheduledMail.UserGroupID = 0;
				}
				// paramJSON is overwritten as a whole, including with null or empty input.
				scheduledMail.paramJSON = paramJSON;

				scheduledEmailService.UpdateScheduledEmailEF(scheduledMail);
				return HttpStatusCode.OK;
			}
		}
	}
}
