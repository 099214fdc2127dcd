using System.Web.Mvc;

namespace TormeTo.Controllers
{

    [Authorize]
    [OutputCache(NoStore = true, Duration = 1)]
    public partial class FensaTixController : Controller
    {
    }
}
