/*
 * Checks a configured update server for newer releases and downloads them. CheckForUpdatesAsync
 * reads updates.xml from updates.zip and keeps updates newer than CurrentVersion whose release
 * date is within the license date the constructor reads. DownloadUpdatesAsync merges the files of
 * the chosen updates, downloads each one into DownloadTargetPath and writes .delete markers for
 * removed ones. It raises ProgressChanged per download and Completed at the end.
 * GetDestinationPath keeps every written path inside the target folder.
 */
using ElleRen.Core.Licensing;
using ElleRen.Licensing;
using ElleRen.Core;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ElleRen.AutoUpdate;

public class UpdateDownloader
{
    /// <summary>
    /// Parsed once at construction from the running application's version string; the Version
    /// constructor throws if that string is not a valid version.
    /// </summary>
    private Version currentVersion = new Version(ApplicationInfo.GetCurrentVersion());
    private DateTime licenseValidToDate = new DateTime(2023, 12, 31);

    // The update server is a setting (UpdateServerAddress), by default on this machine.
    private static string UpdateBaseUrl => Settings.Default.UpdateServerAddress;
    /// <summary>
    /// The archive and every file URL are joined to the base address by plain concatenation, so the
    /// setting needs its trailing slash.
    /// </summary>
    private static string UpdateUrl => UpdateBaseUrl + "updates.zip";

    public Version CurrentVersion
    {
        get { return currentVersion; }
        set { currentVersion = value; }
    }

    public DateTime LicenseValidToDate
    {
        get { return licenseValidToDate; }
        set { licenseValidToDate = value; }
    }

    public event EventHandler Completed;
    protected virtual void OnCompleted(EventArgs e)
    {
        Completed?.Invoke(this, e);
    }

    public event DownloadProgressChangedEventHandler ProgressChanged;
    protected virtual void OnProgressChanged(DownloadProgressChangedEventArgs e)
    {
        ProgressChanged?.Invoke(this, e);
    }



    public string DownloadTargetPath { get; set; }

    public UpdateDownloader()
    {
        SetDefaultLicenseValidToDate();
    }

    /// <summary>
    /// An end date set on the license key wins; when the key has none, the file-wide date applies.
    /// </summary>
    private void SetDefaultLicenseValidToDate()
    {
        LicenseFile file = License.GetLicenseFile(Settings.Default.LicenseFilePath);
        LicenseFileKey key = file.GetLicenseByID(Settings.Default.LicenseID);
        licenseValidToDate = key.ToDate ?? file.ToDate;
    }

