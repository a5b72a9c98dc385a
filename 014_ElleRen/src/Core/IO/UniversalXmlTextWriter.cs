using System.IO;
using System.Text;
using System.Xml;

namespace ElleRen.Core.IO
{
    /// <summary>
    /// An XML writer into a file of the application profile: what is written is kept in memory
    /// and saved through the profile when the writer closes.
    /// </summary>
    public class UniversalXmlTextWriter : XmlTextWriter
    {
        private readonly ApplicationProfile profile;
        private readonly GarreTixPath path;
        private readonly MemoryStream stream;
        private bool saved;

        public UniversalXmlTextWriter(ApplicationProfile profile, GarreTixPath path, Encoding encoding)
            : this(profile, path, new MemoryStream(), encoding)
        {
        }

        private UniversalXmlTextWriter(ApplicationProfile profile, GarreTixPath path, MemoryStream stream, Encoding encoding)
            : base(stream, encoding)
        {
            this.profile = profile;
            this.path = path;
            this.stream = stream;
        }

        public override void Close()
        {
            if (!saved)
            {
                saved = true;
                Flush();
                profile.SaveByteFile(path, stream.ToArray());
            }
            base.Close();
        }
    }
}
