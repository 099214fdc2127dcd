
/*
 * Holds a name with its verified and reverified counts as public fields.
 */
namespace TormeTo.ViewModel
{
    public class tunerVerifiedViewModel
    {
        public string name;
        public int verified, reverified;
    }
}
