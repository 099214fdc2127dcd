using System.Linq;

namespace TormeTo.Services.SingularService
{
    public partial class FFCameraService
    {
        /// <summary>
        /// The serial the customer gave (CompanySerial) of the company's counter whose device
        /// label serial is deviceCode; null when the company has no such counter.
        /// </summary>
        public string GetCameraSerialByDeviceCode(string companyCode, string deviceCode)
        {
            return ffCameraRepository.GetMany(w => w.CompanyCode == companyCode && w.Serial == deviceCode).Select(s => s.CompanySerial).FirstOrDefault();
        }
    }
}
