/*
 * Routes chat traffic keyed by a counter serial number: user records are created or refreshed, and
 * each sent message is stored and pushed as JSON through GCM.SendMessage. Both send paths first
 * resolve the sender's user row and the room named by the serial number, creating either one when
 * absent. They then insert the message and fan it out to room members that have a device id and to
 * every admin. The four injected services are the only shared state. Each send needs the user and
 * room ids before the message insert, and the insert before the push, because the pushed JSON
 * carries the new message id and time.
 */
using System;
using System.Collections.Generic;
using TormeTo.ViewModel;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Models;
using Newtonsoft.Json;

namespace TormeTo.Services.CompositeService
{
    public class FFChatCompositeService : IFFChatCompositeService
    {
        /// <summary>
        /// These services are assigned once in the constructor and never reassigned; every method
        /// here goes through them for storage.
        /// </summary>
        private readonly IFFChatMessageService ffChatMessageService;
        private readonly IFFChatRoomMemberService ffChatRoomMemberService;
        private readonly IFFChatRoomService ffChatRoomService;
        private readonly IFFChatUserService ffChatUserService;

        public FFChatCompositeService(IFFChatMessageService ffChatMessageService
            , IFFChatRoomMemberService ffChatRoomMemberService
            , IFFChatRoomService ffChatRoomService
            , IFFChatUserService ffChatUserService)
        {
            this.ffChatMessageService = ffChatMessageService;
            this.ffChatRoomMemberService = ffChatRoomMemberService;
            this.ffChatRoomService = ffChatRoomService;
            this.ffChatUserService = ffChatUserService;

        }

        /// <summary>
        /// Upserts a non-admin user by UserId. A missing record is inserted; an existing one has
        /// every field overwritten, so RegistrationTime is reset to the current server time on each
        /// call and IsAdmin is set to false even if the user was an admin.
        /// </summary>
        public void CreateOrUpdateUser(FFChatUserViewModel user)
        {
            var retailUser = ffChatUserService.GetUser(user.UserId);
            if (retailUser == null)
            {
                ffChatUserService.Insert(new Models.FFChatUser()
                {
                    UserId = user.UserId,
                    Name = user.Name,
                    DeviceId = user.DeviceId,
                    DeviceType = 1,
                    RegistrationTime = Utility.GetServerTimestampMili(),
                    IsAdmin = false
                });

            }
            else
            {
                retailUser.UserId = user.UserId;
                retailUser.Name = user.Name;
                retailUser.DeviceId = user.DeviceId;
                retailUser.DeviceType = 1;
                retailUser.RegistrationTime = Utility.GetServerTimestampMili();
                retailUser.IsAdmin = false;
                ffChatUserService.Update(retailUser);
            }
        }

        /// <summary>
        /// Same upsert as CreateOrUpdateUser except that IsAdmin is set to true, so calling either
        /// method on an existing user switches its admin flag. DeviceType is written as 1 on both
        /// paths.
        /// </summary>
        public void CreateOrUpdateAdmin(FFChatUserViewModel user)
        {
            var retailUser = ffChatUserService.GetUser(user.UserId);
            if (retailUser == null)
            {
                ffChatUserService.Insert(new Models.FFChatUser()
                {
                    UserId = user.UserId,
                    Name = user.Name,
                    DeviceId = user.DeviceId,
                    DeviceType = 1,
                    RegistrationTime = Utility.GetServerTimestampMili(),
                    IsAdmin = true
                });

            }
            else
            {
                retailUser.UserId = user.UserId;
                retailUser.Name = user.Name;
                retailUser.DeviceId = user.DeviceId;
                retailUser.DeviceType = 1;
                retailUser.RegistrationTime = Utility.GetServerTimestampMili();
                retailUser.IsAdmin = true;
                ffChatUserService.Update(retailUser);
            }
        }

