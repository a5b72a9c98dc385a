using System;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// A parameter of a BPMN resource (a name, its type and whether it is required); a resource role
    /// binds each parameter to an expression.
    /// </summary>
    [Serializable]
    public class BpmnResourceParameter
    {
        public BpmnResourceParameter(BpmnResource resource, string name, string type, bool isRequired)
        {
            Resource = resource;
            Name = name;
            Type = type;
            IsRequired = isRequired;
        }

        public BpmnResource Resource { get; }

        public string Name { get; set; }

        public string Type { get; set; }

        public bool IsRequired { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
