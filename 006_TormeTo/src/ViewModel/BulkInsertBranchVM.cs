/*
 * Groups the lists of one bulk branch insert: branches, weekly hours, date-specific hours, tags
 * and IT settings; the hour and tag rows carry BranchCode and BranchId to link back to a branch.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
  public class BulkInsertBranchVM
  {
    public List<FFBranch> BranchList { get; set; }
    public List<BulkBranchOperatingHour> BranchOperatingHours { get; set; }
    public List<BulkBranchSpecialOperatingHour> BranchSpecialOperatingHours { get; set; }
    public List<BulkBranchRegionTag> SiteTagList { get; set; }
    public List<ITSettingViewModel> SiteITSettingList { get; set; }
  }
}
