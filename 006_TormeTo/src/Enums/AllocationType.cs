/*
 * Codes 1 and 2 tell allocation from deletion; default zero names neither.
 */
namespace TormeTo.Enums
{
    public enum AllocationType
    {
        Allocation = 1,
        Deletion = 2
    }
}
