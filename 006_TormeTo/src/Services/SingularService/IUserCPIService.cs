/*
 * Declares creation of a UserCPI record and a separate Save member.
 */
using System.Web;
using System.Data.Entity;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using TormeTo.Models;
using System.Net.Http;
using System.Net.Http.Headers;


namespace TormeTo.Services.SingularService
{
    public interface IUserCPIService
    {
        void Create(UserCPI cPI);
        void Save();
    }
}
