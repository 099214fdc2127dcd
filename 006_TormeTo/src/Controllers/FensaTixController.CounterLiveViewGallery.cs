/*
 * Loads the server, company and site lists available to the current user into ViewBag, then
 * renders the default counter live view gallery view.
 */
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Net.Http;
using System.Web.Http;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using System.Security.Cryptography;
using iTextSharp.text.pdf;
using System.Web.UI;
using System.Web.Mvc;

namespace TormeTo.Controllers
{   
    public partial class FensaTixController : Controller
    {
        public ActionResult CounterLiveViewGallery()
        {
            ServerCompanySiteCounterSelector scscs = new ServerCompanySiteCounterSelector();
            // The lists depend on the company code, user name and role taken from MyHelper.
            scscs = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false, "");
            ViewBag.ServerList = scscs.ServerList;
            ViewBag.CompanyList = scscs.CompanyList;
            ViewBag.SiteList = scscs.SiteList;

            // No model is passed, so the view reads these lists from ViewBag.
            return View();
        }

    }
}
