/*
 * Marks models that carry a settable Timezone string.
 */
namespace TormeTo.Interface
{
    public interface ModelWithTimeZone
    {
        string Timezone { get; set; }
    }
}
