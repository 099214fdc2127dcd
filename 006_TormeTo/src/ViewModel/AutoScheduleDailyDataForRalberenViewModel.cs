/*
 * Flat record of one store sensor's in and out counts, with its time, device number and status all
 * kept as strings.
 */
namespace TormeTo.ViewModel
{
    public class AutoScheduleDailyDataforRalberenViewModel
    {
        public string STORE_ID { get; set; }
        public long SENSOR_ID { get; set; }
        public string COUNTER_TIME { get; set; }
        public int COUNT_IN { get; set; }
        public int COUNT_OUT { get; set; }
        public string DEVICE_NO { get; set; }
        public string STATUS { get; set; }
    }
}
