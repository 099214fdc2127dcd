/*
 * Declares a single insert of FFEPosStaffHour data.
 */
using TormeTo.Models;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFEPosStaffHourService
    {
        void InsertStaffHourData(FFEPosStaffHour data);
    }
}
