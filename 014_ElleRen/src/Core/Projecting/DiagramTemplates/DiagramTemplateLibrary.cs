using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElleRen.Core.Projecting.DiagramTemplates
{
    /// <summary>The diagram templates in the profile's diagram templates folder.</summary>
    public class DiagramTemplateLibrary
    {
        private List<DiagramTemplateLink> templates;

        private static DiagramTemplateLibrary defaultLibrary;

        /// <summary>The library of the profile's folder; a new one when the profile's folder has changed.</summary>
        public static DiagramTemplateLibrary Default => defaultLibrary?.Folder == ApplicationPaths.Instance.DiagramTemplatesPath
            ? defaultLibrary
            : defaultLibrary = new DiagramTemplateLibrary(ApplicationPaths.Instance.DiagramTemplatesPath);

        public DiagramTemplateLibrary(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }

        public IList<DiagramTemplateLink> Templates => templates ??= Directory.Exists(Folder)
            ? Directory.GetFiles(Folder, "*.simdgt").Select(x => new DiagramTemplateLink(x)).ToList()
            : new List<DiagramTemplateLink>();

        /// <summary>The template of that id; null where the library has none.</summary>
        public DiagramTemplate LoadTemplate(string uid)
        {
            return Templates.FirstOrDefault(x => x.Uid == uid)?.LoadTemplate();
        }

        /// <summary>Lists a template saved to a file; one in the library's folder replaces its old entry.</summary>
        public void AddTemplate(DiagramTemplate template)
        {
            string file = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.simdgt").FirstOrDefault(x => Path.GetFileNameWithoutExtension(x) == template.Name) : null;
            if (file == null)
                return;
            Templates.Remove(Templates.FirstOrDefault(x => x.FileName == file));
            Templates.Add(new DiagramTemplateLink(file));
        }
    }
}
