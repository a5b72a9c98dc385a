using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;
using ElleRen.Drawing;


namespace ElleRen.DiagramTools.DrawingTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="UniversalConnector"/> instances.
    /// </summary>
    public class UniversalConnectorTool : BaseTools.RelationTool
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UniversalConnectorTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public UniversalConnectorTool(SimDiagramControl control) : base(control)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.CreateRelationship()"/>.
        /// </summary>
        public override ConcreteRelation CreateRelationship()
        {
            // The relation starts with an empty name.
            UniversalConnector newItem = new UniversalConnector(Control.Project, "");
            // A null or empty stereotype adds nothing.
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                newItem.Stereotypes.Add(this.Stereotype);
            }
            // The cast to ConcreteRelation relies on GetConcreteItem returning one for a
            // UniversalConnector. The empty rectangle leaves geometry to the relation tool.
            return (ConcreteRelation)newItem.GetConcreteItem(System.Drawing.RectangleF.Empty);
        }

        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.IsSymmetric"/>.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(UniversalConnector);
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUniversalConnector);
        }
        #endregion
    }
}
