// Part of the stand-ins (stubs/): the local folder that stands for the storage server, shared by
// the idevsutil stand-in, the web API stand-in and the sync-service stand-in.
//
// <store>/<user>/account.txt   key=value lines: password, enctype (NOT SET|DEFAULT|PRIVATE),
//                              pvtkey, status (active|canceled|maintenance), plan (F|M|Y),
//                              totalquota (bytes), computers (linked computer ids, ';'-separated)
// <store>/<user>/files/...     the current files; "Out of Box/<computer>/..." holds backups from
//                              outside the sync folder
// <store>/<user>/versions/<path>/<n>   the older versions of files/<path>, numbered from 1
// The store is the folder named by RENVENEX_STORE, else ~/.renvenex-store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace RenveNexStubs
{
    internal class StubStore
    {
        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("RENVENEX_STORE");
                return string.IsNullOrEmpty(root) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".renvenex-store") : root;
            }
        }

        /// <summary>The reversible encoding of secrets on command lines: hex of the UTF-8 bytes.</summary>
        public static string Encode(string secret)
        {
            return string.Concat(Encoding.UTF8.GetBytes(secret).Select(b => b.ToString("x2")));
        }

        public static string Decode(string encoded)
        {
            try
            {
                byte[] bytes = new byte[encoded.Length / 2];
                for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(encoded.Substring(i * 2, 2), 16);
                return encoded.Length % 2 == 0 ? Encoding.UTF8.GetString(bytes) : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public readonly string User;
        public readonly string UserFolder;

        public StubStore(string user)
        {
            User = user ?? "";
            UserFolder = Path.Combine(Root, User);
        }

        public bool Exists
        {
            get { return User != "" && File.Exists(AccountFile); }
        }

        private string AccountFile
        {
            get { return Path.Combine(UserFolder, "account.txt"); }
        }

        public string FilesFolder
        {
            get { return Path.Combine(UserFolder, "files"); }
        }

        public Dictionary<string, string> Account()
        {
            Dictionary<string, string> account = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(AccountFile))
                foreach (string line in File.ReadAllLines(AccountFile))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0) account[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            return account;
        }

        public string Get(string key, string fallback = "")
        {
            string value;
            return Account().TryGetValue(key, out value) ? value : fallback;
        }

        public void Set(string key, string value)
        {
            Dictionary<string, string> account = Account();
            account[key] = value;
            File.WriteAllLines(AccountFile, account.Select(pair => pair.Key + "=" + pair.Value));
        }

        /// <summary>A server path ("/a/b", "a\b", doubled slashes) as a file or folder of the store.</summary>
        public string Local(string serverPath)
        {
            string relative = Normalize(serverPath).TrimStart('/');
            return relative == "" ? FilesFolder : Path.Combine(FilesFolder, relative);
        }

        public string VersionsFolder(string serverPath)
        {
            return Path.Combine(Path.Combine(UserFolder, "versions"), Normalize(serverPath).TrimStart('/'));
        }

        /// <summary>"/" separators, no doubled slashes, no trailing slash (but for the top).</summary>
        public static string Normalize(string serverPath)
        {
            string path = "/" + (serverPath ?? "").Replace('\\', '/');
            while (path.Contains("//")) path = path.Replace("//", "/");
            return path.Length > 1 ? path.TrimEnd('/') : path;
        }

        /// <summary>The server path of a file or folder of the store.</summary>
        public string ServerPath(string local)
        {
            return "/" + local.Substring(FilesFolder.Length).Replace('\\', '/').TrimStart('/');
        }

        /// <summary>Bytes of the current files.</summary>
        public long UsedBytes()
        {
            return Directory.Exists(FilesFolder) ? Directory.GetFiles(FilesFolder, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length) : 0;
        }
    }
}
