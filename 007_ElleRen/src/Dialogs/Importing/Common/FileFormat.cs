/*
 * Names a file type and its extensions, which the open-file dialog filter turns into *.ext
 * patterns.
 */
namespace ElleRen.Dialogs.Importing.Common
{
    public class FileFormat
    {
        public string FormatName { get; set; }

        public string[] Extensions { get; set; }

        public FileFormat(string formatName, params string[] extensions)
        {
            this.FormatName = formatName;
            this.Extensions = extensions;
        }
    }
}
