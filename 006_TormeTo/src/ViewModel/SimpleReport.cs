/*
 * One store's report row: location and store identity, transaction date as text, in and out
 * counts, accuracy as decimal, conversion as double, and sensor totals with a status.
 */
namespace TormeTo.ViewModel
{
    public class SimpleReport
    {
        public string State { get; set; }
        public string StoreID { get; set; }
        public string StoreName { get; set; }
        public string TransDate { get; set; }
        public int CountIn { get; set; }
        public int CountOut { get; set; }
        public decimal Accuracy { get; set; }
        public int TransCount { get; set; }
        public double Conversion { get; set; }
        public int TotalSensor { get; set; }
        public int ActiveSensor { get; set; }
        public string Status { get; set; }
    }
}
