using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Diagrams.Other
{
    /// <summary>
    /// Diagram for user-interface designs; it sets its default name itself because it derives from
    /// Diagram, not UmlDiagram.
    /// </summary>
    [Serializable]
    public class UserInterfaceDiagram : Diagram
    {
        public override string TypeName
        {
            get { return "user-interface"; }
        }

        public UserInterfaceDiagram(Model model)
            : base(model) 
        {
            Name = model.Project.GetDefaultNameForDiagram(this);
        }

        public UserInterfaceDiagram(Model model, string id)
            : base(model, id)
        {
            Name = model.Project.GetDefaultNameForDiagram(this);
        }
    }
}
