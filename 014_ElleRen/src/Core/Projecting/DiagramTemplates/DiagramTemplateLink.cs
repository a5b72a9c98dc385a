using System.Drawing;
using System.Xml;
using ElleRen.Core.Exporting.Images;

namespace ElleRen.Core.Projecting.DiagramTemplates
{
    /// <summary>
    /// A template of the library as listed before it is read whole: its file, id, name and the
    /// type name of its diagram; the preview is drawn when first asked for.
    /// </summary>
    public class DiagramTemplateLink
    {
        private Image preview;

        public DiagramTemplateLink(string fileName)
        {
            FileName = fileName;
            using (XmlReader reader = XmlReader.Create(fileName))
            {
                reader.MoveToContent();
                Uid = reader.GetAttribute("uid");
                Name = reader.GetAttribute("name");
                DiagramType = reader.GetAttribute("diagram-type");
            }
        }

        public string FileName { get; }

        public string Uid { get; }

        public string Name { get; }

        /// <summary>The type name of the template's diagram.</summary>
        public string DiagramType { get; }

        public Image Preview => preview ??= BitmapDiagramExporter.GetThumbnail(LoadTemplate().Diagram, new Size(160, 80), 96);

        public DiagramTemplate LoadTemplate()
        {
            return DiagramTemplate.Load(FileName);
        }
    }
}
