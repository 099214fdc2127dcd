/*
 * Declares three numeric aggregates, each computed from a sensor id string.
 */
namespace TormeTo.Services.AggregatedDataService
{
    public interface ISmartBinDataService
    {
         double SB01(string sensorID);
        double SB02(string sensorID);
        long SB03(string sensorID); 
    }
}
