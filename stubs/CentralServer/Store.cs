// Stand-in for the vendor's central server: what the callers push (kept in memory) and upload
// (kept as files under one folder laid out like the central server's web root).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace CentralServerStandIn
{
    public class Store
    {
        public string Folder { get; }
        readonly ConcurrentDictionary<string, List<string>> pushed = new ConcurrentDictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Files merged from chunks, by MD5, until a Process call takes them.</summary>
        readonly ConcurrentDictionary<string, string> merged = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly object chunkLock = new object();

        public Store(string folder)
        {
            Folder = Path.GetFullPath(folder ?? Path.Combine(Path.GetTempPath(), "CentralServer"));
            Directory.CreateDirectory(Folder);
        }

        /// <summary>Keeps a pushed body under the endpoint's name.</summary>
        public void Keep(string name, string body)
        {
            var list = pushed.GetOrAdd(name, _ => new List<string>());
            lock (list)
                list.Add(body);
        }

        /// <summary>The bodies pushed to an endpoint, oldest first.</summary>
        public IList<string> Pushed(string name)
        {
            List<string> list;
            if (!pushed.TryGetValue(name, out list))
                return new List<string>();
            lock (list)
                return list.ToList();
        }

        /// <summary>The full path of a file below the folder, or null when the path leaves it.</summary>
        public string PathOf(string relativePath)
        {
            var full = Path.GetFullPath(Path.Combine(Folder, relativePath.Replace('\\', '/').TrimStart('/')));
            return full.StartsWith(Folder + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
        }

        public byte[] ReadFile(string relativePath)
        {
            var path = PathOf(relativePath);
            return path != null && File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>Writes a file into a folder below the root, keeping only the name's last part.</summary>
        public string SaveFile(string folder, string fileName, byte[] content)
        {
            var path = PathOf(Path.Combine(folder, Path.GetFileName((fileName ?? "").Replace('\\', '/'))));
            if (path == null || Path.GetFileName(path).Length == 0)
                return null;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, content);
            return path;
        }

        public bool DeleteFile(string relativePath)
        {
            var path = PathOf(relativePath);
            if (path == null || !File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        public IEnumerable<string> ListFiles(string folder)
        {
            var path = PathOf(folder);
            return path != null && Directory.Exists(path) ? Directory.GetFiles(path).Select(Path.GetFileName).OrderBy(n => n) : Enumerable.Empty<string>();
        }

        public static string MD5Of(byte[] content)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(content).Select(b => b.ToString("x2")));
        }

        /// <summary>Joins the chunks "…_TOKEN_1.chunk" … "…_TOKEN_TOTAL.chunk" of the Chunks folder
        /// into folder/fileName when all are there and the whole has the given MD5; the chunks are
        /// then removed and the file waits, by MD5, for TakeMerged.</summary>
        public bool MergeChunks(string token, long total, string md5, string folder, string fileName)
        {
            lock (chunkLock)
            {
                var chunks = ListFiles("Chunks").ToList();
                var names = new List<string>();
                for (long i = 1; i <= total; i++)
                {
                    var name = chunks.FirstOrDefault(c => c.EndsWith("_" + token + "_" + i + ".chunk", StringComparison.Ordinal));
                    if (string.IsNullOrEmpty(token) || name == null)
                        return false;
                    names.Add(name);
                }
                if (names.Count == 0)
                    return false;
                var whole = names.SelectMany(n => ReadFile(Path.Combine("Chunks", n))).ToArray();
                if (!string.Equals(MD5Of(whole), md5, StringComparison.OrdinalIgnoreCase))
                    return false;
                var path = SaveFile(folder, fileName, whole);
                if (path == null)
                    return false;
                foreach (var name in names)
                    DeleteFile(Path.Combine("Chunks", name));
                merged[md5] = path;
                return true;
            }
        }

        /// <summary>Moves the merged file of this MD5 to folder/fileName; false when none was merged.</summary>
        public bool TakeMerged(string md5, string folder, string fileName)
        {
            string path;
            if (string.IsNullOrEmpty(md5) || !merged.TryRemove(md5, out path) || !File.Exists(path))
                return false;
            var target = SaveFile(folder, fileName, File.ReadAllBytes(path));
            if (target == null)
                return false;
            if (target != path)
                File.Delete(path);
            return true;
        }
    }
}
