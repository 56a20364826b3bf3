// Stand-in for the sync service that runs beside the tray, which can't be had here.
//   syncservice --user <id>              listens on the service's pipe and prints each message
//                                        that the program sends (1000, 2000, TBIPC101-103, ...);
//                                        writes the user's SelSyncServer.config (the server's
//                                        folders, from the store) at start and on each message.
//   syncservice --send "code||text[||path]"   sends one status message to the program's pipe.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Security;
using System.Text;

namespace RenveNexStubs
{
    public static class SyncService
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--send") return Send(args[1]);
            if (args.Length == 2 && args[0] == "--user") return Listen(args[1]);
            Console.Error.WriteLine("usage: syncservice --user <id> | --send \"code||text[||path]\"");
            return 2;
        }

        private static int Send(string message)
        {
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "RenveNexReceiver" + Environment.UserName, PipeDirection.Out))
            {
                pipe.Connect(5000);
                byte[] bytes = Encoding.UTF8.GetBytes(message);
                pipe.Write(bytes, 0, bytes.Length);
            }
            Console.WriteLine("sent: " + message);
            return 0;
        }

        private static int Listen(string user)
        {
            WriteServerFolders(user);
            Console.WriteLine("sync service stand-in listening for " + user);
            while (true)
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream("RenveNexService" + Environment.UserName, PipeDirection.In, 1))
                {
                    pipe.WaitForConnection();
                    using (StreamReader reader = new StreamReader(pipe, Encoding.UTF8))
                        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " received: " + reader.ReadToEnd());
                }
                WriteServerFolders(user);
            }
        }

        /// <summary>The store's folders of the sync folder (not Out of Box), "\"-separated, as the program reads them.</summary>
        private static void WriteServerFolders(string user)
        {
            StubStore store = new StubStore(user);
            if (!Directory.Exists(store.FilesFolder)) return;
            string outOfBox = Path.Combine(store.FilesFolder, "Out of Box");
            IEnumerable<string> folders = Directory.GetDirectories(store.FilesFolder, "*", SearchOption.AllDirectories)
                .Where(folder => folder != outOfBox && !folder.StartsWith(outOfBox + Path.DirectorySeparatorChar))
                .Select(folder => folder.Substring(store.FilesFolder.Length + 1).Replace('/', '\\'))
                .OrderBy(folder => folder, StringComparer.Ordinal);
            StringBuilder config = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n    <add key=\"©\" value=\"©\" />\n");
            foreach (string folder in folders)
                config.Append("    <add key=\"").Append(SecurityElement.Escape(folder)).Append("\" value=\"0\" />\n");
            config.Append("  </appSettings>\n</configuration>\n");
            string userFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RenveNex"), user);
            Directory.CreateDirectory(userFolder);
            File.WriteAllText(Path.Combine(userFolder, "SelSyncServer.config"), config.ToString(), new UTF8Encoding(true));
        }
    }
}
