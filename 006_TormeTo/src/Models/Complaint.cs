namespace TormeTo.Models
{
    /// <summary>
    /// Written from its caller (ActionController.SendComplaint): a complaint a device posts; the
    /// endpoint reads none of its members.
    /// </summary>
    public class Complaint
    {
    }
}
