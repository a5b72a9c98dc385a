/*
 * Serves as the shared base for the Archimate relationship shapes. It turns off stereotype display
 * and maps clicks on the label area to the name field. Subclasses add the drawing, and influence
 * replaces the field lookup.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    /// <summary>
    /// Base class for Archimate relationships
    /// </summary>
    [Serializable]
    public abstract class ConcreteArchRelationship : ConcreteRelation
    {
        public override bool AreStereotypesDisplayed => false;

        protected ConcreteArchRelationship()
        {
        }

        public ConcreteArchRelationship(ModelElement item)
            : base(item)
        {
        }

        /// <summary>
        /// A point inside NameBounds returns the name field; any other point returns null, so no
        /// other part of the line is editable through this lookup.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            if (NameBounds.Contains(location))
                return GetNameField();
            return null;
        }
    }
}
