/*
 * Points the server repository root at a new temporary folder and writes a server key file whose
 * content holds no valid licence, then loads the licence files. With the main licence invalid, a
 * known edition gets no floating licence (null). An unknown edition name is still rejected with
 * ArgumentException.
 */
using System;
using System.IO;
using ElleRen;
using EvnoRio.Service.FloatingLicenses;
using Xunit;

namespace Tests.Server
{
    public class ServerLicenseRepositoryTests
    {
        [Fact]
        public void AServerWithoutAValidLicenceGivesNoFloatingLicence()
        {
            ApplicationPaths.Instance.ServerRepositoryRootPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var repository = new ServerLicenseRepository();
            Directory.CreateDirectory(repository.GetLicenseFolder());
            File.WriteAllText(Path.Combine(repository.GetLicenseFolder(), "ServerLicense.key"), "<license />");

            repository.LoadLicenseFiles();

            Assert.False(repository.IsMainLicenseValid());
            Assert.Null(repository.AcquireFloatingLicense("client-1", "Professional", "1.0", DateTime.Today));
            Assert.Throws<ArgumentException>(() => repository.AcquireFloatingLicense("client-1", "NoSuchEdition", "1.0", DateTime.Today));
        }
    }
}
