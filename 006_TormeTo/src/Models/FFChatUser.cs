/*
 * Stores a chat participant: a name, a string UserId, a device id and an int device type, a long
 * registration time and an admin flag.
 */
namespace TormeTo.Models
{
    public class FFChatUser
    {

        [System.ComponentModel.DataAnnotations.Key]
        public long FFChatUserId { get; set; }

        public string Name{ get; set; }

        public string UserId { get; set; }

        public string DeviceId{ get; set; }

        public int DeviceType{ get; set; }

        public long RegistrationTime{ get; set; }

        public bool IsAdmin { get; set; }
    }
}
