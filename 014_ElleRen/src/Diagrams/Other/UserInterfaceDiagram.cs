/*
 * A diagram type with the type name "user-interface". Both public constructors give the new
 * diagram the project's default name for it, while the protected parameterless constructor sets no
 * name.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
    [Serializable]
    public class UserInterfaceDiagram : Diagram
    {
        protected UserInterfaceDiagram()
        {
        }
        public override string TypeName
        {
            get { return "user-interface"; }
        }

        public UserInterfaceDiagram(IDiagramOwner owner)
            : base(owner) 
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        public UserInterfaceDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
            Name = owner.Project.GetDefaultNameForDiagram(this);
        }
    }
}
