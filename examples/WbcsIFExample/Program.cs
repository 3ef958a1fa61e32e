using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using WbcsIF;

namespace WbcsIFExample
{
    /// <summary>
    /// WbcsIF round trip: "host" publishes a RemoteServer on 127.0.0.1 and prints every command
    /// that arrives; "client" calls commands through the proxy and prints what came back.
    /// Without a role, the example starts the host in this process and a client in a second one.
    /// Usage: WbcsIFExample.exe [host|client] [port]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string role = args.Length > 0 ? args[0] : "both";
            // int.Parse throws on a non-numeric port argument. Without one, FreePort picks the
            // port.
            int port = args.Length > 1 ? int.Parse(args[1]) : FreePort();
            // Any role other than client or host, including none, runs both sides.
            if (role == "client")
            {
                RunClient(port);
                return 0;
            }
            StartHost(port);
            if (role == "host")
            {
                Console.WriteLine("host: listening on 127.0.0.1:" + port + ", press Enter to stop");
                Console.ReadLine();
                return 0;
            }
            // Under Mono the running module is the runtime, so the client is started as the
            // runtime with the assembly path and arguments. Otherwise the assembly is started
            // directly.
            var self = Process.GetCurrentProcess().MainModule.FileName;
            var exe = typeof(Program).Assembly.Location;
            var psi = new ProcessStartInfo(self, "\"" + exe + "\" client " + port) { UseShellExecute = false };
            if (!self.EndsWith("mono", StringComparison.OrdinalIgnoreCase) && !self.Contains("mono-sgen"))
                psi = new ProcessStartInfo(exe, "client " + port) { UseShellExecute = false };
            using (var client = Process.Start(psi))
            {
                client.WaitForExit();
                return client.ExitCode;
            }
        }

        static int FreePort()
        {
            // Port 0 lets the OS pick an unused port. It is read back and the listener released,
            // so the host can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void StartHost(int port)
        {
            var props = new Dictionary<string, object> { { "port", port }, { "bindTo", "127.0.0.1" }, { "name", "host" } };
            ChannelServices.RegisterChannel(new TcpChannel(props, null, null), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteServer), "RemoteServer", WellKnownObjectMode.Singleton);
            var rs = new RemoteServer();
            rs.ServerVersion = "1.0";
            rs.SnList = new List<string> { "SN001" };
            rs.TestRun = (s, e) => Print("RunTest", e);
            rs.TestJump = (s, e) => Print("JumpTest", e);
            rs.FilterCountSet = (s, e) => Print("SendFilterCount", e);
            rs.GMemoryGet = (s, e) =>
            {
                Print("GetGMemory", e);
                // For the client's call GetGMemory("SN001", 3), the arguments are a string and an
                // int, and the handler stores "SN001 memory #3" in the sender's Object.
                var a = (object[])((RmObjEventArgs)e).Arguments;
                ((RemoteServer)s).Object = (string)a[0] + " memory #" + (int)a[1];
            };
        }

        static void Print(string command, EventArgs e)
        {
            var parts = new List<string>();
            foreach (object arg in (object[])((RmObjEventArgs)e).Arguments)
                parts.Add(arg is int[] ? "[" + string.Join(",", (int[])arg) + "]" : Convert.ToString(arg));
            Console.WriteLine("host: " + command + "(" + string.Join(", ", parts) + ")");
        }

        static void RunClient(int port)
        {
            // Port 0 gives the client's channel an OS-chosen port, so it does not clash with the
            // host's.
            ChannelServices.RegisterChannel(new TcpChannel(0), false);
            var rs = (RemoteServer)Activator.GetObject(typeof(RemoteServer), "tcp://127.0.0.1:" + port + "/RemoteServer");
            Console.WriteLine("client: ServerVersion = " + rs.ServerVersion + ", SnList = " + string.Join(",", rs.SnList));
            rs.RunTest(new[] { 1, 2 }, "report-A");
            rs.JumpTest(new[] { 3 }, 5);
            rs.SendFilterCount("SN001", 16u);
            Console.WriteLine("client: GetGMemory(\"SN001\", 3) = " + rs.GetGMemory("SN001", 3));
        }
    }
}
