/*
 * Starts the stub web server as a child process on a port found free and waits until it reports
 * listening. It hands out tool configurations that point at the server and kills the server on
 * Dispose. As an xUnit class fixture, it lives for all the tests of one class.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace RALVIDOR.Cloud.ExtAPIDemo.Tests
{
    /// <summary>
    /// Starts the stand-in FRC Events API server (stubs/FrcEventsApi) on a free loopback port
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public const string Username = "tester";
        public const string Token = "s3cret";

        private readonly Process process;

        /// <summary>
        /// Address to set as the tool's BaseAddress
        /// </summary>
        public string BaseAddress { get; }

        public StandInServer()
        {
            // Port 0 lets the system pick a free port. The listener is stopped so the server can
            // bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseAddress = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            listener.Stop();

            process = Process.Start(new ProcessStartInfo("dotnet", $"FrcEventsApi.dll --urls {BaseAddress} --user {Username} --token {Token}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true
            });
            var listening = new TaskCompletionSource();
            process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null && e.Data.Contains("Now listening on"))
                {
                    listening.TrySetResult();
                }
            };
            process.BeginOutputReadLine();
            // ASP.NET Core prints "Now listening on" once the server accepts requests. The wait
            // returns after at most 60 seconds either way.
            listening.Task.Wait(TimeSpan.FromSeconds(60));
        }

        /// <summary>
        /// A complete tool configuration for this server, with the AuthorizationKey made from the token given
        /// </summary>
        public ToolConfig Config(string token = Token, string year = "2020", string outputDirectory = "")
        {
            return new ToolConfig
            {
                BaseAddress = BaseAddress,
                Year = year,
                Username = Username,
                AuthorizationToken = token,
                AuthorizationKey = HelperFunctions.Base64Encode(Username + ":" + token),
                ResponseObjectOutputFileDirectory = outputDirectory
            };
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, not only the dotnet host.
            process.Kill(true);
            process.Dispose();
        }
    }
}
