using System.IO;
using System.IO.Compression;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Generation.Templates;

namespace ElleRen.Core.Generation.Importing
{
    /// <summary>
    /// Reads a template file written by the template exporter (.simtx) into the source-code
    /// templates folder: its files go into the folder of the template's language and id (the
    /// archive's name when the template has no id), replacing the files of the same names.
    /// </summary>
    public class TemplateImporter
    {
        public Template Import(string fileName)
        {
            using (ZipArchive archive = new ZipArchive(File.OpenRead(fileName), ZipArchiveMode.Read))
            {
                ZipArchiveEntry main = archive.GetEntry("Main.simt");
                if (main == null)
                    throw new InvalidDataException("Main.simt is missing in " + fileName);
                Template meta;
                using (Stream stream = main.Open())
                {
                    meta = Template.LoadFromXDocument(XDocument.Load(stream));
                }
                string id = string.IsNullOrWhiteSpace(meta.Id) ? Path.GetFileNameWithoutExtension(fileName) : meta.Id;
                string folder = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, IOUtils.GetCorrectFileName(meta.Language ?? ""), IOUtils.GetCorrectFileName(id));
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (string.IsNullOrEmpty(entry.Name))
                        continue;
                    string target = Path.Combine(folder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream source = entry.Open())
                    using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                    {
                        source.CopyTo(output);
                    }
                }
                return Template.Load(Path.Combine(folder, "Main.simt"));
            }
        }
    }
}
