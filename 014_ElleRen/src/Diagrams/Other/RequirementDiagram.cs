/*
 * A requirements diagram kind identified by the fixed key in TypeName; both owner constructors
 * name it from the owner's project after the base constructor runs.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Rules;

namespace ElleRen.Core.Diagrams.Other
{
    [Serializable]
    public class RequirementDiagram : Diagram
    {
        /// <summary>
        /// Leaves owner and name unset.
        /// </summary>
        protected RequirementDiagram()
        {
        }
        public override string TypeName { get { return "requirements"; } }
        public RequirementDiagram(IDiagramOwner owner)
            : base(owner)
        {
            
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }
        public RequirementDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
            
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }
    }
}
