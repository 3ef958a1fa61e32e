/*
 * Tests call RemoteServer through a .NET Remoting TCP proxy on loopback and check that each call's
 * arguments reach, and results come back from, handlers assigned on a separately constructed
 * instance. Url sets up the host on first use, and Proxy builds on it.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using WbcsIF;
using Xunit;

namespace Program.Tests.WbcsIF
{
    public class RemoteServerTests
    {
        /// <summary>
        /// Gate makes the first-use setup run once; _port staying 0 means the host is not yet
        /// registered.
        /// </summary>
        static readonly object Gate = new object();
        static int _port;

        // One host channel for the test run, on a free loopback port.
        static string Url()
        {
            lock (Gate)
            {
                if (_port == 0)
                {
                    // Port 0 lets the OS pick a free port, and the listener is stopped right away
                    // so the channel can bind it.
                    var l = new TcpListener(IPAddress.Loopback, 0);
                    l.Start();
                    _port = ((IPEndPoint)l.LocalEndpoint).Port;
                    l.Stop();
                    var props = new Hashtable { { "port", _port }, { "bindTo", "127.0.0.1" }, { "name", "testhost" } };
                    ChannelServices.RegisterChannel(new TcpChannel(props, null, null), false);
                    // SingleCall gives every remote call a new server object.
                    RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteServer), "RemoteServer", WellKnownObjectMode.SingleCall);
                }
                return "tcp://127.0.0.1:" + _port + "/RemoteServer";
            }
        }

        static RemoteServer Proxy()
        {
            var proxy = (RemoteServer)Activator.GetObject(typeof(RemoteServer), Url());
            // This confirms calls cross the channel and are not served by a local object.
            Assert.True(RemotingServices.IsTransparentProxy(proxy));
            return proxy;
        }

        [Fact]
        public void CommandArgumentsReachTheHandlerInOrder()
        {
            object[] got = null;
            new RemoteServer().TestJump = (s, e) => got = (object[])((RmObjEventArgs)e).Arguments;
            Proxy().JumpTest(new[] { 4, 7 }, 12);
            Assert.Equal(new[] { 4, 7 }, (int[])got[0]);
            Assert.Equal(12, (int)got[1]);
        }

        [Fact]
        public void GetGMemoryReturnsWhatTheHandlerStored()
        {
            new RemoteServer().GMemoryGet = (s, e) =>
            {
                var a = (object[])((RmObjEventArgs)e).Arguments;
                ((RemoteServer)s).Object = (string)a[0] + ":" + (int)a[1];
            };
            // The handler builds "SN9" + ":" + 3, which is "SN9:3".
            Assert.Equal("SN9:3", Proxy().GetGMemory("SN9", 3));
        }
    }
}
