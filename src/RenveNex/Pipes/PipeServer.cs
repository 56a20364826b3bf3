using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace RenveNex.Pipes
{
    /// <summary>
    /// The named pipe on which the sync service sends its status messages to the tray. Each
    /// connection carries one message, read to its end and handed on by MessageReceived.
    /// </summary>
    public class PipeServer
    {
        private const string PipePrefix = @"\\.\pipe\";
        private Thread listenThread;

        /// <summary>The pipe's name, with or without the \\.\pipe\ prefix.</summary>
        public string PipeName { get; set; }

        public bool Running { get; private set; }

        public event Action<string> MessageReceived;

        public void Start()
        {
            string name = PipeName.StartsWith(PipePrefix) ? PipeName.Substring(PipePrefix.Length) : PipeName;
            Running = true;
            listenThread = new Thread(() => Listen(name));
            listenThread.IsBackground = true;
            listenThread.Start();
        }

        private void Listen(string name)
        {
            while (Running)
            {
                try
                {
                    using (NamedPipeServerStream pipe = new NamedPipeServerStream(name, PipeDirection.In, 1))
                    {
                        pipe.WaitForConnection();
                        using (MemoryStream message = new MemoryStream())
                        {
                            pipe.CopyTo(message);
                            string text = Encoding.UTF8.GetString(message.ToArray());
                            if (text.Length > 0 && MessageReceived != null) MessageReceived(text);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceWriter.WriteFailureTrace("Pipe server " + name + ": " + ex.Message);
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
