/*
 * Extends ResponseVM with the ID of the generated verification.
 */
namespace TormeTo.ViewModel
{
    public class GenerateVerificationFromOfflineSimResponse : ResponseVM
    {
        public long VerificationID { get; set; }
    }
}
