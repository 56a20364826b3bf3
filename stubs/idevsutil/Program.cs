// Stand-in for idevsutil, the storage server's command-line tool, which can't be had here. It
// does each command that the program runs on the local store (stubs/Store/StubStore.cs) and
// prints what the program parses. It checks the password (and the private key) on every call,
// and never reads its standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;

namespace RenveNexStubs
{
    public static class Idevsutil
    {
        private static readonly Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<string> positional = new List<string>();

        public static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            foreach (string arg in args)
            {
                if (arg.StartsWith("--"))
                {
                    int equals = arg.IndexOf('=');
                    options[equals < 0 ? arg.Substring(2) : arg.Substring(2, equals - 2)] = equals < 0 ? "" : arg.Substring(equals + 1).Trim('"');
                }
                else if (arg.Trim() != "")
                    positional.Add(arg.Trim('"'));
            }
            try
            {
                if (options.ContainsKey("utf8-cmd")) return EncodeFromFile(options["utf8-cmd"]);
                if (options.ContainsKey("validate")) return Validate();

                StubStore store = new StubStore(User());
                string error = CheckAccount(store);
                if (error != null)
                {
                    Console.Write(error);
                    return 1;
                }
                if (options.ContainsKey("config-account")) return ConfigAccount(store);
                Console.WriteLine("connection established");
                if (options.ContainsKey("version-info")) return VersionInfo(store, RemotePath(0));
                if (options.ContainsKey("make-current")) return MakeCurrent(store, RemotePath(0), int.Parse(options["make-current"]));
                if (options.ContainsKey("search")) return Search(store, RemotePath(0));
                if (options.ContainsKey("delete-items")) return DeleteItems(store);
                if (options.ContainsKey("rename")) return Rename(store);
                if (options.ContainsKey("get-quota"))
                {
                    Console.WriteLine("<tree totalquota=\"" + store.Get("totalquota", "0") + "\" usedquota=\"" + store.UsedBytes() + "\"/>");
                    return 0;
                }
                if (options.ContainsKey("quota-fromfile"))
                {
                    Console.WriteLine("<item quota_used=\"" + store.UsedBytes() + " Bytes\"/>");
                    return 0;
                }
                if (options.ContainsKey("files-from") && options.ContainsKey("type")) return Restore(store);
                if (options.ContainsKey("files-from")) return VersionDownload(store);
                Console.WriteLine("idevs error: unknown command");
                return 2;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("IOERROR: " + ex.Message);
                return 3;
            }
        }