        /// <summary>
        /// Stores a message from a regular user and pushes it. A sender seen for the first time is
        /// created as a non-admin with an empty DeviceId, so that user is skipped by every push
        /// until a later CreateOrUpdateUser supplies a device id.
        /// </summary>
        public  void SendMessage(FFChatMessageViewModel message)        
        {
            long FFChatUser_ID;
            bool isUserExists = ffChatUserService.IsUserExists(message.UserId);
            if (!isUserExists)
            {
                var userObj = new FFChatUser()
                {
                    UserId = message.UserId,
                    Name = message.Name,
                    DeviceId = "",
                    DeviceType = 1,
                    RegistrationTime = Utility.GetServerTimestampMili(),
                    IsAdmin = false
                };
                ffChatUserService.Insert(userObj);
                // The id is read back from the entity after Insert, so it holds whatever value
                // Insert leaves in FFChatUserId.
                FFChatUser_ID = userObj.FFChatUserId;
            }
            else
            {
                FFChatUser_ID = ffChatUserService.GetUser(message.UserId).FFChatUserId;
            }
            long FFChatRoom_ID;
            // Rooms are looked up by name, and the name is the counter serial number, so a serial
            // number maps to the room named after it.
            bool isChatRoomExists = ffChatRoomService.IsChatRoomExists(message.CounterSerialNumber);
            if (!isChatRoomExists)
            {
                var roomObj = new FFChatRoom()
                {
                    RoomName = message.CounterSerialNumber,
                    CreatedTime = Utility.GetServerTimestampMili()
                };
                ffChatRoomService.Insert(roomObj);
                FFChatRoom_ID = roomObj.FFChatRoomId;
            }
            else
            {
                FFChatRoom_ID = ffChatRoomService.GetRoom(message.CounterSerialNumber).FFChatRoomId;
            }

            // Adds the sender to the room only once; later messages from the same user find the
            // membership and skip the insert.
            bool isRoomMemberExists = ffChatRoomMemberService.IsRoomMemberExists(FFChatRoom_ID, FFChatUser_ID);
            if (!isRoomMemberExists)
            {
                ffChatRoomMemberService.Insert(new FFChatRoomMember()
                {
                    FFChatRoomId = FFChatRoom_ID,
                    FFChatUserId = FFChatUser_ID,
                    JoinTime = Utility.GetServerTimestampMili()
                });
            }


            FFChatMessage msgObj = new FFChatMessage()
            {
                FFChatUserId = FFChatUser_ID,
                FFChatRoomId = FFChatRoom_ID,
                Message = message.Message,
                Time = Utility.GetServerTimestampMili()
            };
            ffChatMessageService.Insert(msgObj);

            

            // Built after the insert so that the push carries the stored message id and the exact
            // Time that was saved, rather than a second timestamp.
            FFChatMessageViewModel messageViewModelForCounter = new FFChatMessageViewModel()
            {
                MessageId = msgObj.FFChatMessageId,
                Message = message.Message,
                UserId = message.UserId,
                Name = message.Name,
                Timestamp = msgObj.Time,
                CounterSerialNumber = message.CounterSerialNumber
            };

            // The payload is identical for every recipient here, so it is serialized once and
            // reused.
            string MessageText = JsonConvert.SerializeObject(messageViewModelForCounter);
            
            var chatMembers = ffChatRoomMemberService.GetGroupMembers(message.CounterSerialNumber);
            foreach (var chatUser in chatMembers)
            {
                // Members without a device id and the sender are skipped. Example: members A (the
                // sender), B with a device id and C with an empty DeviceId result in a push to B
                // only.
                if (!string.IsNullOrEmpty(chatUser.FFChatUser.DeviceId) && chatUser.FFChatUser.UserId != message.UserId)
                {
                    GCM.SendMessage(MessageText, chatUser.FFChatUser.DeviceId);

                }
            }
            // Admins are pushed whether or not they are room members and without a sender check,
            // so an admin who is also a member with a device id is pushed once in each loop.
            var allAdmins = ffChatUserService.GetAllAdmin();
            foreach (var admin in allAdmins)
            {
                if (!string.IsNullOrEmpty(admin.DeviceId))
                {
                    GCM.SendMessage(MessageText, admin.DeviceId);
                }
            }
           
            

        }

