/*
 * Declares separate listing of users and admins, insert and update, and an existence check and
 * lookup by a string user id.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFChatUserService
    {
        List<FFChatUser> GetAllUser();
        List<FFChatUser> GetAllAdmin();
        void Insert(FFChatUser user);
        void Update(FFChatUser user);
        bool IsUserExists(string userId);
        FFChatUser GetUser(string userId);
    }
}
