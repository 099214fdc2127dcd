namespace TormeTo.Enums
{
    /// <summary>
    /// A company data setting's kind, compared with the ID of its DataSettingTypes row.
    /// </summary>
    public enum EnumDataSettingType
    {
        StoreHourlyPattern = 1
    }
}
