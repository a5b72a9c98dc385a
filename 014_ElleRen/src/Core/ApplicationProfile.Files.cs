using System.IO;
using System.Threading.Tasks;
using GarreTix.Common.Utils;

namespace ElleRen.Core
{
    public partial class ApplicationProfile
    {
        /// <summary>
        /// Opens the file in the program that the system gives its kind.
        /// </summary>
        public Task OpenFileAsync(GarreTixPath path)
        {
            return Task.Run(() => NetCoreUtils.OpenUrlInBrowser(LocalPath(path)));
        }

        /// <summary>
        /// Copies the file to the target outside the profile, replacing a file that is there.
        /// </summary>
        public Task ExportFileToAsync(GarreTixPath path, string targetFileName)
        {
            return Task.Run(() => File.Copy(LocalPath(path), targetFileName, true));
        }
    }
}
