// Stand-in for the WinSCP .NET assembly (not served): an SFTP session that lists a remote folder
// and downloads files, handing the SSH work on to SSH.NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Renci.SshNet;

namespace WinSCP
{
    public enum Protocol
    {
        Sftp,
        Scp,
        Ftp
    }

    public enum TransferMode
    {
        Binary,
        Ascii,
        Automatic
    }

    public class SessionOptions
    {
        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        /// <summary>0 means the protocol's default port (22 for SFTP).</summary>
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SshPrivateKeyPath { get; set; }
        public string PrivateKeyPassphrase { get; set; }
        public bool GiveUpSecurityAndAcceptAnySshHostKey { get; set; }
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(15);
    }

    public class TransferOptions
    {
        public TransferMode TransferMode { get; set; }
    }

    public class SessionException : Exception
    {
        public SessionException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    public class RemoteFileInfo
    {
        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        public bool IsDirectory { get; internal set; }
        public long Length { get; internal set; }
        public DateTime LastWriteTime { get; internal set; }
    }

    public class RemoteDirectoryInfo
    {
        internal RemoteDirectoryInfo(List<RemoteFileInfo> files)
        {
            Files = files;
        }

        public IList<RemoteFileInfo> Files { get; }
    }

    public class TransferEventArgs
    {
        public string FileName { get; internal set; }
        public string Destination { get; internal set; }
        public SessionException Error { get; internal set; }
    }

    public class TransferOperationResult
    {
        public List<TransferEventArgs> Transfers { get; } = new List<TransferEventArgs>();
        public List<SessionException> Failures { get; } = new List<SessionException>();
        public bool IsSuccess => Failures.Count == 0;

        /// <summary>Throws the first failure, if any.</summary>
        public void Check()
        {
            if (!IsSuccess)
                throw Failures[0];
        }
    }

    public class Session : IDisposable
    {
        private SftpClient client;

        public bool Opened => client != null && client.IsConnected;

        public void Open(SessionOptions options)
        {
            if (Opened)
                throw new InvalidOperationException("Session is already opened");
            if (options.Protocol != Protocol.Sftp)
                throw new NotSupportedException("Only SFTP sessions are supported by this stand-in.");
            var methods = new List<AuthenticationMethod>();
            // A key path that names no file is passed over, as PuTTY's "Unable to use key file"
            // does, and the other methods are tried (the import jobs always set a path).
            if (!string.IsNullOrEmpty(options.SshPrivateKeyPath) && File.Exists(options.SshPrivateKeyPath))
            {
                var key = string.IsNullOrEmpty(options.PrivateKeyPassphrase)
                    ? new PrivateKeyFile(options.SshPrivateKeyPath)
                    : new PrivateKeyFile(options.SshPrivateKeyPath, options.PrivateKeyPassphrase);
                methods.Add(new PrivateKeyAuthenticationMethod(options.UserName, key));
            }
            if (options.Password != null)
                methods.Add(new PasswordAuthenticationMethod(options.UserName, options.Password));
            if (methods.Count == 0)
                methods.Add(new NoneAuthenticationMethod(options.UserName));
            var info = new ConnectionInfo(options.HostName, options.PortNumber == 0 ? 22 : options.PortNumber, options.UserName, methods.ToArray())
            {
                Timeout = options.Timeout
            };
            var sftp = new SftpClient(info);
            // No host key fingerprint can be given here, so a key is trusted only when the caller gave up checking.
            sftp.HostKeyReceived += (sender, e) => e.CanTrust = options.GiveUpSecurityAndAcceptAnySshHostKey;
            try
            {
                sftp.Connect();
            }
            catch (Exception ex)
            {
                sftp.Dispose();
                throw new SessionException("Connection failed: " + ex.Message, ex);
            }
            client = sftp;
        }

        public RemoteDirectoryInfo ListDirectory(string path)
        {
            CheckOpened();
            var files = client.ListDirectory(path)
                .Where(f => f.Name != "." && f.Name != "..")
                .Select(f => new RemoteFileInfo
                {
                    Name = f.Name,
                    FullName = f.FullName,
                    IsDirectory = f.IsDirectory,
                    Length = f.Length,
                    LastWriteTime = f.LastWriteTime
                })
                .ToList();
            return new RemoteDirectoryInfo(files);
        }

        /// <summary>Downloads remotePath (its last part may hold * and ? wildcards) to localPath, a
        /// file, or a folder when it ends with a separator; remove deletes each remote file
        /// that was downloaded.</summary>
        public TransferOperationResult GetFiles(string remotePath, string localPath, bool remove = false, TransferOptions options = null)
        {
            CheckOpened();
            var result = new TransferOperationResult();
            var slash = remotePath.LastIndexOf('/');
            var folder = slash < 0 ? "." : (slash == 0 ? "/" : remotePath.Substring(0, slash));
            var mask = remotePath.Substring(slash + 1);
            IEnumerable<string> sources;
            if (mask.IndexOfAny(new[] { '*', '?' }) >= 0)
            {
                var pattern = new Regex("^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
                sources = client.ListDirectory(folder).Where(f => !f.IsDirectory && pattern.IsMatch(f.Name)).Select(f => f.FullName).ToList();
            }
            else
            {
                sources = new[] { remotePath };
            }
            var toFolder = localPath.EndsWith("\\") || localPath.EndsWith("/");
            foreach (var source in sources)
            {
                var target = toFolder ? localPath + source.Substring(source.LastIndexOf('/') + 1) : localPath;
                var transfer = new TransferEventArgs { FileName = source, Destination = target };
                try
                {
                    using (var stream = File.Create(target))
                        client.DownloadFile(source, stream);
                    if (remove)
                        client.DeleteFile(source);
                }
                catch (Exception ex)
                {
                    if (File.Exists(target))
                        File.Delete(target);
                    transfer.Error = new SessionException("Error transferring file '" + source + "': " + ex.Message, ex);
                    result.Failures.Add(transfer.Error);
                }
                result.Transfers.Add(transfer);
            }
            return result;
        }

        private void CheckOpened()
        {
            if (!Opened)
                throw new InvalidOperationException("Session is not opened");
        }

        public void Dispose()
        {
            if (client != null)
            {
                if (client.IsConnected)
                    client.Disconnect();
                client.Dispose();
                client = null;
            }
        }
    }
}
