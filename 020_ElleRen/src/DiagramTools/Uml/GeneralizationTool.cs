/*
 * Lets the canvas create generalization relations. CreateRelationship builds an unnamed
 * UmlGeneralization in the canvas project, adds the tool's stereotype when it is non-empty, and
 * returns its diagram element as a ConcreteRelation.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Represents a tool, which enables generalizations for type, class and package
    /// </summary>
    public class GeneralizationTool : AssociationTool
    {
         public GeneralizationTool(CanvasProcessor canvas)
            : base(canvas, UmlRelationType.Generalization) { }

        public override ConcreteRelation CreateRelationship()
        {
            UmlGeneralization Generalization = new UmlGeneralization(Canvas.Project,"");
            if (!String.IsNullOrEmpty(Stereotype)) Generalization.AddStereotype(Stereotype);
            return Generalization.CreateDiagramElement(System.Drawing.RectangleF.Empty) as ConcreteRelation;
        }

        /// <summary>
        /// The base tool receives false here, so generalizations are treated as not symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        /// <summary>
        /// Returns the concrete element type, ConcreteUmlGeneralization, not the model type.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ConcreteUmlGeneralization);
        }
    }
}
