using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using ElleRen.Core.MetaModel;

namespace ElleRen.Core.Projecting.Stereotypes
{
    /// <summary>
    /// The stereotypes that the user gave to each element kind, kept in the profile's lists folder
    /// (stereotypes.xml: a "type" element per kind, with a "stereotype" child per name) and offered
    /// for elements of that kind.
    /// </summary>
    public class StereotypeManager
    {
        private static StereotypeManager instance;
        private readonly Dictionary<string, List<string>> stereotypesByType = new Dictionary<string, List<string>>(StringComparer.Ordinal);
        private bool loaded;

        public static StereotypeManager Instance => instance ??= new StereotypeManager();

        private static string FileName => Path.Combine(ApplicationPaths.Instance.ListsPath, "stereotypes.xml");

        /// <summary>Every stereotype given to any kind, each once.</summary>
        public IEnumerable<Stereotype> AllStereotypes
        {
            get
            {
                EnsureLoaded();
                return stereotypesByType.Values.SelectMany(x => x).Distinct().OrderBy(x => x).Select(x => new Stereotype(x));
            }
        }

        /// <summary>The names of every stereotype kept in the catalogue.</summary>
        public static IEnumerable<string> LoadAllStereotypesNames()
        {
            return Instance.AllStereotypes.Select(x => x.Name);
        }

        /// <summary>The stereotypes kept for the kind of the item: an element type, or an element that names its type.</summary>
        public IEnumerable<Stereotype> GetStereotypesFor(object item)
        {
            string typeName = item switch
            {
                ElementType elementType => elementType.Id,
                IModelElement element => element.TypeName,
                ITypedElement element => element.TypeName,
                _ => null
            };
            return GetStereotypesFor(typeName);
        }

        private IEnumerable<Stereotype> GetStereotypesFor(string typeName)
        {
            EnsureLoaded();
            if (typeName == null || !stereotypesByType.TryGetValue(typeName, out List<string> names))
                return Enumerable.Empty<Stereotype>();
            return names.Select(x => new Stereotype(x)).ToList();
        }

        public void AddStereotypeForType(string stereotypeName, string typeName)
        {
            if (string.IsNullOrEmpty(stereotypeName) || string.IsNullOrEmpty(typeName))
                return;
            EnsureLoaded();
            if (!stereotypesByType.TryGetValue(typeName, out List<string> names))
                stereotypesByType[typeName] = names = new List<string>();
            if (!names.Contains(stereotypeName))
                names.Add(stereotypeName);
        }

        public void Save()
        {
            EnsureLoaded();
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            new XElement("stereotypes", stereotypesByType.Select(pair =>
                new XElement("type", new XAttribute("name", pair.Key),
                    pair.Value.Select(x => new XElement("stereotype", new XAttribute("name", x))))))
                .Save(FileName);
        }

        /// <summary>Reads the catalogue again (always when forced, else only the first time).</summary>
        public Task ReloadAsync(bool force)
        {
            if (force || !loaded)
                return Task.Run(Load);
            return Task.CompletedTask;
        }

        private void EnsureLoaded()
        {
            if (!loaded)
                Load();
        }

        private void Load()
        {
            lock (stereotypesByType)
            {
                stereotypesByType.Clear();
                loaded = true;
                if (!File.Exists(FileName))
                    return;
                foreach (XElement type in XElement.Load(FileName).Elements("type"))
                {
                    string typeName = (string)type.Attribute("name");
                    if (!string.IsNullOrEmpty(typeName))
                        stereotypesByType[typeName] = StereotypeUtils.GetStereotypesFromXElement(type).Select(x => x.Name).Distinct().ToList();
                }
            }
        }
    }
}
