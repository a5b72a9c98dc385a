/*
 * Tool that creates comment connector relations. CreateRelationship builds a
 * ConcreteUmlCommentConnector directly with an id generated by the project, with no separate model
 * element or stereotype handling. The tool reports itself as symmetric, and its constructor turns
 * off temporary tools for it. The type getters report ConcreteUmlCommentConnector and
 * UmlCommentConnector.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Visualisation;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Commands;
using ElleRen.Core.Utils;
using ElleRen.Core.Layouts.Lines;
using ElleRen.Drawing;

namespace ElleRen.DiagramTools.CommonTools
{
    public class CommentConnectorTool : RelationTool
    {
        public CommentConnectorTool(SimDiagramControl control)
            : base(control)
        {
            AllowTemporaryTools = false;
        }

        public override ConcreteRelation CreateRelationship()
        {
            ConcreteRelation item = new ConcreteUmlCommentConnector(Control.Project, Control.Project.GenerateUniqueId(true));
            return item;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlCommentConnector);
        }

        public override Type GetElementType()
        {
            return typeof(UmlCommentConnector);
        }

        /// <summary>
        /// Returns true, unlike the BPMN flow tools, which return false.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }
    }
}
