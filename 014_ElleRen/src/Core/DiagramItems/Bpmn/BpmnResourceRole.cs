using System;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// A resource role of an activity: its name, the kind of role (performer, human performer,
    /// potential owner) and the resource that fills it.
    /// </summary>
    [Serializable]
    public class BpmnResourceRole
    {
        public string Name { get; set; }

        public ResourceRoleType Type { get; set; }

        public BpmnResource Resource { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
