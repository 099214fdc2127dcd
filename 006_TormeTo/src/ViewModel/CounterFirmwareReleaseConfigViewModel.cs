/*
 * Groups a firmware release's upgrade count, beta flag, counter camera type and timestamp as
 * public fields rather than properties.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace TormeTo.ViewModel
{
    public class CounterFirmwareReleaseConfigViewModel
    {
        public int upgradeCount;
        public bool isBetaRelease;
        public string counterCameraType;
        public DateTime DateTime;
    }
}
