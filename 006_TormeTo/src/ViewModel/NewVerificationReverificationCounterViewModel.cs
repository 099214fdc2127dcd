/*
 * Holds one date string with its verification and reverification counts.
 */
using TormeTo.Repositories;

namespace TormeTo.ViewModel
{
    public class newVerificationReverificationCounterViewModel
    {
        public string date;
        public int verification, reverification;
    }
}