        private static string Option(string name)
        {
            string value;
            return options.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>The user of --user, else of the remote spec user@server::ibackup/path.</summary>
        private static string User()
        {
            if (Option("user") != null) return Option("user");
            foreach (string arg in positional)
                if (arg.Contains("::ibackup")) return arg.Substring(0, arg.IndexOf('@')).Trim('"');
            return "";
        }

        /// <summary>The path of the n-th remote spec, "/"-separated.</summary>
        private static string RemotePath(int n)
        {
            string spec = positional.Where(arg => arg.Contains("::ibackup")).ElementAt(n);
            return StubStore.Normalize(spec.Substring(spec.IndexOf("::ibackup") + "::ibackup".Length).Replace("\"", ""));
        }

        /// <summary>A local path as the program writes it: doubled slashes, backslashes.</summary>
        private static string LocalFile(string path)
        {
            string collapsed = path.Replace("\"", "");
            while (collapsed.Contains("//")) collapsed = collapsed.Replace("//", "/");
            return File.Exists(collapsed) || Directory.Exists(collapsed) ? collapsed : collapsed.Replace('\\', '/');
        }

        /// <summary>A secret given as encoded text (--encode), as a file holding it, or as it is.</summary>
        private static string Secret(string value)
        {
            if (value == null) return null;
            if (options.ContainsKey("encode")) return StubStore.Decode(value);
            string file = LocalFile(value);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : value;
        }

        private static string CheckAccount(StubStore store)
        {
            if (!store.Exists) return "Invalid Username";
            if (store.Get("status") == "canceled") return "YOU ARE TRYING TO ACCESS A CANCELED ACCOUNT.";
            if (store.Get("status") == "maintenance") return "ACCOUNT IS UNDER MAINTENANCE";
            if (Option("password-file") == null) return "Required param 'password' not passed";
            if (Secret(Option("password-file")) != store.Get("password")) return "Invalid Password";
            if (store.Get("enctype") == "PRIVATE" && Option("pvt-key") != null && !options.ContainsKey("config-account")
                && Secret(Option("pvt-key")) != store.Get("pvtkey"))
                return "Encryption verification failed";
            return null;
        }

        private static int EncodeFromFile(string file)
        {
            string line = File.ReadAllLines(LocalFile(file), Encoding.UTF8).First(l => l.Trim() != "").Trim().TrimStart('\uFEFF');
            if (!line.StartsWith("--string-encode="))
            {
                Console.Write("idevs error: --string-encode expected");
                return 2;
            }
            Console.Write("Encoded string=" + StubStore.Encode(line.Substring("--string-encode=".Length)));
            return 0;
        }

        private static int Validate()
        {
            StubStore store = new StubStore(User());
            string error = CheckAccount(store);
            if (error != null)
            {
                Console.WriteLine(error);
                return 1;
            }
            string enctype = store.Get("enctype", "NOT SET");
            Console.WriteLine(enctype == "NOT SET" ? "<tree configstatus=\"NOT SET\" />" : "<tree configstatus=\"SET\" configtype=\"" + enctype + "\" />");
            return 0;
        }

        private static int ConfigAccount(StubStore store)
        {
            Console.WriteLine("connection established");
            if (store.Get("enctype", "NOT SET") != "NOT SET")
            {
                Console.WriteLine("<tree message=\"ERROR\" desc=\"ENCRYPTION ALREADY SET\" />");
                return 1;
            }
            string type = Option("enc-type");
            if (type == "PRIVATE")
            {
                string key = Secret(Option("pvt-key")) ?? "";
                if (key.Length < 4)
                {
                    Console.WriteLine("<tree message=\"ERROR\" desc=\"INVALID PRIVATE KEY\" />");
                    return 1;
                }
                store.Set("pvtkey", key);
            }
            else if (type != "DEFAULT")
            {
                Console.WriteLine("<tree message=\"ERROR\" desc=\"INVALID ENCRYPTION TYPE\" />");
                return 1;
            }
            store.Set("enctype", type);
            Console.WriteLine("<tree message=\"SUCCESS\" />");
            return 0;
        }

        /// <summary>The older versions of a file by number; the current file is the next number.</summary>
        private static SortedDictionary<int, string> OlderVersions(StubStore store, string path)
        {
            SortedDictionary<int, string> versions = new SortedDictionary<int, string>();
            string folder = store.VersionsFolder(path);
            int number;
            if (Directory.Exists(folder))
                foreach (string file in Directory.GetFiles(folder))
                    if (int.TryParse(Path.GetFileName(file), out number)) versions[number] = file;
            return versions;
        }

        private static int CurrentVersion(SortedDictionary<int, string> older)
        {
            return older.Count == 0 ? 1 : older.Keys.Max() + 1;
        }

        private static string Attribute(string value)
        {
            return SecurityElement.Escape(value);
        }

        private static string ModTime(string file)
        {
            return File.GetLastWriteTime(file).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static int VersionInfo(StubStore store, string path)
        {
            string current = store.Local(path);
            if (!File.Exists(current))
            {
                Console.WriteLine("path not found");
                return 1;
            }
            SortedDictionary<int, string> older = OlderVersions(store, path);
            if (older.Count == 0)
            {
                Console.WriteLine("no version found");
                return 0;
            }
            older[CurrentVersion(older)] = current;
            foreach (KeyValuePair<int, string> version in older)
                Console.WriteLine("<item ver=\"" + version.Key + "\" size=\"" + new FileInfo(version.Value).Length + "\" mod_time=\"" + ModTime(version.Value) + "\"/>");
            return 0;
        }

        /// <summary>The chosen older version becomes the current file; the replaced current file is kept as a version.</summary>
        private static int MakeCurrent(StubStore store, string path, int version)
        {
            SortedDictionary<int, string> older = OlderVersions(store, path);
            string current = store.Local(path);
            if (version == CurrentVersion(older) && File.Exists(current))
            {
                Console.WriteLine("<item fname=\"" + Attribute(path) + "\" ver=\"" + version + "\"/>");
                return 0;
            }
            if (!older.ContainsKey(version) || !File.Exists(current))
            {
                Console.Error.WriteLine("version " + version + " not found");
                return 1;
            }
            File.Copy(current, Path.Combine(store.VersionsFolder(path), CurrentVersion(older).ToString()));
            File.Copy(older[version], current, true);
            Console.WriteLine("<item fname=\"" + Attribute(path) + "\" ver=\"" + version + "\"/>");
            return 0;
        }

        /// <summary>A folder ("/" at the end) lists every file under it; else the files under the parent whose name holds the last part.</summary>
        private static int Search(StubStore store, string path)
        {
            string spec = positional.First(arg => arg.Contains("::ibackup"));
            bool wholeFolder = spec.TrimEnd('"').EndsWith("/");
            string folder = wholeFolder ? path : StubStore.Normalize(path.Substring(0, path.LastIndexOf('/') + 1));
            string pattern = wholeFolder ? "" : path.Substring(path.LastIndexOf('/') + 1);
            string local = store.Local(folder);
            if (!Directory.Exists(local)) return 0;
            foreach (string file in Directory.GetFiles(local, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                if (Path.GetFileName(file).IndexOf(pattern, StringComparison.OrdinalIgnoreCase) < 0) continue;
                string serverPath = store.ServerPath(file);
                Console.WriteLine("<item fname=\"" + Attribute(serverPath) + "\" size=\"" + new FileInfo(file).Length + "\" mod_time=\"" + ModTime(file)
                    + "\" file_ver=\"" + CurrentVersion(OlderVersions(store, serverPath)) + "\"/>");
            }
            return 0;
        }

        private static IEnumerable<string> ListFile()
        {
            return File.ReadAllLines(LocalFile(Option("files-from")), Encoding.UTF8).Select(l => l.Trim().TrimStart('\uFEFF')).Where(l => l != "");
        }

        private static int DeleteItems(StubStore store)
        {
            int deleted = 0;
            foreach (string line in ListFile())
            {
                string path = StubStore.Normalize(line);
                string local = store.Local(path);
                if (path == "/") continue;
                if (File.Exists(local)) File.Delete(local);
                else if (Directory.Exists(local)) Directory.Delete(local, true);
                else continue;
                if (Directory.Exists(store.VersionsFolder(path))) Directory.Delete(store.VersionsFolder(path), true);
                Console.WriteLine("<item fname=\"" + Attribute(path) + "\"/>");
                deleted++;
            }
            Console.WriteLine("<item tot_items_deleted=\"" + deleted + "\"/>");
            return 0;
        }

        private static int Rename(StubStore store)
        {
            string oldPath = StubStore.Normalize(Option("old-path")), newPath = StubStore.Normalize(Option("new-path"));
            string oldLocal = store.Local(oldPath), newLocal = store.Local(newPath);
            if (File.Exists(newLocal) || Directory.Exists(newLocal) || oldPath == "/")
            {
                Console.Error.WriteLine("rename failed: " + newPath + " exists");
                return 1;
            }
            if (File.Exists(oldLocal)) File.Move(oldLocal, newLocal);
            else if (Directory.Exists(oldLocal)) Directory.Move(oldLocal, newLocal);
            else
            {
                Console.Error.WriteLine("rename failed: " + oldPath + " not found");
                return 1;
            }
            if (Directory.Exists(store.VersionsFolder(oldPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(store.VersionsFolder(newPath)));
                Directory.Move(store.VersionsFolder(oldPath), store.VersionsFolder(newPath));
            }
            Console.WriteLine("<item old_path=\"" + Attribute(oldPath) + "\" new_path=\"" + Attribute(newPath) + "\"/>");
            return 0;
        }

        /// <summary>The destination folder: the last argument, a local path with "/" separators.</summary>
        private static string Destination()
        {
            return LocalFile(positional.Last()).TrimEnd('/') + "/";
        }

        /// <summary>Copies the listed files; a line is relative to the source folder, or with --no-relative a whole server path copied flat.</summary>
        private static int Restore(StubStore store)
        {
            string source = RemotePath(0), destination = Destination();
            bool flat = options.ContainsKey("no-relative");
            List<string> lines = ListFile().ToList();
            List<string> files = lines.Select(line => store.Local(flat ? line : source + "/" + line)).ToList();
            long total = files.Where(File.Exists).Sum(f => new FileInfo(f).Length), done = 0;
            for (int i = 0; i < files.Count; i++)
            {
                if (!File.Exists(files[i]))
                {
                    Console.Error.WriteLine("failed: No such file or directory: " + lines[i]);
                    continue;
                }
                string target = destination + (flat ? Path.GetFileName(files[i]) : StubStore.Normalize(lines[i]).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(files[i], target, true);
                done += new FileInfo(files[i]).Length;
                Console.WriteLine("<item fname=\"" + Attribute(lines[i]) + "\" per=\"100%\" rate_trf=\"1.0 MB/s\" tottrf_sz=\"" + done + "\" tot_sz=\"" + total + "\"/>");
            }
            return 0;
        }

        /// <summary>Downloads the listed versions (name_IBVERnnn) of files in the source folder to the destination, under their own names.</summary>
        private static int VersionDownload(StubStore store)
        {
            string folder = RemotePath(0), destination = Destination();
            Directory.CreateDirectory(destination);
            foreach (string line in ListFile())
            {
                int mark = line.LastIndexOf("_IBVER");
                string name = line.Substring(0, mark), path = StubStore.Normalize(folder + "/" + name);
                int version = int.Parse(line.Substring(mark + "_IBVER".Length));
                SortedDictionary<int, string> older = OlderVersions(store, path);
                string file = older.ContainsKey(version) ? older[version] : version == CurrentVersion(older) ? store.Local(path) : null;
                if (file == null || !File.Exists(file))
                {
                    Console.Error.WriteLine("failed: No such file or directory: " + line);
                    continue;
                }
                Console.WriteLine("<item fname=\"" + Attribute(name) + "\" per=\"0%\"/>");
                File.Copy(file, destination + name, true);
                Console.WriteLine("<item fname=\"" + Attribute(name) + "\" per=\"100%\"/>");
            }
            return 0;
        }
    }
}
