using System;
using System.Collections.Generic;
using TormeTo.Models;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its caller (ActionController.GetITSetting): the IT settings it opens with
    /// <c>using (new ITSettingService())</c>, handed on to IITSettingService from the container.
    /// </summary>
    public class ITSettingService : IDisposable
    {
        private readonly IITSettingService itSettingService = MvcApplication.container.GetInstance<IITSettingService>();

        public IEnumerable<ITSetting> GetITSettings()
        {
            return itSettingService.GetAllITSettings();
        }

        public void Dispose()
        {
        }
    }
}
