/*
 * Exposes FTPSetting_ string properties that each read one Language.Resources.Language property at
 * every access and return it unchanged, with no state and no required call order. Most sources are
 * in the Others_ group; the rest come from Message_, Metrics_, ReportName_ and Time_.
 */
using Language.Resources;
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, and every member is a get-only expression-bodied property, so a null from a source
    /// is returned as null.
    /// </summary>
    public static class FTPSetting
    {
        /// <summary>
        /// semicolon, pipe and, further down, comma read Others_semicolon, Others_pipe and
        /// Others_comma. This class only returns their text and does not split or join anything
        /// with them.
        /// </summary>
        public static string FTPSetting_semicolon => Language.Resources.Language.Others_semicolon;
        public static string FTPSetting_pipe => Language.Resources.Language.Others_pipe;
        public static string FTPSetting_File => Language.Resources.Language.Others_File;
        public static string FTPSetting_Configurations => Language.Resources.Language.ReportName_Configurations;
        public static string FTPSetting_Serial => Language.Resources.Language.Others_Serial;
        public static string FTPSetting_CameraName => Language.Resources.Language.Others_CameraName;
        public static string FTPSetting_Apply => Language.Resources.Language.Others_Apply;
        public static string FTPSetting_Settings => Language.Resources.Language.Others_Settings;
        public static string FTPSetting_Password => Language.Resources.Language.Others_Password;
        /// <summary>
        /// The name keeps its prefix because C# rejects a member named exactly like its enclosing
        /// class, FTPSetting.
        /// </summary>
        public static string FTPSetting_FTPSetting => Language.Resources.Language.Message_FTPSetting;
        public static string FTPSetting_BranchCode => Language.Resources.Language.Others_BranchCode;
        public static string FTPSetting_DateFormat => Language.Resources.Language.Others_DateFormat;
        public static string FTPSetting_Format => Language.Resources.Language.Others_Format;
        public static string FTPSetting_CompanyCode => Language.Resources.Language.Others_CompanyCode;
        public static string FTPSetting_Rename => Language.Resources.Language.Others_Rename;
        public static string FTPSetting_Save => Language.Resources.Language.Others_Save;
        public static string FTPSetting_Data => Language.Resources.Language.Others_Data;
        public static string FTPSetting_Online => Language.Resources.Language.Others_Online;
        public static string FTPSetting_Schedule => Language.Resources.Language.Others_Schedule;
        public static string FTPSetting_Name => Language.Resources.Language.Others_Name;
        /// <summary>
        /// ValueIn and ValueOut come from the Metrics_ group, and ValueIn is shared with
        /// Export_ValueIn.
        /// </summary>
        public static string FTPSetting_ValueIn => Language.Resources.Language.Metrics_ValueIn;
        public static string FTPSetting_Arrangement => Language.Resources.Language.Others_Arrangement;
        public static string FTPSetting_Delimiters => Language.Resources.Language.Others_Delimiters;
        public static string FTPSetting_ValueOut => Language.Resources.Language.Metrics_ValueOut;
        public static string FTPSetting_Camera => Language.Resources.Language.Others_Camera;
        public static string FTPSetting_Naming => Language.Resources.Language.Others_Naming;
        public static string FTPSetting_Server => Language.Resources.Language.Others_Server;
        public static string FTPSetting_Preview => Language.Resources.Language.Others_Preview;
        public static string FTPSetting_Username => Language.Resources.Language.Others_Username;
        public static string FTPSetting_comma => Language.Resources.Language.Others_comma;
        public static string FTPSetting_Reset => Language.Resources.Language.Others_Reset;
        public static string FTPSetting_Directory => Language.Resources.Language.Others_Directory;
        public static string FTPSetting_Time => Language.Resources.Language.Time_Time;
        public static string FTPSetting_Select => Language.Resources.Language.Others_Select;
    }
}
