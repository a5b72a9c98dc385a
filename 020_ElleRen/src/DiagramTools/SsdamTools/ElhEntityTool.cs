/*
 * Places SSADM entity life history entities. CreateNewEntity builds an ElhEntity named with the
 * project's default name for that type, takes its concrete diagram item and gives it the default
 * size. GetElementType and GetConcreteElementType report ElhEntity and ConcreteElhEntity to the
 * base EntityTool.
 */
using System;
using System.Windows.Forms;
using ElleRen.Commands;
using ElleRen.Controls;
using ElleRen.Diagrams;
using ElleRen.Drawing;
using ElleRen.Feedback;
using ElleRen.Logging;
using ElleRen.Messages;
using ElleRen.Modeling;
using ElleRen.Core.Projecting;
using ElleRen.Parsing;
using ElleRen.Plug_in;
using ElleRen.Plugins;
using ElleRen.Projecting;
using ElleRen.Properties;
using ElleRen.Scripting.BuiltIn.Dynamic;
using ElleRen.Scripting.Loading;
using ElleRen.Scripting.Runtime;
using ElleRen.Scripting.Scripts;
using ElleRen.Scripting.Scripts.Expressions;
using ElleRen.Transformation;
using ElleRen.ModuleImporting;
using ElleRen.Plugins.Analysis;
using ElleRen.Core.DiagramItems.Ssadm;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.SsdamTools
{
    public class ElhEntityTool : EntityTool
    {
        public ElhEntityTool(SimDiagramControl control)
            : base(control)
        {
            // Temporary tools are switched off for every instance of this tool.
            this.AllowTemporaryTools = false;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The item is held through the base ConcreteEntity type because that is all the method
            // returns and all SetDefaultSize needs here.
            ConcreteEntity entity = (ConcreteEntity)new ElhEntity(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ElhEntity))).GetConcreteItem();
            entity.SetDefaultSize();
            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteElhEntity);
        }

        public override Type GetElementType()
        {
            return typeof(ElhEntity);
        }
    }
}
