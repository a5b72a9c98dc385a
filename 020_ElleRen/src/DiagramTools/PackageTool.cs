/*
 * Diagram tool that builds UML packages: CreateNewEntity makes a package model element, wraps it
 * in a diagram element of default size, and adds the tool's stereotype when one is set.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.DiagramTools
{
    public class PackageTool : ElleRen.DiagramTools.Base.EntityTool<ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage>
    {
        public PackageTool(ElleRen.Canvas.CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public PackageTool(ElleRen.Canvas.CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }


        public override ConcreteUmlPackage CreateNewEntity()
        {
            // The default name is looked up with the stereotype, and the element starts from an
            // empty rectangle, so its size comes from SetDefaultSize below.
            ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage package =
    (new ElleRen.Core.DiagramItems.UmlObjects.UmlPackage(this.Canvas.Project,
    this.Canvas.Diagram.Folder.Project.GetDefaultName(typeof(ElleRen.Core.DiagramItems.UmlObjects.UmlPackage), stereotype))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            package.SetDefaultSize();

            // A whitespace-only stereotype such as "  " passes IsNullOrEmpty but fails the Trim
            // test, so none is added.
            if (!String.IsNullOrEmpty(this.stereotype) && this.stereotype.Trim() != "")
            {
                package.AddStereotype(this.stereotype);
            }

            return package;
        }

        public override Type GetElementType()
        {
            return typeof(ElleRen.Core.DiagramItems.UmlObjects.UmlPackage);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ElleRen.Core.DiagramItems.UmlObjects.ConcreteUmlPackage);
        }
    }
}
