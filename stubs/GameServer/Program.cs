// Game server stand-in: entry point, listens on http://127.0.0.1:<port>/ (first argument, default 8787) until Ctrl+C, SIGTERM or POST /control/stop.
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8787;
            string prefix = "http://127.0.0.1:" + port + "/";

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();

            // Ctrl+C (SIGINT) or SIGTERM: stop listening, the loop below ends.
            Action<PosixSignalContext> stop = signal =>
            {
                signal.Cancel = true;
                listener.Stop();
            };
            using PosixSignalRegistration onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, stop);
            using PosixSignalRegistration onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop);

            Server server = new Server();
            Console.WriteLine("Game server stand-in listening on " + prefix);

            while (listener.IsListening && !server.StopRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                server.Handle(context);
            }

            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
            Console.WriteLine("Game server stand-in stopped");
            return 0;
        }
    }
}
