/*
 * Mark models that carry a long CameraId or BranchId.
 */
namespace TormeTo.Interface
{
    public interface IWithCameraId
    {
        long CameraId { get; set; }
    }

    public interface IWithBranchId
    {
        long BranchId { get; set; }
    }
}
