/*
 * Holds a country's ID, name and short code.
 */
namespace TormeTo.ViewModel
{
    public class CountryViewModel
    {
        public long ID { get; set; }
        public string CountryName { get; set; }
        public string CountryShortCode { get; set; }
    }
}
