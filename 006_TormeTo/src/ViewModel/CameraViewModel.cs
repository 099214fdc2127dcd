/*
 * Minimal camera record holding id, name and counter camera type as text.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace TormeTo.ViewModel
{
    public class CameraViewModel
    {
        public long ID { get; set; }
        public string CameraName { get; set; }
        public string CounterCameraType { get; set; }
    }
}
