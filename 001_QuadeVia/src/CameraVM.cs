/*
 * Carries a camera's serial, numeric ID and integer status as plain settable properties.
 */
namespace QuadeVia
{
    internal class CameraVM
    {
        public string Serial { get; set; }
        public long ID { get; set; }
        public int Status { get; set; }
    }
}
