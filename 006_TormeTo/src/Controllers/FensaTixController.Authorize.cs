using System.Web.Mvc;

namespace TormeTo.Controllers
{

    [Authorize]
    public partial class FensaTixController : Controller
    {
    }
}
