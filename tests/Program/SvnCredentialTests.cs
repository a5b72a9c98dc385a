/*
 * Stores one login for a repository address under a temporary profile folder, then reads it back
 * through a second manager that loads from disk. It checks the user name and password, that an
 * unknown address gives null, and that the password text does not appear in the profile's
 * Svn/Credentials.xml. The global profile path is swapped for the test and restored in finally.
 */
using System.IO;
using ElleRen;
using ElleRen.Svn;
using Xunit;

namespace Tests.Program
{
    public class SvnCredentialTests
    {
        [Fact]
        public void StoredLoginComesBackAfterLoadingAndItsPasswordIsNotWrittenPlain()
        {
            string profile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string previousProfile = ApplicationPaths.Instance.ProfilePath;
            ApplicationPaths.Instance.ProfilePath = profile;
            try
            {
                // A separate manager instance writes the login, so the one that reads it can only
                // find it by loading the stored file.
                new SvnCredentialManager().AddCredentials("svn://localhost/repo", "anna", "s3cret-pass");

                var manager = new SvnCredentialManager();
                manager.Load();
                var credential = manager.GetCredentials("svn://localhost/repo");

                Assert.Equal("anna", credential.UserName);
                Assert.Equal("s3cret-pass", credential.Password);
                Assert.Null(manager.GetCredentials("svn://localhost/other"));
                Assert.DoesNotContain("s3cret-pass", File.ReadAllText(Path.Combine(profile, "Svn", "Credentials.xml")));
            }
            finally
            {
                ApplicationPaths.Instance.ProfilePath = previousProfile;
                Directory.Delete(profile, true);
            }
        }
    }
}
