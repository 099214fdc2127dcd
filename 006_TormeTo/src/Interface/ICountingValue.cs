/*
 * The interfaces stack counting values: in and out counts, then outside traffic, then either a
 * long Date for daily rows or a DateTime for hourly rows.
 */
namespace TormeTo.Interface
{
    public interface ICountingValue
    {
        int ValueIn { get; set; }
        int ValueOut { get; set; }
    }

    public interface ICountingandOutsideTraffic : ICountingValue
    {
        int OutsideTraffic { get; set; }
    }

    public interface IDailyCountingValues : ICountingandOutsideTraffic, ICountingValue
    {
        long Date { get; set; }
    }

    public interface IHourlyCountingValues : ICountingandOutsideTraffic, ICountingValue
    {
        System.DateTime ValueDateTime { get; set; }
    }
}
