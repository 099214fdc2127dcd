/*
 * Adds to the partial MagicMirrorController, which requires authenticated users and turns off
 * response caching, a single static log4net logger for the other parts of the class to use.
 */
using System.Web;
using System.Web.Mvc;
using Microsoft.CSharp.RuntimeBinder;
using TormeTo.Models;
using log4net;
using MongoDB.Bson;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.SessionState;
using MongoDB.Driver;
using MongoDB.Bson.Serialization;
using System.Data.Entity;

namespace TormeTo.Controllers {
    [OutputCache(NoStore = true, Duration = 1, VaryByHeader = "Cookie")]
    [Authorize]
    public partial class MagicMirrorController : Controller
    {
        /// <summary>
        /// The logger is named after the declaring type resolved through reflection, so its output
        /// appears under the controller's full type name, and every instance and request shares it.
        /// </summary>
        private static readonly ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

}
