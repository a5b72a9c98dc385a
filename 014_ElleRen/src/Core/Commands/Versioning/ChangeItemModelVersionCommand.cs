/*
 * Sets one model version on a list of versionable items that the base command keeps as its
 * parameter. Execute records each item's current version first, and undo writes those versions
 * back item by item.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Core.Commands.Versioning
{
    /// <summary>
    /// Moves model elements to a model version; undo gives each the version it had.
    /// </summary>
    public class ChangeItemModelVersionCommand : Command
    {
        private readonly ModelVersion version;
        private readonly Dictionary<IModelVersionable, ModelVersion> oldVersions = new Dictionary<IModelVersionable, ModelVersion>();

        public List<IModelVersionable> Items
        {
            get { return (List<IModelVersionable>)Parameter; }
        }

        public ChangeItemModelVersionCommand(ModelVersion version, IEnumerable<IModelVersionable> items)
            : base(items.ToList())
        {
            this.version = version;
        }

        public override Command Execute()
        {
            // The dictionary is cleared so a second Execute records fresh versions. An item listed
            // twice keeps a single entry.
            oldVersions.Clear();
            foreach (IModelVersionable item in Items)
                oldVersions[item] = item.Version;
            Redo();
            return this;
        }

        public override void Undo()
        {
            foreach (KeyValuePair<IModelVersionable, ModelVersion> old in oldVersions)
                old.Key.Version = old.Value;
        }

        public override void Redo()
        {
            foreach (IModelVersionable item in Items)
                item.Version = version;
        }
    }
}
