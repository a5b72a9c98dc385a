using System;
using System.IO;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The common data of this computer: the program's own type sets (the data folder's "Types")
    /// and the profile's type sets, one file "ts-UID.xml" each in ApplicationPaths' TypeSetsPath.
    /// </summary>
    [Serializable]
    public class LocalCommonDataRepository : CommonDataRepository
    {
        private static string ProfileFolder => ApplicationPaths.Instance.TypeSetsPath;

        /// <summary>
        /// Lists the type sets anew: the program's first, then the profile's; a profile set with
        /// the Uid of a program set takes its place.
        /// </summary>
        protected void LoadDefaultTypes()
        {
            typeSets.Clear();
            LoadFolder(Path.Combine(ApplicationPaths.Instance.DataPath, "Types"));
            LoadFolder(ProfileFolder);
        }

        private void LoadFolder(string folder)
        {
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                TypeSet typeSet = TypeSet.Load(new GarreTixPath(PathKind.LocalComputer, file));
                typeSet.Owner = this;
                int index = typeSets.FindIndex(x => x.Uid == typeSet.Uid);
                if (index >= 0)
                    typeSets[index] = typeSet;
                else
                    typeSets.Add(typeSet);
            }
        }

        private static GarreTixPath GetTypeSetPath(string uid)
        {
            return new GarreTixPath(PathKind.LocalComputer, Path.Combine(ProfileFolder, "ts-" + uid + ".xml"));
        }

        public override void Refresh()
        {
            LoadDefaultTypes();
        }

        public override TypeSet ImportTypeSet(string fileName)
        {
            TypeSet typeSet = base.ImportTypeSet(fileName);
            Directory.CreateDirectory(ProfileFolder);
            typeSet.Save(GetTypeSetPath(typeSet.Uid));
            return typeSet;
        }

        public override void DeleteTypeSet(string uid)
        {
            base.DeleteTypeSet(uid);
            string file = GetTypeSetPath(uid).Path;
            if (File.Exists(file))
                File.Delete(file);
        }
    }
}
