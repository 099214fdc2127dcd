/*
 * Holds SFTP connection settings entirely as strings, including the flag and the port, so callers
 * must parse them.
 */
namespace TormeTo.ViewModel
{
    public class SftpDetails
    {
        public string isSftp { get; set; }
        public string sftpUsername { get; set; }
        public string sftpPassword { get; set; }
        public string sftpDirectory { get; set; }
        public string sftpPort { get; set; }
        public string sftpServer { get; set; }
    }
}
