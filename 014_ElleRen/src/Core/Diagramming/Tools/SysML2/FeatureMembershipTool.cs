/*
 * Draws feature membership relationships whose composite flag comes from the tool's parameters.
 * The constructor accepts only FeatureMembershipToolParameters, and CreateRelationship reads
 * IsComposite back from Parameters and copies it onto each new SysMLFeatureMembership before
 * building the diagram element. One tool instance therefore always makes either composite or
 * simple memberships.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Provides an implementation for creating SysML feature membership relationships.
    /// </summary>
    public class FeatureMembershipTool : RelationTool
    {
        public FeatureMembershipTool(CanvasProcessor canvas, ToolDefinition definition, FeatureMembershipToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var relationship = new SysMLFeatureMembership(Canvas.Project, "");
            AddStereotypeTo(relationship);

            // The cast depends on the constructor having received FeatureMembershipToolParameters.
            // For example, a tool built with new FeatureMembershipToolParameters(true) sets
            // IsComposite to true on every relationship it creates.
            relationship.IsComposite = ((FeatureMembershipToolParameters)Parameters).IsComposite;

            // The flag is set before CreateDiagramElement, so the diagram element is built from a
            // model element that already has its composite value.
            return (ConcreteSysMLFeatureMembership)relationship.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLFeatureMembership);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLFeatureMembership);
        }

        public override bool IsSymmetric()
        {
            return false;
        }
    }

    /// <summary>
    /// Carries the composite choice for a FeatureMembershipTool. The parameterless constructor
    /// leaves IsComposite at the bool default of false, which gives a simple membership.
    /// </summary>
    [Serializable]
    public class FeatureMembershipToolParameters : ToolParameters
    {
        /// <summary>True for a composite membership, false for a simple one.</summary>
        public bool IsComposite { get; set; }

        public FeatureMembershipToolParameters()
        {
        }

        /// <summary>
        /// Sets IsComposite from the argument: true gives composite memberships and false gives
        /// simple ones.
        /// </summary>
        public FeatureMembershipToolParameters(bool isComposite)
        {
            IsComposite = isComposite;
        }
    }
}
