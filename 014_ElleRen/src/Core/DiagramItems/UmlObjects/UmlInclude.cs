/*
 * Defines the model element for a UML include relation between two elements: it adds an "include"
 * stereotype when built from a project, writes no detail data of its own, and exposes a Visibility
 * value that starts as Undefined.
 */
using System;
using System.Drawing;
using System.Xml;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.ProjectXml;

using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlInclude : AbstractRelation<ConcreteUmlInclude>
    {
        /// <summary>The element's UML visibility (XMI import and export read and write it).</summary>
        public ElleRen.Types.VisibilityType Visibility { get; set; } = ElleRen.Types.VisibilityTypes.Undefined;

        public override string TypeName
        {
            get { return "include"; }
        }

        /// <summary>
        /// This parameterless constructor skips Initialize, so an instance built through it has no
        /// "include" stereotype until one is added some other way.
        /// </summary>
        protected UmlInclude()
        {
        }

        public UmlInclude(Project project, string name)
            : base(project, name)
        {
            Initialize();
        }

        public UmlInclude(Project project, string name, string id)
            : base(project, name, id)
        {
            Initialize();
        }

        private void Initialize()
        {
            // The string goes through Stereotype's explicit conversion; both public constructors
            // call this after the base constructor has run.
            AddStereotype((Stereotype)"include");
        }

        public override ConcreteUmlInclude CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds argument is ignored; the diagram element receives only the model object.
            return new ConcreteUmlInclude(this);
        }

        /// <summary>
        /// Writes no detail element; only what the base class saves is stored.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }
    }

}
