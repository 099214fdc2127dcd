/*
 * Gathers text from the Language.Resources.Language class under one ConfigureSite_ prefix, as
 * read-only static string properties. Each getter forwards to one member of that class and returns
 * its value unchanged. Nothing is stored here: every read goes straight to the resource class, so
 * the text returned is whatever that class yields at the moment of the read. The class holds no
 * state, needs no setup and imposes no call order, and no property depends on another. Property
 * names mostly match their key after the ConfigureSite_ prefix, but several map to a key with a
 * different prefix, casing or wording.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static class, so it cannot be instantiated and every member is reached through the type
    /// name. With only getters and no fields, there is nothing to initialise or reset between uses.
    /// </summary>
    public static class ConfigureSite
    {
        /// <summary>
        /// Each getter is a plain pass-through: reading ConfigureSite_Message evaluates
        /// Language.Resources.Language.Others_Message on that call and returns it, with no caching,
        /// trimming or formatting. Because the getter refers to a compiled member, renaming or
        /// removing that resource key causes a build error here rather than a blank label at run
        /// time.
        /// </summary>
        public static string ConfigureSite_Message { get { return Language.Resources.Language.Others_Message; } }
        /// <summary>
        /// Property names drop the key's family prefix and do not always keep its wording:
        /// ConfigureSite_Saved reads Message_ConfigurationsSaved. The suffix after ConfigureSite_
        /// is therefore not a reliable guide to the key, so check the getter body before editing a
        /// translation.
        /// </summary>
        public static string ConfigureSite_Saved { get { return Language.Resources.Language.Message_ConfigurationsSaved; } }
        /// <summary>
        /// Keys come from eight prefix families in this class: Others_, Message_, Tooltips_, Date_,
        /// Day_, Metrics_, ReportName_ and ErrorMessage_. This one reads ReportName_ConfigureSite.
        /// The only other ReportName_ key here is ReportName_CounterManagement, read by
        /// ConfigureSite_CounterManagement.
        /// </summary>
        public static string ConfigureSite_ConfigureSite { get { return Language.Resources.Language.ReportName_ConfigureSite; } }
        public static string ConfigureSite_Add { get { return Language.Resources.Language.Others_Add; } }
        /// <summary>
        /// ConfigureSite_Closed and ConfigureSite_Close read two separate Others_ keys, so their
        /// texts can differ and be edited independently.
        /// </summary>
        public static string ConfigureSite_Closed { get { return Language.Resources.Language.Others_Closed; } }
        public static string ConfigureSite_Close { get { return Language.Resources.Language.Others_Close; } }
        /// <summary>
        /// The lowercase suffix is kept as is in both names, so ConfigureSite_to1 reads Others_to1
        /// and a text search for either name finds the pair.
        /// </summary>
        public static string ConfigureSite_to1 { get { return Language.Resources.Language.Others_to1; } }
        public static string ConfigureSite_CustomTime { get { return Language.Resources.Language.Message_CustomTime; } }
        public static string ConfigureSite_Rule { get { return Language.Resources.Language.Others_Rule; } }
        public static string ConfigureSite_egPayDay { get { return Language.Resources.Language.Message_egPayDay; } }
        public static string ConfigureSite_Reason { get { return Language.Resources.Language.Others_Reason; } }
        public static string ConfigureSite_AddCustomTime { get { return Language.Resources.Language.Message_AddCustomTime; } }
        public static string ConfigureSite_DateRange { get { return Language.Resources.Language.Date_DateRange; } }
        public static string ConfigureSite_Confirm { get { return Language.Resources.Language.Others_Confirm; } }
        public static string ConfigureSite_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string ConfigureSite_Alert { get { return Language.Resources.Language.Others_Alert; } }
        /// <summary>
        /// Reads from the Tooltips_ family even though the property name has no TT or Tooltip
        /// marker, so it cannot be spotted as tooltip text by its name alone.
        /// </summary>
        public static string ConfigureSite_AlertInvalidOperatingHour { get { return Language.Resources.Language.Tooltips_AlertInvalidOperatingHour; } }
        public static string ConfigureSite_twentyFourHoursOperation { get { return Language.Resources.Language.Message_twentyFourHoursOperation; } }
        /// <summary>
        /// ConfigureSite_Delete and ConfigureSite_ConfirmDelete read two separate Message_ keys.
        /// Their texts can therefore be changed independently of each other and of
        /// ConfigureSite_DeleteSite further down.
        /// </summary>
        public static string ConfigureSite_Delete { get { return Language.Resources.Language.Message_Delete; } }
        public static string ConfigureSite_ConfirmDelete { get { return Language.Resources.Language.Message_ConfirmDelete; } }
        /// <summary>
        /// ConfigureSite_Save reads Others_Save, while ConfigureSite_SaveChanges and
        /// ConfigureSite_SavingPleaseWait read their own Message_ keys. These are three distinct
        /// entries, not one shared text.
        /// </summary>
        public static string ConfigureSite_Save { get { return Language.Resources.Language.Others_Save; } }
        public static string ConfigureSite_DeleteSite { get { return Language.Resources.Language.Message_DeleteSite; } }
        public static string ConfigureSite_SaveChanges { get { return Language.Resources.Language.Message_SaveChanges; } }
        public static string ConfigureSite_SendITInstruction { get { return Language.Resources.Language.Message_SendITInstruction; } }
        public static string ConfigureSite_SecondaryDNS { get { return Language.Resources.Language.Message_SecondaryDNS; } }
        public static string ConfigureSite_PrimaryDNS { get { return Language.Resources.Language.Message_PrimaryDNS; } }
        public static string ConfigureSite_Settings { get { return Language.Resources.Language.Others_Settings; } }
        public static string ConfigureSite_Username { get { return Language.Resources.Language.Others_Username; } }
        public static string ConfigureSite_Password { get { return Language.Resources.Language.Others_Password; } }
        public static string ConfigureSite_Port { get { return Language.Resources.Language.Others_Port; } }
        public static string ConfigureSite_ProxyAddress { get { return Language.Resources.Language.Message_ProxyAddress; } }
        public static string ConfigureSite_ProxySettings { get { return Language.Resources.Language.Message_ProxySettings; } }
        public static string ConfigureSite_DisableProxy { get { return Language.Resources.Language.Message_DisableProxy; } }
        public static string ConfigureSite_EnableProxy { get { return Language.Resources.Language.Message_EnableProxy; } }
        public static string ConfigureSite_IPAddress { get { return Language.Resources.Language.Message_IPAddress; } }
        public static string ConfigureSite_Gateway { get { return Language.Resources.Language.Message_Gateway; } }
        public static string ConfigureSite_SubnetMask { get { return Language.Resources.Language.Message_SubnetMask; } }
        public static string ConfigureSite_Counter { get { return Language.Resources.Language.Others_Counter; } }
        public static string ConfigureSite_ServerAddress { get { return Language.Resources.Language.Message_ServerAddress; } }
        /// <summary>
        /// ConfigureSite_NoofCounters reads Message_NoofCounters and
        /// ConfigureSite_EstimatedNoOfCounter reads Message_EstimatedNoOfCounter. They are separate
        /// keys with different casing, not aliases.
        /// </summary>
        public static string ConfigureSite_NoofCounters { get { return Language.Resources.Language.Message_NoofCounters; } }
        /// <summary>
        /// Reads Metrics_VisitDuration, the only Metrics_ key used in this class.
        /// </summary>
        public static string ConfigureSite_VisitDuration { get { return Language.Resources.Language.Metrics_VisitDuration; } }
        /// <summary>
        /// Reads Date_Date. The only other Date_ key here is Date_DateRange, read by
        /// ConfigureSite_DateRange.
        /// </summary>
        public static string ConfigureSite_Date { get { return Language.Resources.Language.Date_Date; } }
        /// <summary>
        /// The seven day properties from here to ConfigureSite_Sunday map one to one onto
        /// Day_Monday through Day_Sunday, listed Monday first. Each is an independent getter, so
        /// code that needs the days in a sequence has to build that sequence itself.
        /// </summary>
        public static string ConfigureSite_Monday { get { return Language.Resources.Language.Day_Monday; } }
        public static string ConfigureSite_Tuesday { get { return Language.Resources.Language.Day_Tuesday; } }
        public static string ConfigureSite_Wednesday { get { return Language.Resources.Language.Day_Wednesday; } }
        public static string ConfigureSite_Thursday { get { return Language.Resources.Language.Day_Thursday; } }
        public static string ConfigureSite_Friday { get { return Language.Resources.Language.Day_Friday; } }
        public static string ConfigureSite_Saturday { get { return Language.Resources.Language.Day_Saturday; } }
        public static string ConfigureSite_Sunday { get { return Language.Resources.Language.Day_Sunday; } }
        public static string ConfigureSite_BranchName { get { return Language.Resources.Language.Message_BranchName; } }
        /// <summary>
        /// The properties from here to ConfigureSite_Oneormoreoperatinghoursisinvalid read Message_
        /// keys whose names match the property suffix letter for letter, run-together lowercase
        /// spelling included. A key rename has to be mirrored exactly for the getter to compile.
        /// </summary>
        public static string ConfigureSite_Valuesmustbenumeric { get { return Language.Resources.Language.Message_Valuesmustbenumeric; } }
        public static string ConfigureSite_Pleaseselectthetimezonemarks { get { return Language.Resources.Language.Message_Pleaseselectthetimezonemarks; } }
        public static string ConfigureSite_Pleaseselectthecountrymarks { get { return Language.Resources.Language.Message_Pleaseselectthecountrymarks; } }
        public static string ConfigureSite_BranchCodecannotbeempty { get { return Language.Resources.Language.Message_BranchCodecannotbeempty; } }
        public static string ConfigureSite_BranchNamecannotbeempty { get { return Language.Resources.Language.Message_BranchNamecannotbeempty; } }
        /// <summary>
        /// This class checks no length. The 30 appears only in the key name and the property name,
        /// and the getter returns the stored text as is.
        /// </summary>
        public static string ConfigureSite_BranchNamecannotbemorethan30character { get { return Language.Resources.Language.Message_BranchNamecannotbemorethan30character; } }
        public static string ConfigureSite_Oneormoreoperatinghoursisinvalid { get { return Language.Resources.Language.Message_Oneormoreoperatinghoursisinvalid; } }
        public static string ConfigureSite_Warning { get { return Language.Resources.Language.Others_Warning; } }
        public static string ConfigureSite_PleaseKeyInLocalNTPServerAddress { get { return Language.Resources.Language.Message_PleaseKeyInLocalNTPServerAddress; } }
        public static string ConfigureSite_IPv4Address { get { return Language.Resources.Language.Others_IPv4Address; } }
        public static string ConfigureSite_DemoAccount { get { return Language.Resources.Language.Message_DemoAccount; } }
        public static string ConfigureSite_Pleasecompletethesiteinfotogetpairingcode { get { return Language.Resources.Language.Message_Pleasecompletethesiteinfotogetpairingcode; } }
        public static string ConfigureSite_SavingPleaseWait { get { return Language.Resources.Language.Message_SavingPleaseWait; } }
        public static string ConfigureSite_Success { get { return Language.Resources.Language.Others_Success; } }
        public static string ConfigureSite_Notice { get { return Language.Resources.Language.Others_Notice; } }
        public static string ConfigureSite_CounterManagement { get { return Language.Resources.Language.ReportName_CounterManagement; } }
        /// <summary>
        /// ConfigureSite_OK reads Message_OK, while ConfigureSite_Okay further down reads
        /// Others_Okay. These are separate keys that can hold different text.
        /// </summary>
        public static string ConfigureSite_OK { get { return Language.Resources.Language.Message_OK; } }
        public static string ConfigureSite_Error { get { return Language.Resources.Language.Others_Error; } }
        public static string ConfigureSite_PleaseFillUpTheFormToAddSpecialOperatingHour { get { return Language.Resources.Language.Message_PleaseFillUpTheFormToAddSpecialOperatingHour; } }
        public static string ConfigureSite_Pleasefillintherequireddetails { get { return Language.Resources.Language.Message_Pleasefillintherequireddetails; } }
        public static string ConfigureSite_StartTimeOrEndTimeIsNotSelected { get { return Language.Resources.Language.Message_StartTimeOrEndTimeIsNotSelected; } }
        public static string ConfigureSite_Endtimecannotbethesameorlatterthanstarttime { get { return Language.Resources.Language.Message_Endtimecannotbethesameorlatterthanstarttime; } }
        public static string ConfigureSite_EndDateshouldbelaterthanStartDate { get { return Language.Resources.Language.Message_EndDateshouldbelaterthanStartDate; } }
        public static string ConfigureSite_Customtimehasbeensetfortheselectedday { get { return Language.Resources.Language.Message_Customtimehasbeensetfortheselectedday; } }
        public static string ConfigureSite_DeleteSiteConfirmMsg { get { return Language.Resources.Language.Message_DeleteSiteConfirmMsg; } }
        public static string ConfigureSite_DeleteSiteMsg { get { return Language.Resources.Language.Message_DeleteSiteMsg; } }
        public static string ConfigureSite_CompanyName { get { return Language.Resources.Language.Others_CompanyName; } }
        public static string ConfigureSite_SiteInfo { get { return Language.Resources.Language.Message_SiteInfo; } }
        public static string ConfigureSite_Usuallyretailerwillusethelocationasthebranchname { get { return Language.Resources.Language.Message_Usuallyretailerwillusethelocationasthebranchname; } }
        public static string ConfigureSite_BranchCode { get { return Language.Resources.Language.Others_BranchCode; } }
        /// <summary>
        /// ConfigureSite_TooltipsSiteCode reads Tooltips_SiteCode: the word Tooltips has moved from
        /// the key prefix into the property name.
        /// </summary>
        public static string ConfigureSite_TooltipsSiteCode { get { return Language.Resources.Language.Tooltips_SiteCode; } }
        /// <summary>
        /// ConfigureSite_SiteCodeCannotBeChanged and
        /// ConfigureSite_SiteCodeCannotBeChangedAfterCounterIsVerified read two distinct Tooltips_
        /// keys, so they are not aliases.
        /// </summary>
        public static string ConfigureSite_SiteCodeCannotBeChanged { get { return Language.Resources.Language.Tooltips_SiteCodeCannotBeChanged; } }
        public static string ConfigureSite_Country { get { return Language.Resources.Language.Others_Country; } }
        /// <summary>
        /// Message_PleaseSelectTheCountrys here and Message_Pleaseselectthecountrymarks, read by
        /// ConfigureSite_Pleaseselectthecountrymarks, differ in casing and ending and are separate
        /// entries. Message_PleaseSelectTheTimeZone and Message_Pleaseselectthetimezonemarks are
        /// split the same way.
        /// </summary>
        public static string ConfigureSite_PleaseSelectTheCountrys { get { return Language.Resources.Language.Message_PleaseSelectTheCountrys; } }
        public static string ConfigureSite_TimeZone { get { return Language.Resources.Language.Others_TimeZone; } }
        public static string ConfigureSite_Countryusedformapdisplay { get { return Language.Resources.Language.Tooltips_Countryusedformapdisplay; } }
        public static string ConfigureSite_PairingCodeMsg { get { return Language.Resources.Language.Message_PairingCodeMsg; } }
        public static string ConfigureSite_MultipleOperatingHourMsg { get { return Language.Resources.Language.Message_MultipleOperatingHourMsg; } }
        public static string ConfigureSite_PleaseSelectTheTimeZone { get { return Language.Resources.Language.Message_PleaseSelectTheTimeZone; } }
        public static string ConfigureSite_ShopFloorSize { get { return Language.Resources.Language.Message_ShopFloorSize; } }
        public static string ConfigureSite_OperatingHours { get { return Language.Resources.Language.Message_OperatingHours; } }
        /// <summary>
        /// This is the first of the properties ending in TT, and each of them reads a Tooltips_
        /// key. Most drop the TT in the key, so ConfigureSite_MapsTT reads Tooltips_Maps and
        /// ConfigureSite_NTPTT reads Tooltips_NTP. This one is the exception: it keeps it, reading
        /// Tooltips_SpecialOptHourTT.
        /// </summary>
        public static string ConfigureSite_SpecialOptHourTT { get { return Language.Resources.Language.Tooltips_SpecialOptHourTT; } }
        /// <summary>
        /// Reads ErrorMessage_NoSpecialHourSetYet, the only ErrorMessage_ key in the class, even
        /// though its neighbours read Message_ and Tooltips_ keys.
        /// </summary>
        public static string ConfigureSite_NoSpecialHourSetYet { get { return Language.Resources.Language.ErrorMessage_NoSpecialHourSetYet; } }
        public static string ConfigureSite_AdvancedSettingsOptional { get { return Language.Resources.Language.Message_AdvancedSettingsOptional; } }
        public static string ConfigureSite_LatLong { get { return Language.Resources.Language.Message_LatLong; } }
        public static string ConfigureSite_StoreType { get { return Language.Resources.Language.Message_StoreType; } }
        public static string ConfigureSite_MapsTT { get { return Language.Resources.Language.Tooltips_Maps; } }
        public static string ConfigureSite_MainStore { get { return Language.Resources.Language.Others_MainStore; } }
        public static string ConfigureSite_Outlet { get { return Language.Resources.Language.Others_Outlet; } }
        public static string ConfigureSite_RegionTag { get { return Language.Resources.Language.Message_RegionTag; } }
        /// <summary>
        /// The lowercase start of the suffix is kept in the key, so
        /// ConfigureSite_mainBranchRegionalReportTT reads Tooltips_mainBranchRegionalReport. The
        /// same holds for ConfigureSite_bandwidthTT, ConfigureSite_moreCounterTT and
        /// ConfigureSite_locationofwebpageTT.
        /// </summary>
        public static string ConfigureSite_mainBranchRegionalReportTT { get { return Language.Resources.Language.Tooltips_mainBranchRegionalReport; } }
        public static string ConfigureSite_TimeServer { get { return Language.Resources.Language.Message_TimeServer; } }
        public static string ConfigureSite_SynchronizewithInternetNTPserver { get { return Language.Resources.Language.Message_SynchronizewithInternetNTPserver; } }
        public static string ConfigureSite_NTPTT { get { return Language.Resources.Language.Tooltips_NTP; } }
        public static string ConfigureSite_SynchronizewithlocalNTPserver { get { return Language.Resources.Language.Message_SynchronizewithlocalNTPserver; } }
        public static string ConfigureSite_BandwidthLimit { get { return Language.Resources.Language.Message_BandwidthLimit; } }
        public static string ConfigureSite_bandwidthTT { get { return Language.Resources.Language.Tooltips_bandwidth; } }
        public static string ConfigureSite_VideoUploadingTime { get { return Language.Resources.Language.Message_VideoUploadingTime; } }
        public static string ConfigureSite_VideoUploadTimeTT { get { return Language.Resources.Language.Tooltips_VideoUploadTime; } }
        public static string ConfigureSite_LowerLimit { get { return Language.Resources.Language.Message_LowerLimit; } }
        public static string ConfigureSite_UpperLimit { get { return Language.Resources.Language.Message_UpperLimit; } }
        /// <summary>
        /// The trailing opt in the property name is carried over unchanged into
        /// Message_CreateITInstructionsWorkSheetopt.
        /// </summary>
        public static string ConfigureSite_CreateITInstructionsWorkSheetopt { get { return Language.Resources.Language.Message_CreateITInstructionsWorkSheetopt; } }
        public static string ConfigureSite_ITSheetTT { get { return Language.Resources.Language.Tooltips_ITSheet; } }
        public static string ConfigureSite_CalculatorTT { get { return Language.Resources.Language.Tooltips_Calculator; } }
        public static string ConfigureSite_Calculate { get { return Language.Resources.Language.Others_Calculate; } }
        public static string ConfigureSite_ServerSettings { get { return Language.Resources.Language.Message_ServerSettings; } }
        public static string ConfigureSite_ServerAddTT { get { return Language.Resources.Language.Tooltips_ServerAdd; } }
        /// <summary>
        /// Casing differs between the two names: the property ends in IPsettings, while the key is
        /// Message_IPSettings. Resource members are matched exactly at compile time, so use the
        /// key's casing when looking the text up.
        /// </summary>
        public static string ConfigureSite_IPsettings { get { return Language.Resources.Language.Message_IPSettings; } }
        public static string ConfigureSite_StaticIP { get { return Language.Resources.Language.Message_StaticIP; } }
        public static string ConfigureSite_ITSettingsTT { get { return Language.Resources.Language.Tooltips_ITSettings; } }
        public static string ConfigureSite_moreCounterTT { get { return Language.Resources.Language.Tooltips_moreCounter; } }
        public static string ConfigureSite_SubnetMaskTT { get { return Language.Resources.Language.Tooltips_SubnetMask; } }
        public static string ConfigureSite_GatewayTT { get { return Language.Resources.Language.Tooltips_Gateway; } }
        public static string ConfigureSite_ProxyTT { get { return Language.Resources.Language.Tooltips_Proxy; } }
        public static string ConfigureSite_locationofwebpageTT { get { return Language.Resources.Language.Tooltips_locationofwebpage; } }
        public static string ConfigureSite_MTUTT { get { return Language.Resources.Language.Tooltips_MTU; } }
        public static string ConfigureSite_OtherSettings { get { return Language.Resources.Language.Message_OtherSettings; } }
        /// <summary>
        /// Properties ending in Tooltip follow their own pattern: ConfigureSite_TimeZoneTooltip
        /// reads Tooltips_TimeZone and ConfigureSite_OperatingHourTooltip reads
        /// Tooltips_OperatingHour, with the marker moved to the front of the key.
        /// </summary>
        public static string ConfigureSite_TimeZoneTooltip { get { return Language.Resources.Language.Tooltips_TimeZone; } }
        public static string ConfigureSite_OperatingHourTooltip { get { return Language.Resources.Language.Tooltips_OperatingHour; } }
        /// <summary>
        /// ConfigureSite_ResetTooltip and ConfigureSite_ResetToDefaultValue further down both read
        /// Tooltips_ResetToDefaultValue. The two names return the same text, and an edit to that
        /// one key shows up under both.
        /// </summary>
        public static string ConfigureSite_ResetTooltip { get { return Language.Resources.Language.Tooltips_ResetToDefaultValue; } }
        public static string ConfigureSite_SelectACompanyFor { get { return Language.Resources.Language.Message_SelectACompanyFor; } }
        public static string ConfigureSite_NoOperatingDay { get { return Language.Resources.Language.Message_NoOperatingDay; } }
        public static string ConfigureSite_PleaseSelectAtLeastOneOperatingDay { get { return Language.Resources.Language.Message_PleaseSelectAtLeastOneOperatingDay; } }
        public static string ConfigureSite_InvalidOperatingHour { get { return Language.Resources.Language.Message_InvalidOperatingHour; } }
        public static string ConfigureSite_IncompleteITSetting { get { return Language.Resources.Language.Message_IncompleteITSetting; } }
        public static string ConfigureSite_PleaseReEnter { get { return Language.Resources.Language.Message_PleaseReEnter; } }
        public static string ConfigureSite_InvalidServerAddress { get { return Language.Resources.Language.Message_InvalidServerAddress; } }
        public static string ConfigureSite_ServerAddressIsEmpty { get { return Language.Resources.Language.Message_ServerAddressIsEmpty; } }
        /// <summary>
        /// The properties from here to
        /// ConfigureSite_DuplicateIPAddressFoundBetweenTwoOrMoreCounters each read a Message_ key
        /// with the same suffix. This class only hands back the text and checks no address, field
        /// or counter itself.
        /// </summary>
        public static string ConfigureSite_OneOrMoreCounterIPFieldsIsEmpty { get { return Language.Resources.Language.Message_OneOrMoreCounterIPFieldsIsEmpty; } }
        public static string ConfigureSite_OneOrMoreFieldInSubnetMaskIPIsEmpty { get { return Language.Resources.Language.Message_OneOrMoreFieldInSubnetMaskIPIsEmpty; } }
        public static string ConfigureSite_OneOrMoreFieldInGatewayIPIsEmpty { get { return Language.Resources.Language.Message_OneOrMoreFieldInGatewayIPIsEmpty; } }
        public static string ConfigureSite_InvalidBranchName { get { return Language.Resources.Language.Message_InvalidBranchName; } }
        public static string ConfigureSite_InvalidSiteCode { get { return Language.Resources.Language.Message_InvalidSiteCode; } }
        public static string ConfigureSite_OneOrMoreProxyIPFieldIsEmpty { get { return Language.Resources.Language.Message_OneOrMoreProxyIPFieldIsEmpty; } }
        public static string ConfigureSite_ProxyUsernameIsEmpty { get { return Language.Resources.Language.Message_ProxyUsernameIsEmpty; } }
        public static string ConfigureSite_OneOrMorePrimaryDNSIPFieldIsEmpty { get { return Language.Resources.Language.Message_OneOrMorePrimaryDNSIPFieldIsEmpty; } }
        public static string ConfigureSite_OneOrMoreSecondaryDNSIPFieldIsEmpty { get { return Language.Resources.Language.Message_OneOrMoreSecondaryDNSIPFieldIsEmpty; } }
        public static string ConfigureSite_InvalidSubnetMaskEntered { get { return Language.Resources.Language.Message_InvalidSubnetMaskEntered; } }
        public static string ConfigureSite_InvalidIPAddressEnteredInCounter { get { return Language.Resources.Language.Message_InvalidIPAddressEnteredInCounter; } }
        public static string ConfigureSite_InvalidGatewayAddressEntered { get { return Language.Resources.Language.Message_InvalidGatewayAddressEntered; } }
        public static string ConfigureSite_IPAddressCannotBeSameAsGatewayAddress { get { return Language.Resources.Language.Message_IPAddressCannotBeSameAsGatewayAddress; } }
        public static string ConfigureSite_InvalidIPAddressEntered { get { return Language.Resources.Language.Message_InvalidIPAddressEntered; } }
        public static string ConfigureSite_DuplicateIPAddressFoundBetweenTwoOrMoreCounters { get { return Language.Resources.Language.Message_DuplicateIPAddressFoundBetweenTwoOrMoreCounters; } }
        public static string ConfigureSite_SiteCodeCannotBeChangedAfterCounterIsVerified { get { return Language.Resources.Language.Tooltips_SiteCodeCannotBeChangedAfterCounterIsVerified; } }
        public static string ConfigureSite_NotCounting { get { return Language.Resources.Language.Message_NotCounting; } }
        public static string ConfigureSite_PairingCode { get { return Language.Resources.Language.Message_PairingCode; } }
        public static string ConfigureSite_IP { get { return Language.Resources.Language.Others_IP; } }
        /// <summary>
        /// This class does no joining or spacing. Any sentence built from ConfigureSite_IP and this
        /// text is assembled wherever the two are read.
        /// </summary>
        public static string ConfigureSite_IsInvalidInTheNetwork { get { return Language.Resources.Language.Message_IsInvalidInTheNetwork; } }
        public static string ConfigureSite_InvalidNetworkSetting { get { return Language.Resources.Language.Message_InvalidNetworkSetting; } }
        public static string ConfigureSite_SendPairingCode { get { return Language.Resources.Language.Message_SendPairingCode; } }
        public static string ConfigureSite_PairingCodeSuccessfullyCreated { get { return Language.Resources.Language.Message_PairingCodeSuccessfullyCreated; } }
        public static string ConfigureSite_PleaseCopyAndSendThisToInstaller { get { return Language.Resources.Language.Message_PleaseCopyAndSendThisToInstaller; } }
        /// <summary>
        /// The getter substitutes nothing into the returned text. Whatever placeholder or wording
        /// the stored entry holds reaches the caller exactly as stored.
        /// </summary>
        public static string ConfigureSite_PairingCodeIsApplicableForCounterFirmwareXOrAboveOnly { get { return Language.Resources.Language.Message_PairingCodeIsApplicableForCounterFirmwareXOrAboveOnly; } }
        public static string ConfigureSite_CompanyCode { get { return Language.Resources.Language.Others_CompanyCode; } }
        public static string ConfigureSite_SiteName { get { return Language.Resources.Language.Message_SiteName; } }
        /// <summary>
        /// ConfigureSite_SiteCode reads Others_BranchCode, the same key as
        /// ConfigureSite_BranchCode. Both properties therefore return the same text, and editing
        /// that key changes both.
        /// </summary>
        public static string ConfigureSite_SiteCode { get { return Language.Resources.Language.Others_BranchCode; } }
        public static string ConfigureSite_Copy { get { return Language.Resources.Language.Others_Copy; } }
        public static string ConfigureSite_Okay { get { return Language.Resources.Language.Others_Okay; } }
        public static string ConfigureSite_AllocateCounter { get { return Language.Resources.Language.Message_AllocateCounter; } }
        public static string ConfigureSite_TextCopiedToClipboard { get { return Language.Resources.Language.Message_TextCopiedToClipboard; } }
        /// <summary>
        /// ConfigureSite_Counter_s reads Others_Counter_s, a separate key from Others_Counter,
        /// which ConfigureSite_Counter reads.
        /// </summary>
        public static string ConfigureSite_Counter_s { get { return Language.Resources.Language.Others_Counter_s; } }
        public static string ConfigureSite_EstimatedNoOfCounter { get { return Language.Resources.Language.Message_EstimatedNoOfCounter; } }
        public static string ConfigureSite_InstallationInstruction { get { return Language.Resources.Language.Message_InstallationInstruction; } }
        public static string ConfigureSite_ITDetails { get { return Language.Resources.Language.Message_ITDetails; } }
        public static string ConfigureSite_InternalServerError { get { return Language.Resources.Language.Message_InternalServerError; } }
        public static string ConfigureSite_HasBeenAssignedForAnotherSite { get { return Language.Resources.Language.Message_HasBeenAssignedForAnotherSite; } }
        public static string ConfigureSite_PleaseUseAnotherSiteCode { get { return Language.Resources.Language.Message_PleaseUseAnotherSiteCode; } }
        public static string ConfigureSite_OnlyAllowAlphanumeric { get { return Language.Resources.Language.Message_OnlyAllowAlphanumeric; } }
        public static string ConfigureSite_BranchCodeValidationError { get { return Language.Resources.Language.Message_BranchCodeValidationError; } }
        public static string ConfigureSite_PleaseRetry { get { return Language.Resources.Language.Message_PleaseRetry; } }
        public static string ConfigureSite_CounterAllocated { get { return Language.Resources.Language.Message_CounterAllocated; } }
        public static string ConfigureSite_CounterAllocationFailed { get { return Language.Resources.Language.Message_CounterAllocationFailed; } }
        public static string ConfigureSite_RemoveSelected { get { return Language.Resources.Language.Others_RemoveSelected; } }
        /// <summary>
        /// The key name, with its spelling, is carried over unchanged into the property name after
        /// the prefix. Both must match the resource member exactly for the getter to compile.
        /// </summary>
        public static string ConfigureSite_OptionalConfigureationToSelectBranchTypeAsMainBranchOutvarForReporting { get { return Language.Resources.Language.Tooltips_OptionalConfigureationToSelectBranchTypeAsMainBranchOutvarForReporting; } }
        /// <summary>
        /// The seven properties from here to ConfigureSite_AfricaNTPServer each read their own
        /// Others_ key. They sit in the Others_ family rather than Tooltips_ or Message_, unlike
        /// the NTP-related properties higher up.
        /// </summary>
        public static string ConfigureSite_InternationalNTPServer { get { return Language.Resources.Language.Others_InternationalNTPServer; } }
        public static string ConfigureSite_EuropeNTPServer { get { return Language.Resources.Language.Others_EuropeNTPServer; } }
        public static string ConfigureSite_AsiaNTPServer { get { return Language.Resources.Language.Others_AsiaNTPServer; } }
        public static string ConfigureSite_OceaniaNTPServer { get { return Language.Resources.Language.Others_OceaniaNTPServer; } }
        public static string ConfigureSite_NorthAmericaNTPServer { get { return Language.Resources.Language.Others_NorthAmericaNTPServer; } }
        public static string ConfigureSite_SouthAmericaNTPServer { get { return Language.Resources.Language.Others_SouthAmericaNTPServer; } }
        public static string ConfigureSite_AfricaNTPServer { get { return Language.Resources.Language.Others_AfricaNTPServer; } }
        /// <summary>
        /// ConfigureSite_DownloadSpeed and ConfigureSite_UploadSpeed read Tooltips_ keys although
        /// their names carry no TT or Tooltip marker.
        /// </summary>
        public static string ConfigureSite_DownloadSpeed { get { return Language.Resources.Language.Tooltips_DownloadSpeed; } }
        public static string ConfigureSite_UploadSpeed { get { return Language.Resources.Language.Tooltips_UploadSpeed; } }
        public static string ConfigureSite_ResetToDefaultValue { get { return Language.Resources.Language.Tooltips_ResetToDefaultValue; } }
        public static string ConfigureSite_Example { get { return Language.Resources.Language.Tooltips_Example; } }
        public static string ConfigureSite_CounterSerial { get { return Language.Resources.Language.Others_CounterSerial; } }
        public static string ConfigureSite_CounterName { get { return Language.Resources.Language.Message_CounterName; } }
        /// <summary>
        /// ConfigureSite_AllocatingCounter reads Message_AllocatingCounter, and
        /// ConfigureSite_AllocateCounter reads Message_AllocateCounter, while
        /// ConfigureSite_Allocate below reads Others_Allocate. These three keys are separate and
        /// can hold different text.
        /// </summary>
        public static string ConfigureSite_AllocatingCounter { get { return Language.Resources.Language.Message_AllocatingCounter; } }
        /// <summary>
        /// To add a string, declare another getter of the same shape pointing at an existing member
        /// of Language.Resources.Language. A reference to a member that does not exist stops the
        /// build instead of failing when the property is read.
        /// </summary>
        public static string ConfigureSite_Allocate { get { return Language.Resources.Language.Others_Allocate; } }
    }
}
