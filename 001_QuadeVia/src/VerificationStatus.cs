/*
 * Four verification states; None, listed first, is the enum's default value.
 */
namespace QuadeVia
{
    public enum VerificationStatus
    {
        None,
        New,
        Verifying,
        Verified
    }
}
