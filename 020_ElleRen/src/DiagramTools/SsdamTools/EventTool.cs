/*
 * Places SSADM events of one fixed EventType. CreateNewEntity builds an Event named with the
 * project's default name for the Event type, sets the kind chosen at construction, and returns its
 * concrete item at the default size. The type methods report Event and ConcreteEvent.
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
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Ssadm;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.SsdamTools
{
    public class EventTool : EntityTool
    {
        /// <summary>
        /// Kind given to the constructor and copied onto every event this tool creates.
        /// </summary>
        private EventType type;

        public EventTool(SimDiagramControl control, EventType type)
            : base(control)
        {
            // Temporary tools are switched off for every instance of this tool.
            this.AllowTemporaryTools = false;
            this.type = type;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The initializer sets EventType before GetConcreteItem is called. The item is held
            // through the base ConcreteEntity type, which is all the method returns.
            ConcreteEntity entity = (ConcreteEntity)new Event(this.Control.Project, this.Control.Project.GetDefaultName(typeof(Event))){EventType = type}.GetConcreteItem();
            entity.SetDefaultSize();
            return entity;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteEvent);
        }

        public override Type GetElementType()
        {
            return typeof(Event);
        }
    }
}
