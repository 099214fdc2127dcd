/*
 * Supplies captions, status words, tooltips, confirmation prompts and validation messages for a
 * single counter's details as static read-only properties, each a one-line forward to an entry of
 * Language.Resources.Language. The getters are expression-bodied, so no value is cached and each
 * read returns what the resource property yields at that moment. Entries cover status and actions,
 * device identity, network and IT settings, remote access, counter replacement, and error and
 * confirmation messages. The class keeps no state and imposes no call order.
 */
using TormeTo.Helper;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so callers read labels as CounterDetail.CounterDetail_X without creating an
    /// instance. Every property repeats the class name as its prefix, while the source key keeps
    /// its own Message_, Others_, Metrics_, ReportName_, Title_ or Tooltips_ prefix.
    /// </summary>
    public static class CounterDetail
    {
        /// <summary>
        /// Because each getter is evaluated on access, two reads of the same property can return
        /// different text if the resource property's result changes between them.
        /// </summary>
        public static string CounterDetail_PleaseWait => Language.Resources.Language.Message_PleaseWait;
        public static string CounterDetail_Processing => Language.Resources.Language.Message_Processing;
        public static string CounterDetail_DemoAccount => Language.Resources.Language.Message_DemoAccount;
        public static string CounterDetail_Cancel => Language.Resources.Language.Others_Cancel;
        public static string CounterDetail_Confirm => Language.Resources.Language.Others_Confirm;
        /// <summary>
        /// ConfirmResetSSID reads an Others_ key, unlike the other confirmation texts further down,
        /// which read Message_ keys.
        /// </summary>
        public static string CounterDetail_ConfirmResetSSID => Language.Resources.Language.Others_ConfirmResetSSID;
        public static string CounterDetail_Note => Language.Resources.Language.Others_Note;

        /// <summary>
        /// Online/Offline and Disable/Enable come in pairs. Which word of a pair is shown is
        /// decided by the caller, since these getters only return text.
        /// </summary>
        public static string CounterDetail_Online => Language.Resources.Language.Others_Online;
        public static string CounterDetail_Offline => Language.Resources.Language.Others_Offline;
        public static string CounterDetail_Disable => Language.Resources.Language.Others_Disable;
        public static string CounterDetail_Enable => Language.Resources.Language.Others_Enable;
        public static string CounterDetail_Status => Language.Resources.Language.Others_Status;
        public static string CounterDetail_on => Language.Resources.Language.Others_on;

        public static string CounterDetail_Report => Language.Resources.Language.Others_Report;
        /// <summary>
        /// AccuracyAudit reads a ReportName_ key, the same prefix used for the CounterDetails title
        /// further down.
        /// </summary>
        public static string CounterDetail_AccuracyAudit => Language.Resources.Language.ReportName_AccuracyAudit;

        public static string CounterDetail_DeleteCounter => Language.Resources.Language.Message_DeleteCounter;
        public static string CounterDetail_ResetData => Language.Resources.Language.Message_ResetData;

        public static string CounterDetail_CameraName => Language.Resources.Language.Others_CameraName;
        public static string CounterDetail_Site => Language.Resources.Language.Others_Site;
        public static string CounterDetail_Serial => Language.Resources.Language.Others_Serial;
        public static string CounterDetail_ChipsetCode => Language.Resources.Language.Others_ChipsetCode;
        public static string CounterDetail_MacAddress => Language.Resources.Language.Others_MacAddress;
        public static string CounterDetail_Firmware => Language.Resources.Language.Others_Firmware;
        public static string CounterDetail_Update => Language.Resources.Language.Others_Update;


        /// <summary>
        /// Captions for the network and device-info fields start here and read Message_ keys. The
        /// empty-field and invalid-value messages for the same fields sit near the end of the
        /// class.
        /// </summary>
        public static string CounterDetail_ServerAddress => Language.Resources.Language.Message_ServerAddress;
        public static string CounterDetail_IPType => Language.Resources.Language.Message_IPType;
        public static string CounterDetail_InternalIP => Language.Resources.Language.Message_InternalIP;
        public static string CounterDetail_ExternalIP => Language.Resources.Language.Message_ExternalIP;
        public static string CounterDetail_SubnetMask => Language.Resources.Language.Message_SubnetMask;
        public static string CounterDetail_WarrantyExpiryDate => Language.Resources.Language.Message_WarrantyExpiryDate;
        public static string CounterDetail_AllocationDateTime => Language.Resources.Language.Message_AllocationDateTime;
        public static string CounterDetail_Gateway => Language.Resources.Language.Message_Gateway;
        public static string CounterDetail_ProxyAddress => Language.Resources.Language.Message_ProxyAddress;
        public static string CounterDetail_ProxyUsername => Language.Resources.Language.Message_ProxyUsername;
        public static string CounterDetail_ProxyPassword => Language.Resources.Language.Message_ProxyPassword;
        public static string CounterDetail_PrimaryDNS => Language.Resources.Language.Message_PrimaryDNS;
        public static string CounterDetail_SecondaryDNS => Language.Resources.Language.Message_SecondaryDNS;
        public static string CounterDetail_HealthCheckStatus => Language.Resources.Language.Message_HealthCheckStatus;
        public static string CounterDetail_LastRestartTime => Language.Resources.Language.Message_LastRestartTime;
        public static string CounterDetail_VerifiedDate => Language.Resources.Language.Message_VerifiedDate;
        public static string CounterDetail_RemoteAccess => Language.Resources.Language.Message_RemoteAccess;
        /// <summary>
        /// Off reads Others_Off, a separate entry from Disable and Offline, so each of the three
        /// can be translated independently.
        /// </summary>
        public static string CounterDetail_Off => Language.Resources.Language.Others_Off;
        /// <summary>
        /// The fifteen minutes appears only in the resource key name. Nothing here enforces any
        /// timing, and the user sees whatever Message_PendingPleaseCheckAfter15Minutes holds.
        /// </summary>
        public static string CounterDetail_PendingPleaseCheckAfter15Minutes => Language.Resources.Language.Message_PendingPleaseCheckAfter15Minutes;
        public static string CounterDetail_ConnectionStatus => Language.Resources.Language.Message_ConnectionStatus;
        public static string CounterDetail_NotConnected => Language.Resources.Language.Message_NotConnected;
        public static string CounterDetail_RemoteAccessIP => Language.Resources.Language.Message_RemoteAccessIP;
        public static string CounterDetail_Expired => Language.Resources.Language.Others_Expired;
         
        /// <summary>
        /// Corridor reads Metrics_AreaTag, so this label's text comes from the area-tag entry.
        /// Changing that entry changes this label too.
        /// </summary>
        public static string CounterDetail_Corridor => Language.Resources.Language.Metrics_AreaTag;
         
        public static string CounterDetail_ScalingFactor => Language.Resources.Language.Message_ScalingFactor;

        public static string CounterDetail_WifiThreshold => Language.Resources.Language.Message_WifiThreshold;
         
        public static string CounterDetail_HealthCheckLogs => Language.Resources.Language.Message_HealthCheckLogs;
       
        /// <summary>
        /// RemoteAccountStatus reads Message_RemoteAccessStatus. The property and key names differ
        /// in one word, so searching by either name alone misses the other.
        /// </summary>
        public static string CounterDetail_RemoteAccountStatus => Language.Resources.Language.Message_RemoteAccessStatus;
       
        public static string CounterDetail_Latest => Language.Resources.Language.Others_Latest;
       
        public static string CounterDetail_UpgradeAvailable => Language.Resources.Language.Message_UpgradeAvailable;
        
        public static string CounterDetail_Since => Language.Resources.Language.Others_Since;
        
        /// <summary>
        /// NotVerified, Verified and TunedButNotVerified are three separate verification-state
        /// texts. The caller picks one of them.
        /// </summary>
        public static string CounterDetail_NotVerified => Language.Resources.Language.Message_NotVerified;
        
        public static string CounterDetail_Verified => Language.Resources.Language.Message_Verified;

        public static string CounterDetail_TunedButNotVerified => Language.Resources.Language.Message_TunedButNotVerified;

        public static string CounterDetail_CounterUpgradeDescription => Language.Resources.Language.Message_CounterUpgradeDescription;
       
        public static string CounterDetail_UpgradeDescription => Language.Resources.Language.Message_UpgradeDescription;
       
        public static string CounterDetail_ConfirmResetMsg => Language.Resources.Language.Message_ConfirmResetMsg;
       
        public static string CounterDetail_ConfirmReset => Language.Resources.Language.Message_ConfirmReset;
        
        public static string CounterDetail_ConfirmDelete => Language.Resources.Language.Message_ConfirmDelete;
        
        public static string CounterDetail_ConfirmDeleteMsg => Language.Resources.Language.Message_ConfirmDeleteMsg;

        /// <summary>
        /// CounterDetails reads ReportName_CounterDetails, the entry also read by
        /// AllocateCounter.AllocateCounter_CounterDetails.
        /// </summary>
        public static string CounterDetail_CounterDetails => Language.Resources.Language.ReportName_CounterDetails;

        public static string CounterDetail_WifiMinValue => Language.Resources.Language.Message_WifiMinValue;

        /// <summary>
        /// ServerDateTime and CounterDateTime are separate captions, so a server-side and a
        /// device-side time can be labelled side by side.
        /// </summary>
        public static string CounterDetail_ServerDateTime => Language.Resources.Language.Message_ServerDateTime;
        public static string CounterDetail_CounterDateTime => Language.Resources.Language.Message_CounterDateTime;
        /// <summary>
        /// Out and In read Others_ keys and are short single-word labels.
        /// </summary>
        public static string CounterDetail_Out => Language.Resources.Language.Others_Out;
        public static string CounterDetail_In => Language.Resources.Language.Others_In;

        public static string CounterDetail_NoHealthCheckLogInformationAvailable => Language.Resources.Language.Message_NoHealthCheckLogInformationAvailable;

        /// <summary>
        /// ConnectionRequired reads Message_CounterConnectionRequired, ReplaceCounter reads a
        /// Title_ key, and PendingUpdate reads Message_CounterPendingUpdate. The property names
        /// drop the word Counter or the Title prefix.
        /// </summary>
        public static string CounterDetail_ConnectionRequired => Language.Resources.Language.Message_CounterConnectionRequired;
        public static string CounterDetail_ReplaceCounter => Language.Resources.Language.Title_ReplaceCounter;
        public static string CounterDetail_PendingUpdate => Language.Resources.Language.Message_CounterPendingUpdate;

        /// <summary>
        /// Door reads Others_Entrance, so the text shown for this label comes from the entrance
        /// entry.
        /// </summary>
        public static string CounterDetail_Door => Language.Resources.Language.Others_Entrance;
        public static string CounterDetail_Heatmap => Language.Resources.Language.Others_Heatmap;
        public static string CounterDetail_Zone => Language.Resources.Language.Others_Zone;
        public static string CounterDetail_Queue => Language.Resources.Language.Others_Queue;
        public static string CounterDetail_Username => Language.Resources.Language.Others_Username;
        public static string CounterDetail_Password => Language.Resources.Language.Others_Password;

        public static string CounterDetail_ValidUntil => Language.Resources.Language.Others_ValidUntil;

        public static string CounterDetail_HowToRemoteAccess => Language.Resources.Language.Others_HowToRemoteAccess;

        public static string CounterDetail_DownloadGuide => Language.Resources.Language.Others_DownloadGuide;

        public static string CounterDetail_RemoteAccessWidget => Language.Resources.Language.Others_RemoteAccessWidget;

        public static string CounterDetail_DownloadInstaller => Language.Resources.Language.Others_DownloadInstaller;

        public static string CounterDetail_CounterSerial => Language.Resources.Language.Others_CounterSerial;
         
        public static string CounterDetail_SerialNumber => Language.Resources.Language.Message_SerialNumber;
         
        public static string CounterDetail_Replace => Language.Resources.Language.Others_Replace;
         
        public static string CounterDetail_Close => Language.Resources.Language.Others_Close;
         
        public static string CounterDetail_ServerSettings => Language.Resources.Language.Message_ServerSettings;

        /// <summary>
        /// ServerAdd and Example read Tooltips_ keys rather than caption keys, as do several
        /// IT-settings entries below.
        /// </summary>
        public static string CounterDetail_ServerAdd => Language.Resources.Language.Tooltips_ServerAdd;
         
        public static string CounterDetail_Example => Language.Resources.Language.Tooltips_Example;
         
        public static string CounterDetail_IPSettings => Language.Resources.Language.Message_IPSettings;
         
        /// <summary>
        /// This long property name mirrors its Tooltips_ key exactly, including the capitalisation,
        /// so the two can be matched by name.
        /// </summary>
        public static string CounterDetail_ITSettingsImportantToPRovideBeforeArrangementInstallationWorkByHQ => Language.Resources.Language.Tooltips_ITSettingsImportantToPRovideBeforeArrangementInstallationWorkByHQ;
         
        public static string CounterDetail_StaticIP => Language.Resources.Language.Message_StaticIP;
         
        public static string CounterDetail_IPv4Address => Language.Resources.Language.Others_IPv4Address;
         
        public static string CounterDetail_Port => Language.Resources.Language.Others_Port;
         
        /// <summary>
        /// Another Tooltips_ entry whose property name repeats the key. The text itself lives only
        /// in the resource class.
        /// </summary>
        public static string CounterDetail_UsedToIDentifyNetworkAddressOfIPByPerformingBitwiseANDOperation => Language.Resources.Language.Tooltips_UsedToIDentifyNetworkAddressOfIPByPerformingBitwiseANDOperation;
         
        public static string CounterDetail_IPOfYourStoreRouter => Language.Resources.Language.Tooltips_IPOfYourStoreRouter;
         
        public static string CounterDetail_ProxySettings => Language.Resources.Language.Message_ProxySettings;
         
        public static string CounterDetail_OptionalTooltipsIfUsingProxyServerConnectToInternet => Language.Resources.Language.Tooltips_OptionalTooltipsIfUsingProxyServerConnectToInternet;
         
        public static string CounterDetail_EnableProxy => Language.Resources.Language.Message_EnableProxy;
         
        public static string CounterDetail_DisableProxy => Language.Resources.Language.Message_DisableProxy;
         
        /// <summary>
        /// DNSSettings reads Title_DNSSettings, while the neighbouring ProxySettings and
        /// OtherSettings read Message_ keys.
        /// </summary>
        public static string CounterDetail_DNSSettings => Language.Resources.Language.Title_DNSSettings;
         
        public static string CounterDetail_locationofwebpage => Language.Resources.Language.Tooltips_locationofwebpage;
         
        public static string CounterDetail_OtherSettings => Language.Resources.Language.Message_OtherSettings;
         
        /// <summary>
        /// MTU reads Tooltips_MTU, so despite its short name this property returns tooltip text
        /// from the tooltip group.
        /// </summary>
        public static string CounterDetail_MTU => Language.Resources.Language.Tooltips_MTU;
         
        /// <summary>
        /// The replacement flow's strings follow: the progress message, the instruction to copy,
        /// and the captions for the counter being swapped and the code and link fields.
        /// </summary>
        public static string CounterDetail_GeneratingCounterReplacementCode => Language.Resources.Language.Message_GeneratingCounterReplacementCode;
         
        public static string CounterDetail_CopyAndSendThisInstructionToInstaller => Language.Resources.Language.Message_CopyAndSendThisInstructionToInstaller;
         
        public static string CounterDetail_CounterToBeSwapped => Language.Resources.Language.Others_CounterToBeSwapped;
         
        public static string CounterDetail_CounterReplacementCode => Language.Resources.Language.Others_CounterReplacementCode;
         
        public static string CounterDetail_CounterReplacementLink => Language.Resources.Language.Others_CounterReplacementLink;
         
        public static string CounterDetail_Copy => Language.Resources.Language.Others_Copy;
         
        public static string CounterDetail_SetITSettings => Language.Resources.Language.Others_SetITSettings;

        /// <summary>
        /// ViewAccuracyReport reads a Message_ key, unlike the ReportName_AccuracyAudit entry used
        /// for the report name above.
        /// </summary>
        public static string CounterDetail_ViewAccuracyReport => Language.Resources.Language.Message_ViewAccuracyReport;

        /// <summary>
        /// Memory reads Metrics_Memory, one of only two Metrics_ keys in this class; the other is
        /// Metrics_AreaTag behind Corridor.
        /// </summary>
        public static string CounterDetail_Memory => Language.Resources.Language.Metrics_Memory;

        public static string CounterDetail_Deactivated => Language.Resources.Language.Others_Deactivated;

        public static string CounterDetail_PleaseFillUpITInstructionsWorkSheetIn => Language.Resources.Language.Message_PleaseFillUpITInstructionsWorkSheetIn;

        public static string CounterDetail_SiteSettingsPage => Language.Resources.Language.Others_SiteSettingsPage;

        /// <summary>
        /// This warranty-expiry explanation is a single Message_ entry. Any date arithmetic it
        /// describes is not performed here.
        /// </summary>
        public static string CounterDetail_CounterWarrantyExpiryDateWillBeOneExpiredSinceFirstAllocationDate => Language.Resources.Language.Message_CounterWarrantyExpiryDateWillBeOneExpiredSinceFirstAllocationDate;

        public static string CounterDetail_AndroidAppITSettings => Language.Resources.Language.Others_AndroidAppITSettings;
        public static string CounterDetail_View => Language.Resources.Language.Others_View;
        public static string CounterDetail_Set => Language.Resources.Language.Others_Set;
        public static string CounterDetail_Information => Language.Resources.Language.Others_Information;
        /// <summary>
        /// From here the entries are mostly outcome, progress and error messages rather than field
        /// captions, still each a plain forward to one resource property.
        /// </summary>
        public static string CounterDetail_ErrorUpdatingActionPleaseRetry => Language.Resources.Language.Message_ErrorUpdatingActionPleaseRetry;
        public static string CounterDetail_Activated => Language.Resources.Language.Others_Activated;
        public static string CounterDetail_Okay => Language.Resources.Language.Others_Okay;
        /// <summary>
        /// The firmware-version question is paired with Below and AndAbove, two Others_ entries
        /// read as separate properties.
        /// </summary>
        public static string CounterDetail_WhatFirmwareVersionOfNewCounterIsBeingReplaced => Language.Resources.Language.Message_WhatFirmwareVersionOfNewCounterIsBeingReplaced;
        public static string CounterDetail_Below => Language.Resources.Language.Others_Below;
        public static string CounterDetail_AndAbove => Language.Resources.Language.Others_AndAbove;
        public static string CounterDetail_ServerErrorPleaseTryAgain => Language.Resources.Language.Message_ServerErrorPleaseTryAgain;
        public static string CounterDetail_CheckingCounterITSetting => Language.Resources.Language.Message_CheckingCounterITSetting;
        public static string CounterDetail_NoITSettingFoundForThisCounterGenerateITSettingForm => Language.Resources.Language.Message_NoITSettingFoundForThisCounterGenerateITSettingForm;
        /// <summary>
        /// InternalServerError and ServerErrorPleaseTryAgain read two different Message_ entries,
        /// so the two error texts can be worded differently.
        /// </summary>
        public static string CounterDetail_InternalServerError => Language.Resources.Language.Message_InternalServerError;
        /// <summary>
        /// CounterSwapped and CounterSwappingFailed are the success and failure texts for the
        /// replacement step. The retry instruction and the code-generation failure text follow.
        /// </summary>
        public static string CounterDetail_CounterSwapped => Language.Resources.Language.Others_CounterSwapped;
        public static string CounterDetail_CounterSwappingFailed => Language.Resources.Language.Others_CounterSwappingFailed;
        public static string CounterDetail_PleaseCloseThisWindowAndClickOnReplaceToTryAgain => Language.Resources.Language.Message_PleaseCloseThisWindowAndClickOnReplaceToTryAgain;
        public static string CounterDetail_CounterReplacementCodeFailToGenerate => Language.Resources.Language.Message_CounterReplacementCodeFailToGenerate;
        public static string CounterDetail_TextCopiedToClipboard => Language.Resources.Language.Message_TextCopiedToClipboard;
        /// <summary>
        /// IncompleteITSetting, InvalidServerAddress and PleaseReEnter begin the validation
        /// messages for the IT-settings fields.
        /// </summary>
        public static string CounterDetail_IncompleteITSetting => Language.Resources.Language.Message_IncompleteITSetting;
        public static string CounterDetail_InvalidServerAddress => Language.Resources.Language.Message_InvalidServerAddress;
        public static string CounterDetail_PleaseReEnter => Language.Resources.Language.Message_PleaseReEnter;
        /// <summary>
        /// The empty-field messages follow the same order as the network sections above: counter
        /// IP, subnet mask, gateway, proxy IP, proxy username, primary DNS, then secondary DNS.
        /// </summary>
        public static string CounterDetail_OneOrMoreCounterIPFieldsIsEmpty => Language.Resources.Language.Message_OneOrMoreCounterIPFieldsIsEmpty;
        public static string CounterDetail_OneOrMoreFieldInSubnetMaskIPIsEmpty => Language.Resources.Language.Message_OneOrMoreFieldInSubnetMaskIPIsEmpty;
        public static string CounterDetail_OneOrMoreFieldInGatewayIPIsEmpty => Language.Resources.Language.Message_OneOrMoreFieldInGatewayIPIsEmpty;
        public static string CounterDetail_OneOrMoreProxyIPFieldIsEmpty => Language.Resources.Language.Message_OneOrMoreProxyIPFieldIsEmpty;
        public static string CounterDetail_ProxyUsernameIsEmpty => Language.Resources.Language.Message_ProxyUsernameIsEmpty;
        public static string CounterDetail_OneOrMorePrimaryDNSIPFieldIsEmpty => Language.Resources.Language.Message_OneOrMorePrimaryDNSIPFieldIsEmpty;
        public static string CounterDetail_OneOrMoreSecondaryDNSIPFieldIsEmpty => Language.Resources.Language.Message_OneOrMoreSecondaryDNSIPFieldIsEmpty;
        /// <summary>
        /// The invalid-value messages cover the subnet mask, gateway, counter IP, an IP equal to
        /// the gateway, a general invalid IP, and the same IP used on two or more counters.
        /// </summary>
        public static string CounterDetail_InvalidSubnetMaskEntered => Language.Resources.Language.Message_InvalidSubnetMaskEntered;
        public static string CounterDetail_InvalidGatewayAddressEntered => Language.Resources.Language.Message_InvalidGatewayAddressEntered;
        public static string CounterDetail_InvalidIPAddressEnteredInCounter => Language.Resources.Language.Message_InvalidIPAddressEnteredInCounter;
        public static string CounterDetail_IPAddressCannotBeSameAsGatewayAddress => Language.Resources.Language.Message_IPAddressCannotBeSameAsGatewayAddress;
        public static string CounterDetail_InvalidIPAddressEntered => Language.Resources.Language.Message_InvalidIPAddressEntered;
        public static string CounterDetail_DuplicateIPAddressFoundBetweenTwoOrMoreCounters => Language.Resources.Language.Message_DuplicateIPAddressFoundBetweenTwoOrMoreCounters;
        /// <summary>
        /// The disable flow's texts follow: the progress message, the confirmation question, the
        /// explanation of what disabling means, then the success and failure results.
        /// </summary>
        public static string CounterDetail_DisablingCounter => Language.Resources.Language.Message_DisablingCounter;
        public static string CounterDetail_AreYouSureToDisableTheCounter => Language.Resources.Language.Message_AreYouSureToDisableTheCounter;
        public static string CounterDetail_OnceTheCountersDisabledWillNotBeCountingFromNowOnAndWillNotContainAnyDatDuringPeriodWhenItsDisabled => Language.Resources.Language.Message_OnceTheCountersDisabledWillNotBeCountingFromNowOnAndWillNotContainAnyDatDuringPeriodWhenItsDisabled;
        public static string CounterDetail_SuccessfullyUpdateCounterStatus => Language.Resources.Language.Message_SuccessfullyUpdateCounterStatus;
        public static string CounterDetail_UnableToDisableCounter => Language.Resources.Language.Message_UnableToDisableCounter;
        /// <summary>
        /// The final support-contact message reads a Message_ key whose name matches the property
        /// name after the prefix.
        /// </summary>
        public static string CounterDetail_PleaseContactFensatixSupportTeam => Language.Resources.Language.Message_PleaseContactFensatixSupportTeam;
    }
}
