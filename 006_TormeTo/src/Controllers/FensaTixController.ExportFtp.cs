using System;
using System.Net.Security;
using System.Web.Mvc;
using FluentFTP;
using Newtonsoft.Json;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Tries the FTP server of an automated export setting (its JSON as posted by the page):
        /// 0 when a connection is made, 1 when not. Encryption "Implicit" or "Explicit" accepts only a
        /// server certificate that validates without errors; the data connection type is named as in
        /// FluentFTP, AutoPassive when none or an unknown one is given.
        /// </summary>
        public int TestExportFTPConnection(string data)
        {
            try
            {
                var items = JsonConvert.DeserializeObject<AutoExportSettingsVM>(data);
                using (var conn = new FtpClient(items.FTPHost, items.FTPPort == 0 ? 21 : items.FTPPort,
                    Uri.UnescapeDataString(items.FTPUserName ?? ""), Uri.UnescapeDataString(items.FTPPassword ?? "")))
                {
                    if (items.encryptionMode == "Implicit" || items.encryptionMode == "Explicit")
                    {
                        conn.EncryptionMode = items.encryptionMode == "Implicit" ? FtpEncryptionMode.Implicit : FtpEncryptionMode.Explicit;
                        conn.ValidateCertificate += (control, e) => { e.Accept = e.PolicyErrors == SslPolicyErrors.None; };
                    }
                    else
                    {
                        conn.EncryptionMode = FtpEncryptionMode.None;
                    }
                    FtpDataConnectionType type;
                    conn.DataConnectionType = Enum.TryParse(items.dataConnectionType ?? "", out type) ? type : FtpDataConnectionType.AutoPassive;
                    conn.Connect();
                }
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
