using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Upn;

namespace ElleRen.Core.Commands.Upn
{
    /// <summary>
    /// Sets the resources of a UPN process from the editor's rows: each resource field as it was
    /// loaded or added, mapped to the field that now stands in its row (another field, naming
    /// another resource, when the row was renamed). The process keeps the rows' fields in their
    /// order, so fields missing from the mapping are removed; undo gives back the former list.
    /// </summary>
    public class ChangeResourcesCommand : BaseCommands.ChangeTrackedCommand
    {
        private readonly UpnProcess process;
        private readonly List<UpnResourceField> resources;
        private List<UpnResourceField> oldResources;

        public ChangeResourcesCommand(UpnProcess process, Dictionary<UpnResourceField, UpnResourceField> loadedToCurrentMapping)
            : base(process)
        {
            this.process = process;
            resources = loadedToCurrentMapping.Select(x => x.Value ?? x.Key).ToList();
        }

        protected override void SpecificExecute()
        {
            oldResources = new List<UpnResourceField>(process.Resources);
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            process.Resources.Clear();
            process.Resources.AddRange(oldResources);
        }

        protected override void SpecificRedo()
        {
            process.Resources.Clear();
            process.Resources.AddRange(resources);
        }
    }
}
