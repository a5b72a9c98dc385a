using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Rules;

namespace ElleRen.Diagrams.Other
{
    [Serializable]
    public class RequirementDiagram : Diagram
    {
        /// <summary>
        /// This key identifies requirements diagrams.
        /// </summary>
        public override string TypeName { get { return "requirements"; } }
        public RequirementDiagram(Model model)
            : base(model)
        {
            
            // The default name is derived from this instance after the base constructor has run.
            Name = model.Project.GetDefaultNameForDiagram(this);
        }
        public RequirementDiagram(Model model, string id)
            : base(model, id)
        {
            
            Name = model.Project.GetDefaultNameForDiagram(this);
        }
    }
}
