using System.Web;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Services.SingularService;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
    }
}
