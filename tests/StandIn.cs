using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// The library keeps its attribute mapping in static lists, as a COM caller calls it one job at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorsaVex.Tests
{
    /// <summary>
    /// Starts stubs/standin_server.py on a free loopback port for the tests that share it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process process;
        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;

        /// <summary>
        /// WebServicesCriteria elements that point a NorsaVex job at the PelleRa stand-in.
        /// </summary>
        public string PelleRa(string password = "api-secret") =>
            $"<VendorEndpoint>{Url}/public-api/</VendorEndpoint><APIUsername>api.user</APIUsername><APIPassword>{password}</APIPassword>" +
            "<LocationTimeZone>Eastern Standard Time</LocationTimeZone>";

        public StandIn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(RepoRoot, "stubs", "standin_server.py")}\" {Port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            process.StandardOutput.ReadLine();
        }

        public static string RepoRoot
        {
            get
            {
                var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(folder.FullName, "stubs")))
                    folder = folder.Parent;
                return folder.FullName;
            }
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }
}
