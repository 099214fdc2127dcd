/*
 * Declares listing, inserting and per-user fetching of chat messages, with the start time passed
 * as a long rather than a DateTime.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFChatMessageService
    {
        IEnumerable<FFChatMessage> GetAll();
        List<FFChatMessageViewModel> GetMessage(string userId, long startTime);
        void Insert(FFChatMessage message);
    }
}
