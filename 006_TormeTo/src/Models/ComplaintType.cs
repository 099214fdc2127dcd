namespace TormeTo.Models
{
    /// <summary>
    /// Written from its caller (ActionController.SendComplaint): the kind of a complaint.
    /// </summary>
    public class ComplaintType
    {
        public string TypeName { get; set; }
    }
}
