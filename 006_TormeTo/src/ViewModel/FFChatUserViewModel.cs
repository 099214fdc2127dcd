/*
 * Plain carrier for a chat user's id, display name and device id, with no logic.
 */
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFChatUserViewModel
    {
        public string UserId { get; set;  }
        public string Name { get; set; }
        public string DeviceId { get; set; }
    }
}
