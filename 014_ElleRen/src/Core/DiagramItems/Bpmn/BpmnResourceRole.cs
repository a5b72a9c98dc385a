using System;
using System.Collections.ObjectModel;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// A resource role of an activity: its name, the kind of role (performer, human performer,
    /// potential owner) and the resource that fills it.
    /// </summary>
    [Serializable]
    public class BpmnResourceRole
    {
        public BpmnResourceRole() { }

        /// <summary>A copy of the role (its name, kind, resource and parameter bindings); a new role when none is given.</summary>
        public BpmnResourceRole(BpmnResourceRole role)
        {
            if (role == null) return;
            Name = role.Name;
            Type = role.Type;
            Resource = role.Resource;
            parameterBindings = new List<BpmnResourceParameterBinding>(role.parameterBindings);
        }

        public string Name { get; set; }

        public ResourceRoleType Type { get; set; }

        public BpmnResource Resource { get; set; }

        private List<BpmnResourceParameterBinding> parameterBindings = new List<BpmnResourceParameterBinding>();

        /// <summary>The expressions given to the resource's parameters; changed only through SetParameterBindings.</summary>
        public ReadOnlyCollection<BpmnResourceParameterBinding> ParameterBindings => parameterBindings.AsReadOnly();

        public void SetParameterBindings(IEnumerable<BpmnResourceParameterBinding> bindings)
        {
            parameterBindings = bindings?.ToList() ?? new List<BpmnResourceParameterBinding>();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
