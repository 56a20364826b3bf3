// Stand-in for the storage server's web API, which can't be had here: HTTPS on 127.0.0.1:443
// with a certificate made at start (trusted for Mono through cert-sync --user). It answers the
// calls that the program makes from the accounts, linked computers, keys and files of the local
// store (stubs/Store/StubStore.cs); the push broadcasts it gets are appended to <store>/pns.log.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;

namespace RenveNexStubs
{
    public static class WebApi
    {
        /// <summary>Bonus space for the first computer linked to an account: 512 MB.</summary>
        private const long FirstLinkBonus = 536870912;

        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 443;
            X509Certificate2 certificate = MakeCertificate();
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Web API stand-in on https://127.0.0.1:" + port + "/, store " + StubStore.Root);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(state => Serve(client, certificate));
            }
        }

        /// <summary>
        /// A self-signed certificate for localhost and 127.0.0.1, made with openssl at the first
        /// start (later starts use it again), and added to Mono's trust store of this user.
        /// </summary>
        private static X509Certificate2 MakeCertificate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "renvenex-webapi");
            Directory.CreateDirectory(folder);
            string key = Path.Combine(folder, "key.pem"), certificate = Path.Combine(folder, "cert.pem"), pfx = Path.Combine(folder, "cert.pfx");
            if (!File.Exists(pfx))
            {
                Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=localhost -addext subjectAltName=DNS:localhost,IP:127.0.0.1"
                    + " -keyout \"" + key + "\" -out \"" + certificate + "\"");
                Run("openssl", "pkcs12 -export -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -inkey \"" + key + "\" -in \"" + certificate + "\" -out \"" + pfx + "\"");
            }
            Run("cert-sync", "--user \"" + certificate + "\"");
            return new X509Certificate2(pfx, "");
        }

        private static void Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException(program + " failed: " + errors);
            }
        }

        private static void Serve(TcpClient client, X509Certificate2 certificate)
        {
            try
            {
                using (client)
                using (SslStream ssl = new SslStream(client.GetStream()))
                {
                    ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                    string requestLine = ReadLine(ssl);
                    if (string.IsNullOrEmpty(requestLine)) return;
                    int length = 0;
                    for (string header = ReadLine(ssl); !string.IsNullOrEmpty(header); header = ReadLine(ssl))
                        if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
                    byte[] body = new byte[length];
                    for (int read = 0; read < length;) read += ssl.Read(body, read, length - read);
                    string[] parts = requestLine.Split(' ');
                    string target = parts[1];
                    string path = target.Split('?')[0];
                    while (path.Contains("//")) path = path.Replace("//", "/");
                    path = path.TrimEnd('/');
                    NameValueCollection form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                    string contentType;
                    string reply = Answer(parts[0], path, form, target, out contentType);
                    Console.WriteLine(parts[0] + " " + path + " -> " + (reply == null ? "404" : "200"));
                    byte[] content = Encoding.UTF8.GetBytes(reply ?? "Not found");
                    string head = "HTTP/1.1 " + (reply == null ? "404 Not Found" : "200 OK") + "\r\nContent-Type: " + contentType + "; charset=utf-8\r\nContent-Length: "
                        + content.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    ssl.Write(headBytes, 0, headBytes.Length);
                    ssl.Write(content, 0, content.Length);
                    ssl.Flush();
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("request failed: " + ex.Message);
            }
        }

        private static string ReadLine(Stream stream)
        {
            List<byte> line = new List<byte>();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
                if (b != '\r') line.Add((byte)b);
            return Encoding.UTF8.GetString(line.ToArray());
        }

        private static string Json(params string[] pairs)
        {
            StringBuilder json = new StringBuilder("{");
            for (int i = 0; i < pairs.Length; i += 2)
                json.Append(i == 0 ? "" : ",").Append('"').Append(pairs[i]).Append("\":\"").Append(HttpUtility.JavaScriptStringEncode(pairs[i + 1])).Append('"');
            return json.Append('}').ToString();
        }

        private static string Xml(string attributes)
        {
            return "<tree " + attributes + " />";
        }

        /// <summary>Null when the user or the password is wrong, else the user's store.</summary>
        private static StubStore SignedIn(string user, string password)
        {
            StubStore store = new StubStore(user);
            if (!store.Exists || password == null) return null;
            string stored = store.Get("password");
            return password == stored || StubStore.Decode(password) == stored ? store : null;
        }

        private static string Answer(string method, string path, NameValueCollection form, string target, out string contentType)
        {
            contentType = "text/plain";
            string user = form["uid"] ?? form["username"], password = form["pwd"] ?? form["password"];
            StubStore store = SignedIn(user, password);
            switch (path)
            {
                case "/evs/getServerAddress":
                    StubStore account = new StubStore(user);
                    if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) return Xml("message=\"ERROR\" desc=\"INVALID PARAMETERS\"");
                    if (!account.Exists) return Xml("message=\"ERROR\" desc=\"INVALID USER\"");
                    if (store == null) return Xml("message=\"ERROR\" desc=\"INVALID PASSWORD\"");
                    if (store.Get("status") == "canceled") return Xml("message=\"ERROR\" desc=\"CANCELED\"");
                    if (store.Get("status") == "maintenance") return Xml("message=\"ERROR\" desc=\"ACCOUNT IS UNDER MAINTENANCE\"");
                    return Xml("message=\"SUCCESS\" cmdUtilityServer=\"localhost\" cmdUtilityServerIP=\"127.0.0.1\" webApiServer=\"localhost\" webApiServerIP=\"localhost\"");
                case "/evs/validateAccount":
                    if (store == null) return new StubStore(user).Exists ? "Invalid Password" : "Invalid Username";
                    string enctype = store.Get("enctype", "NOT SET");
                    return enctype == "NOT SET" ? Xml("configstatus=\"NOT SET\"") : Xml("configstatus=\"SET\" configtype=\"" + enctype + "\"");
                case "/evs/validatePvtKey":
                    if (store == null) return Xml("message=\"ERROR\" desc=\"INVALID USERNAME OR PASSWORD\"");
                    return store.Get("enctype") == "PRIVATE" && form["pvtkey"] == store.Get("pvtkey") ? Xml("message=\"SUCCESS\"") : Xml("message=\"ERROR\" desc=\"INVALID PRIVATE KEY\"");
                case "/evs/accountInfo":
                    contentType = "application/json";
                    if (store == null) return Json("error", "TRUE", "desc", "INVALID USERNAME OR PASSWORD");
                    List<string> info = new List<string> { "error", "false", "account_status", store.Get("status", "active"), "plan_type", store.Get("plan", "F"),
                        "pns_server", "localhost", "pns_server_ip", "127.0.0.1" };
                    if (form["access_token"] == "Y")
                        info.AddRange(new[] { "file_browser_url", "https://localhost/web/files?u=" + HttpUtility.UrlEncode(user), "public_link_url", "https://localhost/web/link?u=" + HttpUtility.UrlEncode(user) });
                    return Json(info.ToArray());
                case "/evs/computerStatus":
                    contentType = "application/json";
                    if (store == null) return Json("message", "ERROR", "desc", "INVALID USERNAME OR PASSWORD");
                    List<string> computers = Computers(store);
                    if (computers.Count == 0) return Json("message", "ERROR", "desc", "No computer found");
                    return Json("message", "SUCCESS", "status", computers.Contains(form["id"]) ? "1" : "0");
                case "/evs/linkComputer":
                    contentType = "application/json";
                    if (store == null) return Json("message", "ERROR", "desc", "INVALID USERNAME OR PASSWORD");
                    List<string> linked = Computers(store);
                    long bonus = linked.Count == 0 && store.Get("bonusgiven") != "yes" ? FirstLinkBonus : 0;
                    if (!linked.Contains(form["id"])) linked.Add(form["id"]);
                    store.Set("computers", string.Join(";", linked));
                    if (bonus > 0)
                    {
                        store.Set("totalquota", (long.Parse(store.Get("totalquota", "0")) + bonus).ToString());
                        store.Set("bonusgiven", "yes");
                    }
                    return Json("message", "SUCCESS", "space_added", bonus.ToString());
                case "/evs/unlinkComputer":
                    contentType = "application/json";
                    if (store == null) return Json("message", "ERROR", "desc", "INVALID USERNAME OR PASSWORD");
                    store.Set("computers", string.Join(";", Computers(store).Where(id => id != form["id"])));
                    return Json("message", "SUCCESS");
                case "/evs/publicLink":
                    contentType = "application/json";
                    if (store == null) return Json("error", "true", "desc", "INVALID USERNAME OR PASSWORD");
                    if (store.Get("enctype") == "PRIVATE") return Json("error", "true", "desc", "Encryption Key Not Stored");
                    string item = HttpUtility.UrlDecode(form["path"] ?? "");
                    if (!File.Exists(store.Local(item)) && !Directory.Exists(store.Local(item))) return Json("error", "true", "desc", "PATH NOT FOUND");
                    return Json("error", "false", "public_link", "https://localhost/l/" + user + "/" + StubStore.Encode(StubStore.Normalize(item)));
                case "/evs/getAccountQuota":
                    if (store == null) return Xml("message=\"ERROR\" desc=\"INVALID USERNAME OR PASSWORD\"");
                    return Xml("totalquota=\"" + store.Get("totalquota", "0") + "\" usedquota=\"" + store.UsedBytes() + "\"");
                case "/pns/broadcast":
                    File.AppendAllText(Path.Combine(StubStore.Root, "pns.log"), DateTime.Now.ToString("s") + " " + form["action"] + " " + form["payLoad"] + Environment.NewLine);
                    return "OK";
                case "/web/files":
                case "/web/link":
                    contentType = "text/html";
                    return "<html><body><h1>" + HttpUtility.HtmlEncode(path == "/web/files" ? "Web Access" : "Public link") + "</h1><p>"
                        + HttpUtility.HtmlEncode(HttpUtility.UrlDecode(target)) + "</p></body></html>";
                case "":
                    contentType = "text/html";
                    return "<html><body><h1>RenveNex</h1></body></html>";
            }
            return null;
        }

        private static List<string> Computers(StubStore store)
        {
            return store.Get("computers").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
