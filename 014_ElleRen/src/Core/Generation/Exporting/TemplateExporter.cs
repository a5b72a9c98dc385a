using System.IO;
using System.IO.Compression;
using ElleRen.Core.Generation.Templates;

namespace ElleRen.Core.Generation.Exporting
{
    /// <summary>
    /// Writes a source-code template as one file (.simtx) to hand on: a zip archive of the
    /// template's folder, its Main.simt and template files at the archive's root.
    /// </summary>
    public class TemplateExporter
    {
        private readonly Template template;

        public TemplateExporter(Template template)
        {
            this.template = template;
        }

        public void Export(string fileName)
        {
            string folder = Path.GetDirectoryName(template.FileName.Path);
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    string entryName = file.Substring(folder.Length).TrimStart('/', '\\').Replace('\\', '/');
                    using (Stream entry = archive.CreateEntry(entryName).Open())
                    using (FileStream source = File.OpenRead(file))
                    {
                        source.CopyTo(entry);
                    }
                }
            }
        }
    }
}
