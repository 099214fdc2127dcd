/*
 * Exposes the labels, headings and messages of the Wi-Fi interface and hotspot configuration
 * screen as static read-only properties, each forwarding to one member of
 * Language.Resources.Language. Every get re-reads its member, so nothing here holds state or needs
 * initializing. The properties only supply text: none of them validates passwords, addresses,
 * ports or uploaded images, so any such checks have to be done by the code that shows these
 * messages.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static with no fields, so labels are read straight from the class. The resource members are
    /// grouped by prefix (Others_, Message_, Title_, Tooltips_), independently of the property
    /// names.
    /// </summary>
    public static class WiFiInterfaceConfiguration
    {
        /// <summary>
        /// Reads Title_WiFiInterfaceConfiguration. The related tooltip text comes from a separate
        /// Tooltips_ entry exposed as MainTooltips below.
        /// </summary>
        public static string WiFiInterfaceConfiguration_MainTitle
        {
            get
            {
                return Language.Resources.Language.Title_WiFiInterfaceConfiguration;
            }
        }

        public static string WiFiInterfaceConfiguration_Name
        {
            get
            {
                return Language.Resources.Language.Others_Name;
            }
        }

        public static string WiFiInterfaceConfiguration_Logo
        {
            get
            {
                return Language.Resources.Language.Others_Logo;
            }
        }

        public static string WiFiInterfaceConfiguration_Background
        {
            get
            {
                return Language.Resources.Language.Others_Background;
            }
        }
        
        /// <summary>
        /// Others_SSID and the Others_WifiSSID entry read by WifiSSID further down are distinct, so
        /// the two SSID labels can differ.
        /// </summary>
        public static string WiFiInterfaceConfiguration_SSID
        {
            get
            {
                return Language.Resources.Language.Others_SSID;
            }
        }

        public static string WiFiInterfaceConfiguration_DisclaimerText
        {
            get
            {
                return Language.Resources.Language.Others_DisclaimerText;
            }
        }

        public static string WiFiInterfaceConfiguration_LoginOptions
        {
            get
            {
                return Language.Resources.Language.Others_LoginOptions;
            }
        }

        /// <summary>
        /// Username, Password and UsernameAndPassword are three separate entries, so the combined
        /// login option is not built by joining the first two.
        /// </summary>
        public static string WiFiInterfaceConfiguration_Username
        {
            get
            {
                return Language.Resources.Language.Others_Username;
            }
        }

        public static string WiFiInterfaceConfiguration_Password
        {
            get
            {
                return Language.Resources.Language.Others_Password;
            }
        }

        public static string WiFiInterfaceConfiguration_UsernameAndPassword
        {
            get
            {
                return Language.Resources.Language.Others_UsernameAndPassword;
            }
        }

        /// <summary>
        /// This is one of the login-option labels alongside UsernameAndPassword. Like the others,
        /// it is plain text with no behaviour attached.
        /// </summary>
        public static string WiFiInterfaceConfiguration_FacebookAndGoogle
        {
            get
            {
                return Language.Resources.Language.Others_FacebookAndGoogle;
            }
        }

        public static string WiFiInterfaceConfiguration_Upload
        {
            get
            {
                return Language.Resources.Language.Others_Upload;
            }
        }

        /// <summary>
        /// Reads Tooltips_WiFiInterfaceConfiguration, the tooltip paired with the main title.
        /// </summary>
        public static string WiFiInterfaceConfiguration_MainTooltips
        {
            get
            {
                return Language.Resources.Language.Tooltips_WiFiInterfaceConfiguration;
            }
        }

        /// <summary>
        /// Image-format texts come from mixed groups: JPEGPNG uses Message_JPEGPNGFormat, JPGFormat
        /// uses Others_JPGFormat and PNGFormat uses Message_PNGFormat. Searching only one prefix
        /// will miss some of them.
        /// </summary>
        public static string WiFiInterfaceConfiguration_JPEGPNG
        {
            get
            {
                return Language.Resources.Language.Message_JPEGPNGFormat;
            }
        }

        /// <summary>
        /// Section headings here come from Title_ entries: HotspotSettings, AdvanceSettings and
        /// WalledGardenWifi.
        /// </summary>
        public static string WiFiInterfaceConfiguration_HotspotSettings
        {
            get
            {
                return Language.Resources.Language.Title_HotspotSettings;
            }
        }

        public static string WiFiInterfaceConfiguration_WifiSSID
        {
            get
            {
                return Language.Resources.Language.Others_WifiSSID;
            }
        }

        public static string WiFiInterfaceConfiguration_Channel
        {
            get
            {
                return Language.Resources.Language.Others_Channel;
            }
        }

        /// <summary>
        /// ServerPassword is a label, while ChangePassword and ConfirmPassword below read Message_
        /// entries rather than Others_ ones.
        /// </summary>
        public static string WiFiInterfaceConfiguration_ServerPassword
        {
            get
            {
                return Language.Resources.Language.Others_ServerPassword;
            }
        }

        public static string WiFiInterfaceConfiguration_ChangePassword
        {
            get
            {
                return Language.Resources.Language.Message_ChangePassword;
            }
        }

        public static string WiFiInterfaceConfiguration_Cancel
        {
            get
            {
                return Language.Resources.Language.Others_Cancel;
            }
        }

        public static string WiFiInterfaceConfiguration_ConfirmPassword
        {
            get
            {
                return Language.Resources.Language.Message_ConfirmPassword;
            }
        }

        public static string WiFiInterfaceConfiguration_JPGFormat
        {
            get
            {
                return Language.Resources.Language.Others_JPGFormat;
            }
        }

        public static string WiFiInterfaceConfiguration_PNGFormat
        {
            get
            {
                return Language.Resources.Language.Message_PNGFormat;
            }
        }

        /// <summary>
        /// TermsNCondition and Terms read two distinct Others_ entries.
        /// </summary>
        public static string WiFiInterfaceConfiguration_TermsNCondition
        {
            get
            {
                return Language.Resources.Language.Others_TermsNCondition;
            }
        }

        public static string WiFiInterfaceConfiguration_Message
        {
            get
            {
                return Language.Resources.Language.Others_Message;
            }
        }

        public static string WiFiInterfaceConfiguration_LinkMessage
        {
            get
            {
                return Language.Resources.Language.Others_LinkMessage;
            }
        }

        /// <summary>
        /// Reads Others_ErrorMessage, which is not in the Message_ group used by the other error
        /// texts in this class.
        /// </summary>
        public static string WiFiInterfaceConfiguration_ErrorMessage
        {
            get
            {
                return Language.Resources.Language.Others_ErrorMessage;
            }
        }

        public static string WiFiInterfaceConfiguration_Terms
        {
            get
            {
                return Language.Resources.Language.Others_Terms;
            }
        }

        public static string WiFiInterfaceConfiguration_AdvanceSettings
        {
            get
            {
                return Language.Resources.Language.Title_AdvanceSettings;
            }
        }

        /// <summary>
        /// WifiNetwork, WifiSubnet, WifiIP, WifiPort, UIPort, CCOAPort, ServerIP1, ServerIP2 and
        /// IPRange are field labels only. Address and port formats are not enforced here.
        /// </summary>
        public static string WiFiInterfaceConfiguration_WifiNetwork
        {
            get
            {
                return Language.Resources.Language.Others_WifiNetwork;
            }
        }

        public static string WiFiInterfaceConfiguration_WifiSubnet
        {
            get
            {
                return Language.Resources.Language.Others_WifiSubnet;
            }
        }

        public static string WiFiInterfaceConfiguration_WifiIP
        {
            get
            {
                return Language.Resources.Language.Others_WifiIP;
            }
        }

        public static string WiFiInterfaceConfiguration_WifiPort
        {
            get
            {
                return Language.Resources.Language.Others_WifiPort;
            }
        }

        public static string WiFiInterfaceConfiguration_UIPort
        {
            get
            {
                return Language.Resources.Language.Others_UIPort;
            }
        }

        public static string WiFiInterfaceConfiguration_CCOAPort
        {
            get
            {
                return Language.Resources.Language.Others_CCOAPort;
            }
        }

        public static string WiFiInterfaceConfiguration_ServerIP1
        {
            get
            {
                return Language.Resources.Language.Others_ServerIP1;
            }
        }

        public static string WiFiInterfaceConfiguration_ServerIP2
        {
            get
            {
                return Language.Resources.Language.Others_ServerIP2;
            }
        }

        public static string WiFiInterfaceConfiguration_IPRange
        {
            get
            {
                return Language.Resources.Language.Others_IPRange;
            }
        }

        /// <summary>
        /// MACAuthentication and MACPassword label the MAC settings. Their mismatch message is a
        /// separate entry further down.
        /// </summary>
        public static string WiFiInterfaceConfiguration_MACAuthentication
        {
            get
            {
                return Language.Resources.Language.Others_MACAuthentication;
            }
        }

        public static string WiFiInterfaceConfiguration_MACPassword
        {
            get
            {
                return Language.Resources.Language.Others_MACPassword;
            }
        }

        public static string WiFiInterfaceConfiguration_SaveChanges
        {
            get
            {
                return Language.Resources.Language.Others_SaveChanges;
            }
        }

        /// <summary>
        /// A confirmation prompt. The Confirmation and Confirm properties below supply the dialog
        /// title and button text from separate entries.
        /// </summary>
        public static string WiFiInterfaceConfiguration_AreYouSureToUpdateHotspotSettings
        {
            get
            {
                return Language.Resources.Language.Message_AreYouSureToUpdateHotspotSettings;
            }
        }

        /// <summary>
        /// InvalidInput and MakeSureAllInputAreEnteredCorrectly are two different Message_ entries,
        /// so a short and a long validation text can be shown independently.
        /// </summary>
        public static string WiFiInterfaceConfiguration_InvalidInput
        {
            get
            {
                return Language.Resources.Language.Message_InvalidInput;
            }
        }

        public static string WiFiInterfaceConfiguration_Confirmation
        {
            get
            {
                return Language.Resources.Language.Others_Confirmation;
            }
        }

        public static string WiFiInterfaceConfiguration_Confirm
        {
            get
            {
                return Language.Resources.Language.Others_Confirm;
            }
        }

        public static string WiFiInterfaceConfiguration_MakeSureAllInputAreEnteredCorrectly
        {
            get
            {
                return Language.Resources.Language.Message_MakeSureAllInputAreEnteredCorrectly;
            }
        }

        /// <summary>
        /// This generic mismatch text sits beside two specific ones, for MAC and server passwords,
        /// each reading its own Message_ entry.
        /// </summary>
        public static string WiFiInterfaceConfiguration_PasswordDoesNotMatch
        {
            get
            {
                return Language.Resources.Language.Message_PasswordDoesNotMatch;
            }
        }

        public static string WiFiInterfaceConfiguration_MACPasswordDoesNotMatchTheConfirmPassword
        {
            get
            {
                return Language.Resources.Language.Message_MACPasswordDoesNotMatchTheConfirmPassword;
            }
        }

        public static string WiFiInterfaceConfiguration_ServerPasswordDoesNotMatchTheConfirmPassword
        {
            get
            {
                return Language.Resources.Language.Message_ServerPasswordDoesNotMatchTheConfirmPassword;
            }
        }

        public static string WiFiInterfaceConfiguration_Remind
        {
            get
            {
                return Language.Resources.Language.Others_Remind;
            }
        }

        public static string WiFiInterfaceConfiguration_Success
        {
            get
            {
                return Language.Resources.Language.Others_Success;
            }
        }

        /// <summary>
        /// The property supplies only the message. Any width and height the text mentions live in
        /// the resource entry, not in code here.
        /// </summary>
        public static string WiFiInterfaceConfiguration_PleaseUploadAJPGFileWithWidthAndHeight
        {
            get
            {
                return Language.Resources.Language.Message_PleaseUploadAJPGFileWithWidthAndHeight;
            }
        }

        public static string WiFiInterfaceConfiguration_PleaseSelectOnlyJPGImage
        {
            get
            {
                return Language.Resources.Language.Message_PleaseSelectOnlyJPGImage;
            }
        }

        /// <summary>
        /// The name keeps the "Uplaoded" spelling of the resource member, and the two must stay
        /// identical for the reference to resolve.
        /// </summary>
        public static string WiFiInterfaceConfiguration_BackgroundImageUplaoded
        {
            get
            {
                return Language.Resources.Language.Message_BackgroundImageUplaoded;
            }
        }

        public static string WiFiInterfaceConfiguration_PleaseUploadAPNGFileWithWidthAndHeight
        {
            get
            {
                return Language.Resources.Language.Message_PleaseUploadAPNGFileWithWidthAndHeight;
            }
        }

        /// <summary>
        /// The resource member is spelled Message_PleaseselectonlyPNGimage, with a different letter
        /// case from the property name. C# matches member names case-sensitively, so that exact
        /// casing is required.
        /// </summary>
        public static string WiFiInterfaceConfiguration_PleaseSelectOnlyPNGImage
        {
            get
            {
                return Language.Resources.Language.Message_PleaseselectonlyPNGimage;
            }
        }

        public static string WiFiInterfaceConfiguration_LogoUploaded
        {
            get
            {
                return Language.Resources.Language.Message_LogoUploaded;
            }
        }
        
        /// <summary>
        /// Reads Message_OK, in the Message_ group, while Confirm and Cancel read Others_ entries.
        /// </summary>
        public static string WiFiInterfaceConfiguration_OK
        {
            get
            {
                return Language.Resources.Language.Message_OK;
            }
        }

        /// <summary>
        /// Success message shown after saving. It is a different entry from the Others_Success
        /// label above.
        /// </summary>
        public static string WiFiInterfaceConfiguration_ChangesSuccessfullySaved
        {
            get
            {
                return Language.Resources.Language.Message_ChangesSuccessfullySaved;
            }
        }

        public static string WiFiInterfaceConfiguration_WalledGardenWifi
        {
            get
            {
                return Language.Resources.Language.Title_WalledGardenWifi;
            }
        }

        /// <summary>
        /// Hint text for a comma-separated field. The property does not split or check the list
        /// itself.
        /// </summary>
        public static string WiFiInterfaceConfiguration_CommaSeperated
        {
            get
            {
                return Language.Resources.Language.Message_CommaSeperated;
            }
        }

        /// <summary>
        /// Reads Tooltips_Domains, so despite the plain name this is tooltip text rather than a
        /// field label.
        /// </summary>
        public static string WiFiInterfaceConfiguration_Domains
        {
            get
            {
                return Language.Resources.Language.Tooltips_Domains;
            }
        }
    }
}
