/*
 * Reads recent bin-distance records for one sensor and derives readings from them. SB01 takes the
 * newest distance, SB02 turns it into a fill percentage, and SB03 finds when the bin last had a
 * fill between 0 and 5. All three go through GetDustbinLiveVMs, which sorts the records newest
 * first, so "first" always means "latest".
 */
using TormeTo.Services.MongoService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;



namespace TormeTo.Services.AggregatedDataService
{
    public class SmartBinDataService : ISmartBinDataService
    {
        private readonly IDustbinDataService dustbinDataService;

        public SmartBinDataService(IDustbinDataService dustbinDataService)
        {
            this.dustbinDataService = dustbinDataService;
        }

        /// <summary>
        /// Get all record between 3 days ago and 2 days from now
        /// </summary>
        /// <param name="sensorID"></param>
        /// <returns></returns>
        public IEnumerable<DustbinLiveVM> GetDustbinLiveVMs(string sensorID)
        {
            // The window runs from three days before to two days after the current UTC time, so
            // records stamped slightly ahead of now are still included.
            var rawData = dustbinDataService.GetDustbinLiveUTCTime(new List<string> { sensorID }, DateTime.UtcNow.AddDays(-3), DateTime.UtcNow.AddDays(2));

            return rawData.OrderByDescending(x => x.Timestamp);
        }

        /// <summary>
        /// Get latest Bin Distance (SB01:)
        /// </summary>
        /// <param name="sensorID"></param>
        /// <returns></returns>
        public double SB01(string sensorID)
        {
            var row = GetDustbinLiveVMs(sensorID);

            // Returns -2 when the window holds no records.
            return row?.FirstOrDefault()?.BinDistance ?? -2;
        }

        public double SB02(string sensorID)
        {
            double SB01_H2 = 1060;
            double SB01_H1 = 690;

            // Example: a distance of 690 gives (1060 - 690) / 690 * 100, about 53.6. The -2 and -1
            // markers pass through unchanged.
            var fill = GetFillPercentage(SB01_H1, SB01_H2, SB01(sensorID));

            return (fill) == -1 ? -1 : fill;
        }

        /// <summary>
        /// Timestamp of the latest record whose fill percentage is between 0 and 5
        /// </summary>
        /// <param name="sensorID"></param>
        /// <returns></returns>
        public long SB03(string sensorID)
        {
            double SB01_H2 = 1060;
            double SB01_H1 = 690;

            // Records are newest first, so this picks the latest one with fill in [0, 5). With
            // these constants that is a distance above 1025.5 and at most 1060. Returns 0 when no
            // record qualifies.
            var record = GetDustbinLiveVMs(sensorID)
                .Where(x => (GetFillPercentage(SB01_H1, SB01_H2, x.BinDistance)) < 5 && (GetFillPercentage(SB01_H1, SB01_H2, x.BinDistance)) >= 0)
                .FirstOrDefault();

            return record?.Timestamp ?? 0;
        }

        private double GetFillPercentage(double SB01_H1, double SB01_H2, double binDistance)
        {
            // A -2 distance (no data) is kept as -2, and distances of 2500 or more give -1 before
            // any arithmetic is done.
            return binDistance == -2 ? -2 : (binDistance >= 2500 ? -1 : (SB01_H2 - binDistance) / SB01_H1 * 100);
        }
    }
}
