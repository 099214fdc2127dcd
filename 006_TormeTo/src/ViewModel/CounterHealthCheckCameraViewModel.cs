
/*
 * Pairs a CounterHealthCheckViewModel with an FFCameraViewModel in two public fields that start
 * null.
 */
namespace TormeTo.ViewModel
{
    public class CounterHealthCheckCameraViewModel
    {
        public CounterHealthCheckViewModel CounterCameraHC;
        public FFCameraViewModel Camera;
    }
}
