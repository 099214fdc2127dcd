/*
 * Declares two numeric aggregates, each keyed by a long id.
 */
namespace TormeTo.Services.AggregatedDataService
{
    public interface IWashroomManagementDataService
    {
        int WM03(long ID);
        long WM01(long ID);
    }
}
