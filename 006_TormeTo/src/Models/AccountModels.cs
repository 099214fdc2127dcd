namespace TormeTo.Models
{
    /// <summary>
    /// The user account a registration or edit form posts.
    /// </summary>
    public class AccountModels
    {
    }
}
