using ElleRen.Properties;
using Xunit;

namespace Tests.Program
{
    public class SettingsStartTests
    {
        /// <summary>
        /// The first start (a new settings store: upgraded and saved) keeps every default, read back from the store.
        /// </summary>
        [Fact]
        public void FirstStartKeepsTheDefaults()
        {
            Settings.Default.Reset();
            MainWindowTests.StartBehindTheChecks();
            Settings.Default.Reload();

            Assert.Equal("http://localhost/updates/", Settings.Default.UpdateServerAddress);
            Assert.Equal("127.0.0.1:8080", Settings.Default.ServerAddress);
            Assert.Equal("mm", Settings.Default.DefaultDiagramSizeUnit);
        }
    }
}
