using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace ElleRen.Core.CommandProcessing.Macros
{
    /// <summary>
    /// The macros of the user's profile (its Macros folder, *.simm), offered in every project;
    /// listed once, on first use.
    /// </summary>
    public static class GlobalMacros
    {
        private static List<MacroLink> macros;

        public static string Folder => Path.Combine(ApplicationPaths.Instance.ProfilePath, "Macros");

        public static List<MacroLink> Macros
        {
            get
            {
                if (macros == null)
                {
                    macros = Directory.Exists(Folder)
                        ? Directory.GetFiles(Folder, "*.simm").Select(MacroLink.Load).Where(x => x != null).ToList()
                        : new List<MacroLink>();
                }
                return macros;
            }
        }
    }

    /// <summary>
    /// A macro file, known by its name until it is loaded to run.
    /// </summary>
    public class MacroLink
    {
        public string FileName { get; }

        public string Name { get; }

        public MacroLink(string fileName, string name)
        {
            FileName = fileName;
            Name = name;
        }

        /// <summary>
        /// The link to the file, named by the macro's name (the file's name when it has none); null
        /// for a file that is no macro.
        /// </summary>
        public static MacroLink Load(string fileName)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(fileName))
                {
                    reader.MoveToContent();
                    string name = reader.GetAttribute("name");
                    return new MacroLink(fileName, string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(fileName) : name);
                }
            }
            catch (XmlException)
            {
                return null;
            }
        }

        public MacroProgram LoadMacro()
        {
            return MacroProgram.Load(FileName);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
