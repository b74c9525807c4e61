/*
 * Runs DataLib's Wikipedia lookups against a local server process that is started once for the
 * test class and reached through the default web proxy. WikipediaServer picks a free port, starts
 * the server, waits for it to accept connections and sets the proxy. The tests then check the
 * results for a known page, for a page with icons before its picture, and for a missing page.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using DataLib;
using Xunit;

namespace DataLib.Tests
{
    /// <summary>
    /// Starts the Wikipedia stand-in on a free loopback port and points WebClient's proxy at it.
    /// </summary>
    public class WikipediaServer : IDisposable
    {
        private Process server;

        public WikipediaServer()
        {
            // Port 0 lets the system pick a free loopback port, which is read and then released so
            // the server can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "Wikipedia.dll " + port);
            start.WorkingDirectory = AppContext.BaseDirectory;
            // Sets the server's default log level to Warning so that its output stays quiet.
            start.Environment["Logging__LogLevel__Default"] = "Warning";
            server = Process.Start(start);
            // Tries to connect every 100 ms for up to about 30 seconds, then goes on even if the
            // server never answered.
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Dispose();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Requests that use the default proxy now go to the local server instead of the
            // network.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    public class WikipediaTests : IClassFixture<WikipediaServer>
    {
        [Fact]
        public void LooksUpThePictureAndTheFirstSentences()
        {
            Assert.Equal("http://upload.wikimedia.org/wikipedia/commons/thumb/3/3c/New_York_State_Capitol.jpg/250px-New_York_State_Capitol.jpg",
                DataBase.GetImageFromWikipedia("new york"));
            Assert.Equal("New York is a state in the northeastern United States. Its capital is Albany, and its rivers, the Hudson  the Mohawk, meet north of it",
                DataBase.GetInfoFromWikipedia("new york"));
        }

        [Fact]
        public async Task SkipsTheIconsBeforeThePicture()
        {
            // WaitAsync turns a lookup that never returns into a failure after 30 seconds instead
            // of a hung test run.
            Assert.Equal("http://upload.wikimedia.org/wikipedia/commons/e/e1/Full_Moon.jpg",
                await Task.Run(() => DataBase.GetImageFromWikipedia("moon")).WaitAsync(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void AnUnknownSubjectGivesErrorAndNoText()
        {
            Assert.Equal("Error", DataBase.GetImageFromWikipedia("no such subject"));
            Assert.Equal("", DataBase.GetInfoFromWikipedia("no such subject"));
        }
    }
}
