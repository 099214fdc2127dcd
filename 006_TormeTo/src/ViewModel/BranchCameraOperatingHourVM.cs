namespace TormeTo.ViewModel
{
    /// <summary>
    /// The first branch of a company being registered, with its counters and regular hours.
    /// </summary>
    public class BranchCameraOperatingHourVM
    {
    }
}
