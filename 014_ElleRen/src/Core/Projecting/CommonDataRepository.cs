using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting.Types;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The data that projects share: the type sets they can use. Its Uid is the object id under
    /// which the team server synchronizes it.
    /// </summary>
    [Serializable]
    public class CommonDataRepository : ISynchronizable
    {
        protected List<TypeSet> typeSets = new List<TypeSet>();

        public string Uid { get; set; } = Guid.NewGuid().ToString();

        string ISynchronizable.ObjectUniqueID
        {
            get { return Uid; }
            set { Uid = value; }
        }

        /// <summary>
        /// Where the changes of the repository and its type sets are reported; null when nobody
        /// listens.
        /// </summary>
        public ObjectChangeNotifier ChangeNotifier { get; set; }

        public IReadOnlyList<TypeSet> TypeSets => typeSets;

        /// <summary>
        /// The type set of that name; null when there is none.
        /// </summary>
        public TypeSet GetTypeSet(string name)
        {
            return typeSets.FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// The first type set of the language; null when there is none.
        /// </summary>
        public TypeSet GetTypeSetForLanguage(string language)
        {
            return typeSets.FirstOrDefault(x => x.Language == language);
        }

        /// <summary>
        /// A new, empty type set owned by this repository. It is not listed until it is saved and
        /// the repository refreshed.
        /// </summary>
        public TypeSet AddNewTypeSet(string name)
        {
            return new TypeSet(name) { Uid = Guid.NewGuid().ToString(), Owner = this };
        }

        /// <summary>
        /// Reads the type sets again from where the repository keeps them.
        /// </summary>
        public virtual void Refresh()
        {
        }

        public virtual TypeSet ImportTypeSet(string fileName)
        {
            TypeSet typeSet = TypeSet.Load(new GarreTixPath(PathKind.LocalComputer, fileName));
            // An imported set becomes a set of its own, beside the one it was exported from.
            typeSet.Uid = Guid.NewGuid().ToString();
            typeSet.Owner = this;
            typeSets.Add(typeSet);
            ChangeNotifier?.NotifyListChange(typeSet, nameof(TypeSets), ListChangeType.Add, typeSets.Count - 1, typeSet);
            return typeSet;
        }

        public virtual void DeleteTypeSet(string uid)
        {
            int index = typeSets.FindIndex(x => x.Uid == uid);
            if (index < 0)
                return;
            TypeSet typeSet = typeSets[index];
            typeSets.RemoveAt(index);
            ChangeNotifier?.NotifyListChange(typeSet, nameof(TypeSets), ListChangeType.Remove, index, typeSet);
        }
    }
}
