/*
 * Declares the chat service contract: sending user and admin messages, upserting users and admins,
 * and reading messages for a user from a start time.
 */
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public interface IFFChatCompositeService
    {
        void SendMessage(FFChatMessageViewModel message);
        /// <summary>
        /// Unlike SendMessage, this returns a FFChatMessageViewModel.
        /// </summary>
        FFChatMessageViewModel SendAdminMessage(FFChatMessageViewModel message);
        void CreateOrUpdateUser(FFChatUserViewModel user);
        void CreateOrUpdateAdmin(FFChatUserViewModel user);
        /// <summary>
        /// startTime is a long rather than a DateTime.
        /// </summary>
        System.Collections.Generic.List<FFChatMessageViewModel> GetMessage(string userId, long startTime);
    }
}
