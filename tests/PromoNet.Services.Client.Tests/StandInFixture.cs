/*
 * Sets up an xUnit collection fixture that starts two stub servers before the tests run and stops
 * them afterwards. Both servers use the configured auth token, but each serves its own new
 * temporary folder. Property initializers create the folders before the constructor starts the
 * servers, and Dispose deletes them only after the servers are disposed.
 */
using System;
using System.IO;
using ServicesStub;
using Xunit;

namespace PromoNet.Services.Client.Tests
{
    /// <summary>
    /// Starts the services stand-in at the address the App.config names, and a second one for the
    /// FileService override, each with its own files folder.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        public string FilesFolder { get; } = NewFolder();
        public string OverrideFilesFolder { get; } = NewFolder();
        public PromoNetClientSection Config { get; } = PromoNetClientSection.LoadFromConfig();
        private readonly StubServer main;
        private readonly StubServer overridden;

        public StandInFixture()
        {
            main = Start(Config.Domain, FilesFolder);
            // Expects at least one override entry and uses only the first.
            overridden = Start(Config.Overrides[0].Domain, OverrideFilesFolder);
        }

        private StubServer Start(string domain, string folder)
        {
            // The port is the piece after the first colon, so "localhost:8085" gives 8085. A
            // domain with no colon throws.
            var server = new StubServer(int.Parse(domain.Split(':')[1]), Config.AuthToken, folder, null);
            server.Start();
            return server;
        }

        private static string NewFolder()
        {
            // A random file name under the temp path gives each fixture instance distinct folders.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void Dispose()
        {
            main.Dispose();
            overridden.Dispose();
            // The recursive delete also removes any files the servers wrote.
            Directory.Delete(FilesFolder, true);
            Directory.Delete(OverrideFilesFolder, true);
        }
    }

    [CollectionDefinition("stand-in")]
    public class StandInCollection : ICollectionFixture<StandInFixture> { }
}
