namespace TormeTo.Models
{
    /// <summary>
    /// A camera's category as FensaTixController.ProductSalesConversionData reads it (FFCamera.FFCameraCategory.CategoryName).
    /// </summary>
    public class FFCameraCategory
    {
        public long ID { get; set; }
        public string CategoryName { get; set; }
    }
}
