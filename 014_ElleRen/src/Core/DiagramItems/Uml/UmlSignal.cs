using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// A signal: a classifier whose instances are sent between objects. It is drawn as a class
    /// box with the keyword «signal», and its attributes are the data that it carries.
    /// </summary>
    [Serializable]
    public class UmlSignal : UmlClass
    {
        protected UmlSignal()
        {
        }

        public UmlSignal(Project project, string name) : base(project, name)
        {
            AddStereotype((Stereotype)"signal");
        }

        public UmlSignal(Project project, string name, string id) : base(project, name, id)
        {
            AddStereotype((Stereotype)"signal");
        }

        public override string TypeName
        {
            get { return "signal"; }
        }
    }
}
