/*
 * Defines a diagram item of type "lifeline" that is a container for only activation bars and
 * destroy markers. It pins its bounds to a fixed top and width, draws through a
 * ConcreteUmlLifeline, and leaves saving and loading to the base class.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlLifeline : UmlEntity
    {
        public override string TypeName
        {
            get { return "lifeline"; }
        }

        public override bool IsContainer { get { return true; } }

        #region AllowedNestedItems
        /// <summary>
        /// Returned by AllowedNestedItems; the base class returns an empty list, so only these two
        /// types may be nested here.
        /// </summary>
        private readonly System.Collections.ObjectModel.ReadOnlyCollection<Type> allowedNestedItems =
            new List<Type>() { typeof(UmlActivationBar), typeof(UmlDestroy) }.AsReadOnly();

        public override System.Collections.ObjectModel.ReadOnlyCollection<Type> AllowedNestedItems
        {
            get { return this.allowedNestedItems; }
        }
        #endregion

        #region Construction
        protected UmlLifeline()
        { }

        public UmlLifeline(Projecting.Project project, string name)
            : base(project, name)
        { }

        public UmlLifeline(Projecting.Project project, string name, string id)
            : base(project, name, id)
        { }
        #endregion

        public override System.Drawing.RectangleF ApplyBoundsConstraints(System.Drawing.RectangleF bounds)
        {
            // Keeps X and height but fixes top and width: bounds (120, 300, 200, 400) become (120,
            // 50, 80, 400).
            return new System.Drawing.RectangleF(bounds.X, 50, 80, bounds.Height);
        }

        public override Projecting.ConcreteDiagramItem GetConcreteItem(System.Drawing.RectangleF bounds)
        {
            return new ConcreteUmlLifeline(this, bounds);
        }

        #region Save / load
        /// <summary>
        /// No lifeline-specific XML is written or read; the base Save and SetFromXElement cover its
        /// state.
        /// </summary>
        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        { }

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
        { }
        #endregion
    }
}
