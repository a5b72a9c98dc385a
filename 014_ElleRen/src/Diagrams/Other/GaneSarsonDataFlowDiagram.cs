/*
 * A diagram kind identified by the fixed key in TypeName. Both constructors pass the model, plus
 * an id in the second, to the base, then take a default name from the model's project.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Rules;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Diagrams.Other
{
    [Serializable]
    public class GaneSarsonDataFlowDiagram : Diagram
    {
        public override string TypeName { get { return "gane-sarson-data-flow"; } }
        public GaneSarsonDataFlowDiagram(Model model)
            : base(model)
        {
            
            Name = model.Project.GetDefaultNameForDiagram(this);
        }
        public GaneSarsonDataFlowDiagram(Model model, string id)
            : base(model, id)
        {
            
            Name = model.Project.GetDefaultNameForDiagram(this);
        }
    }
}
