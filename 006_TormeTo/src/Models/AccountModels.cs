namespace TormeTo.Models
{
    /// <summary>
    /// The user account a registration or edit form posts, its members named as User's. Without a
    /// Password a registration gets a random one, mailed to the user.
    /// </summary>
    public class AccountModels
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string CompanyCode { get; set; }
        public string UserRole { get; set; }
        public string Language { get; set; }
        public string DefaultPage { get; set; }
    }
}