        /// <summary>
        /// Admin variant of SendMessage. User and room resolution is the same, but a new sender is
        /// created with IsAdmin true, the sender is not added as a room member, and the built view
        /// model is returned together with timing data.
        /// </summary>
        public FFChatMessageViewModel SendAdminMessage(FFChatMessageViewModel message)
        {
            // Collects the value returned by each GCM.SendMessage call, followed by the total
            // elapsed milliseconds of the whole method.
            List<long> TimeSpent = new List<long>();
            DateTime StartedAt = DateTime.Now;

            long FFChatUser_ID;
            bool isUserExists = ffChatUserService.IsUserExists(message.UserId);
            if (!isUserExists)
            {
                var userObj = new FFChatUser()
                {
                    UserId = message.UserId,
                    Name = message.Name,
                    DeviceId = "",
                    DeviceType = 1,
                    RegistrationTime = Utility.GetServerTimestampMili(),
                    IsAdmin = true
                };
                ffChatUserService.Insert(userObj);
                FFChatUser_ID = userObj.FFChatUserId;
            }
            else
            {
                FFChatUser_ID = ffChatUserService.GetUser(message.UserId).FFChatUserId;
            }
            long FFChatRoom_ID;
            bool isChatRoomExists = ffChatRoomService.IsChatRoomExists(message.CounterSerialNumber);
            if (!isChatRoomExists)
            {
                var roomObj = new FFChatRoom()
                {
                    RoomName = message.CounterSerialNumber,
                    CreatedTime = Utility.GetServerTimestampMili()
                };
                ffChatRoomService.Insert(roomObj);
                FFChatRoom_ID = roomObj.FFChatRoomId;
            }
            else
            {
                FFChatRoom_ID = ffChatRoomService.GetRoom(message.CounterSerialNumber).FFChatRoomId;
            }

            FFChatMessage msgObj = new FFChatMessage()
            {
                FFChatUserId = FFChatUser_ID,
                FFChatRoomId = FFChatRoom_ID,
                Message = message.Message,
                Time = Utility.GetServerTimestampMili()
            };
            ffChatMessageService.Insert(msgObj);

            

            FFChatMessageViewModel messageViewModelForCounter = new FFChatMessageViewModel()
            {
                MessageId = msgObj.FFChatMessageId,
                Message = message.Message,
                UserId = message.UserId,
                Name = message.Name,
                Timestamp = msgObj.Time,
                CounterSerialNumber = message.CounterSerialNumber
            };
            var chatMembers = ffChatRoomMemberService.GetGroupMembers(message.CounterSerialNumber);
            var allAdmins = ffChatUserService.GetAllAdmin();
            // Unlike SendMessage, members are not filtered by sender. Each push is serialized
            // separately because ToUserId is set to the recipient's UserId first.
            foreach (var chatUser in chatMembers)
            {
                if (!string.IsNullOrEmpty(chatUser.FFChatUser.DeviceId))
                {
                    // The same object is mutated for every recipient, so serialization must happen
                    // right after each assignment. The returned object keeps the ToUserId of the
                    // last recipient pushed.
                    messageViewModelForCounter.ToUserId = chatUser.FFChatUser.UserId;
                    string MessageText = JsonConvert.SerializeObject(messageViewModelForCounter);
                    TimeSpent.Add(GCM.SendMessage(MessageText, chatUser.FFChatUser.DeviceId));
                }
            }
            foreach (var admin in allAdmins)
            {
                // In this loop the sender is the one excluded, so an admin sender is not pushed
                // their own message by the admin loop.
                if (!string.IsNullOrEmpty(admin.DeviceId)  && admin.UserId != message.UserId)
                {
                    messageViewModelForCounter.ToUserId = admin.UserId;
                    string MessageText = JsonConvert.SerializeObject(messageViewModelForCounter);
                    TimeSpent.Add(GCM.SendMessage(MessageText, admin.DeviceId));
                }
            }

            
            // Example: two pushes give a three-element list, the two send results followed by the
            // overall duration measured with local DateTime.Now.
            TimeSpent.Add( (long)(DateTime.Now - StartedAt).TotalMilliseconds);
            messageViewModelForCounter.TimeSpent = TimeSpent;
            return messageViewModelForCounter;

        }

        /// <summary>
        /// Passes the call straight through to the message service, which applies the user and
        /// start-time filtering.
        /// </summary>
        public List<FFChatMessageViewModel> GetMessage(string userId, long startTime)
        {
            return ffChatMessageService.GetMessage(userId, startTime);
        }
    }
}
