namespace TormeTo.Models
{
    /// <summary>
    /// A user (A) paired with its company (B).
    /// </summary>
    public class testmodel
    {
        public User A { get; set; }
        public Company B { get; set; }
    }
}
