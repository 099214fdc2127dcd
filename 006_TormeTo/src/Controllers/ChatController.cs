/*
 * Exposes chat operations as HTTP POST endpoints. Each action hands the bound view model to the
 * composite chat service and replies with an empty 200 OK. There is no try/catch here, so an
 * exception thrown by the service is left to the Web API pipeline rather than turned into a
 * response by this controller.
 */
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    public class ChatController : ApiController
    {
        /// <summary>
        /// All three actions delegate to this composite service, which does the actual sending and
        /// user or admin upserting.
        /// </summary>
        private readonly IFFChatCompositeService ffChatService;

        private readonly IFFChatUserService ffChatUserService;
        private readonly IFFChatMessageService ffChatMessageService;
        private readonly IFFChatRoomService ffChatRoomService;
        private readonly IFFChatRoomMemberService ffChatRoomMemberService;


        public ChatController(
            IFFChatCompositeService ffChatService,
            IFFChatUserService ffChatUserService,
            IFFChatMessageService ffChatMessageService,
            IFFChatRoomService ffChatRoomService,
            IFFChatRoomMemberService ffChatRoomMemberService
            )
        {
            this.ffChatService = ffChatService;
            this.ffChatUserService = ffChatUserService;
            this.ffChatMessageService = ffChatMessageService;
            this.ffChatRoomService = ffChatRoomService;
            this.ffChatRoomMemberService = ffChatRoomMemberService;
        }

        [HttpPost]
        public HttpResponseMessage SendMessage(FFChatMessageViewModel message)
        {
            ffChatService.SendMessage(message);

            // The OK status is returned once SendMessage returns without throwing; it carries no
            // body or message id.
            return Request.CreateResponse(HttpStatusCode.OK);
        }
        [HttpPost]
        public HttpResponseMessage CreateOrUpdateUser (FFChatUserViewModel user)
        {
            ffChatService.CreateOrUpdateUser(user);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost]
        public HttpResponseMessage CreateOrUpdateAdmin (FFChatUserViewModel user)
        {
            ffChatService.CreateOrUpdateAdmin(user);
            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}
