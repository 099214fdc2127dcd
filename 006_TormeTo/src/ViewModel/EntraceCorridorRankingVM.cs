/*
 * Holds one entrance corridor's name, camera ID and ranking, its current and previous in and out
 * counts, and a double change value.
 */
namespace TormeTo.ViewModel
{
    public class EntraceCorridorRankingVM
    {
        public string EntraceCorridorName { get; set; }
        public long EntraceCorridorCameraID { get; set; }
        public int Ranking { get; set; }
        public int EntraceCorridorCurrentValueIn { get; set; }
        public int EntraceCorridorLastValueIn { get; set; }
        public int EntraceCorridorCurrentValueOut { get; set; }
        public int EntraceCorridorLastValueOut { get; set; }
        public double EntraceCorridorChanges { get; set; }
    }
}
