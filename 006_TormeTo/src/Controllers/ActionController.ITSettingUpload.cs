/*
 * Web API action that takes a list of IT settings and processes them only during minutes 50–59 of
 * each UTC hour, or at any time when forceUpdate is true. A non-empty list goes to
 * itSettingService together with serverGuid. The outcome is then recorded in per-reseller marker
 * files under C:\temp. A non-zero service result returns 500 and leaves the marker files as they
 * were.
 */
#region usings

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Transactions;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using FluentFTP;
using Ionic.Zip;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using MongoDB.Driver.Core.Connections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using RabbitMQ.Client;
using SimpleInjector;
using Z.EntityFramework.Extensions;
using File = System.IO.File;
using PushSharp.Core;
using RestSharp;
using AegisImplicitMail;

#endregion




namespace TormeTo.Controllers
{
	/// <summary>
	///     For the public requests, 
	/// </summary>
	public partial class ActionController : ApiController
	{
		#region Public Methods

		[HttpGet, HttpPost]
		[BasicAuth, AllowOptions]
		public async Task<HttpResponseMessage> ProcessITSettingList(List<ITSetting> ITSettingDataList, string serverGuid ,string resellerCompanyCode,bool forceUpdate = false)
		{
			var keydebug = "";
			var successdebugLogPath = "";
			var faildebugLogPath = "";

			// Whitespace and invalid file-name characters are stripped so the reseller code can be
			// used in a file name, e.g. "AB C/1" becomes "ABC1".
			keydebug = Regex.Replace(resellerCompanyCode, @"\s+", "");
			keydebug = string.Join("", keydebug.Split(Path.GetInvalidFileNameChars()));
			successdebugLogPath = $@"C:\temp\log-it-setting-success-"+keydebug+".txt";
			faildebugLogPath = $@"C:\temp\log-it-setting-failed-" + keydebug + ".txt";

			try
			{
				// The window is inclusive on both ends: 14:50 and 14:59 UTC pass, 14:49 does not.
				// Outside the window the request still returns OK without processing anything.
				if ((DateTime.UtcNow.Minute >= 50 && DateTime.UtcNow.Minute <= 59) || forceUpdate)
				{
					int result = 0;
					// Proceed only if the data list contains something. Else, we just do nothing.

					if (ITSettingDataList.Count > 0)
					{
						result = await itSettingService.ProcessITSettingList(ITSettingDataList, serverGuid);

						if (result != 0)
						{
							return Request.CreateResponse(HttpStatusCode.InternalServerError);
						}
					}
					//DEBUG LOG
					if (File.Exists(successdebugLogPath))
					{
						File.Delete(successdebugLogPath);
					}
					if (File.Exists(faildebugLogPath))
					{
						File.Delete(faildebugLogPath);
					}
					// Both markers are deleted first, so only one remains afterwards and it holds
					// the time of the latest outcome. An empty list also counts as a success and
					// rewrites the success marker.
					using (StreamWriter debugLogStreamWriter = File.AppendText(successdebugLogPath))
					{
						debugLogStreamWriter.WriteLine(DateTime.Now.ToString());
					}
					//DEBUG LOG 
					
				}

				return Request.CreateResponse(HttpStatusCode.OK);
			}
			catch (Exception ex)
			{
				//DEBUG LOG
				if (File.Exists(successdebugLogPath))
				{
					File.Delete(successdebugLogPath);
				}
				if (File.Exists(faildebugLogPath))
				{
					File.Delete(faildebugLogPath);
				}
				// The failure marker holds the local time followed by the full exception text.
				using (StreamWriter debugLogStreamWriter = File.AppendText(faildebugLogPath))
				{
					debugLogStreamWriter.WriteLine(DateTime.Now.ToString());
					debugLogStreamWriter.WriteLine(ex);
				}
				return Request.CreateResponse(HttpStatusCode.InternalServerError);
			}
		}

		#endregion
	}
}
