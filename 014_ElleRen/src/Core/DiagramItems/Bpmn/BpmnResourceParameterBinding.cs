using System;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>The expression that a resource role gives one parameter of its resource.</summary>
    [Serializable]
    public class BpmnResourceParameterBinding
    {
        public BpmnResourceParameter Parameter { get; set; }

        public string Expression { get; set; }
    }
}