    public async Task<UpdateCheckResult> CheckForUpdatesAsync()
    {
        using var client = new HttpClient();
        using var responseStream = await client.GetStreamAsync(UpdateUrl);

        // Create a memory stream to hold the decompressed XML
        using var memoryStream = new MemoryStream();

        // Open ZIP archive from the response
        using (var zipArchive = new ZipArchive(responseStream, ZipArchiveMode.Read))
        {
            var entry = zipArchive.GetEntry("updates.xml");
            if (entry == null)
            {
                throw new Exception("Couldn't find updates.xml in ZIP file.");
            }

            // Copy the entry stream to memory stream
            using (var entryStream = entry.Open())
            {
                await entryStream.CopyToAsync(memoryStream);
            }
        }

        // Reset memory stream position
        memoryStream.Position = 0;

        // Load XML from memory stream
        var xmlDocument = XDocument.Load(memoryStream);

        // This query is lazy: updates released after the license date are dropped here, and the
        // rest are built only when the version filter below enumerates them. Dates are parsed with
        // the current culture.
        var updates = xmlDocument.Descendants("update")
            .Where(u => DateTime.Parse(u.Element("releaseDate").Value) <= licenseValidToDate)
            .Select(u => new SoftwareUpdate
            {
                Version = new Version(u.Element("version").Value),
                Info = u.Element("info").Value,
                ReleaseDate = DateTime.Parse(u.Element("releaseDate").Value),
                ChangedFiles = u.Element("changedFiles")
                                .Elements("file")
                                .Select(f => new FileUpdate
                                {
                                    Name = f.Element("name").Value,
                                    Url = f.Element("url").Value
                                })
                                .ToList()
            });

        var result = new UpdateCheckResult();
        // Example: at current version 2.1, with releases 2.0, 2.1 and 2.2 all within the license,
        // only 2.2 is kept.
        result.Updates = updates.Where(u => u.Version > currentVersion).ToList();
        // Every update is checked regardless of version, so this is true whenever any release lies
        // beyond the license date, even one older than the running version.
        result.UnlicensedUpdatesExists = xmlDocument.Descendants("update").Any(x => DateTime.Parse(x.Element("releaseDate").Value) > licenseValidToDate);
        return result;
    }
    public async Task DownloadUpdatesAsync(IEnumerable<SoftwareUpdate> updates)
    {
        // Equal path and URL pairs collapse into one entry, so a file changed identically by
        // several updates is downloaded once. A null URL marks a deletion.
        var allChangedFiles = new HashSet<(string, string)>(); // first is file path, second is url

        foreach (var update in updates.OrderBy(x => x.Version))
        {
            if (update.DeletedFiles != null)
            {
                foreach (var file in update.DeletedFiles)
                {
                    allChangedFiles.Add((file, null));
                }
            }
            if (update.ChangedFiles != null)
            {
                foreach (var file in update.ChangedFiles)
                {
                    allChangedFiles.Add((file.Name, file.Url));
                }
            }
        }

        int i = 0;
        foreach (var file in allChangedFiles)
        {
            if (file.Item2 != null)
            {
                var destinationPath = GetDestinationPath(file.Item1);
                await DownloadFileAsync(UpdateBaseUrl + file.Item2, destinationPath);
                i++;
                OnProgressChanged(new DownloadProgressChangedEventArgs(i, allChangedFiles.Count));
            } else
            {
                // Nothing is deleted here; an empty marker file named after the target with
                // .delete appended is written instead.
                var destinationPath = GetDestinationPath(file.Item1 + ".delete");
                File.WriteAllText(destinationPath, "");
            }
        }
        OnCompleted(new EventArgs());
    }
    /// <summary>
    /// Resolves a relative path under the target folder and throws when the result escapes it.
    /// Example: with target C:\App, "..\x.dll" resolves to C:\x.dll, which does not start with
    /// C:\App\, so it throws. The appended separator also stops C:\AppX\y.dll from counting as
    /// inside C:\App.
    /// </summary>
    private string GetDestinationPath(string relativePath)
    {
        string combined = Path.Combine(DownloadTargetPath, relativePath);
        string basePath = string.IsNullOrEmpty(DownloadTargetPath)
            ? Directory.GetCurrentDirectory()
            : Path.GetFullPath(DownloadTargetPath);
        if (!(basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) || basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString())))
            basePath += Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(combined);
        if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            throw new InvalidDataException("Update file path is outside the target folder: " + relativePath);
        return fullPath;
    }
    /// <summary>
    /// Fetches a zipped file into a uniquely named temp archive, extracts its entries to the given
    /// path with overwrite, and removes the temp file afterwards. Exceptions from download or
    /// extraction stop here, so the caller moves on to the next file and still counts this one.
    /// </summary>
    private async Task DownloadFileAsync(string url, string path)
    {
        string tempZipPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");

        try
        {
            using (var client = new HttpClient())
            {
                var bytes = await client.GetByteArrayAsync(url);
                await Task.Run(() => File.WriteAllBytes(tempZipPath, bytes));
            }

            using (var archive = ZipFile.OpenRead(tempZipPath))
            {
                foreach (var entry in archive.Entries)
                {
                    entry.ExtractToFile(path, overwrite: true);
                }
            }
        }
        catch
        {
            // download or extraction failed
        }
        finally
        {
            // Errors while removing the temp file are ignored, so nothing is thrown out of the
            // finally block.
            try { File.Delete(tempZipPath); } catch { }
        }
    }

}
