/*
 * Lets the user drag between two event parents on an SSADM diagram to hang the lower one, when it
 * is an event, under the upper one through a connector. MouseDown stores the pressed item as an
 * IConcreteEventParent and starts a two-point feedback stroke. MouseMove drags the stroke's end,
 * and MouseUp clears the stroke and decides what to build. The upper element's existing connector
 * to sub-events is reused, or a new connector is created and the event attached in one combined
 * command. startElement is the only state carried from press to release.
 */
using System;
using System.Collections.Generic;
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
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.EntityLifeHistory;
using ElleRen.Core.Commands.Hta;

namespace ElleRen.DiagramTools.SsdamTools
{
    public class ConnectorTool : Tool
    {
        /// <summary>
        /// Item pressed at the last MouseDown when it is an event parent, otherwise null; MouseUp
        /// connects nothing while it is null.
        /// </summary>
        private IConcreteEventParent startElement = null;

        public ConnectorTool(SimDiagramControl control)
            : base(control)
        {
            // Temporary tools are switched off for every instance of this tool.
            this.AllowTemporaryTools = false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnector);
        }

        public override Type GetElementType()
        {
            return typeof(Connector);
        }

        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);
            // Both points start at the press location; MouseMove rewrites only index 1 and expects
            // exactly two points.
            this.Control.CurrentStroke = new Stroke();
            this.Control.CurrentStroke.Points.Add(e.Location);
            this.Control.CurrentStroke.Points.Add(e.Location);
            this.Control.Invalidate();
            if (e.OverItem != null)
            {
                // The as-cast yields null for items that are not event parents, so such a drag
                // ends without a connection.
                startElement = e.OverItem as IConcreteEventParent;
            }
            else
            {
                startElement = null;
            }
            this.Control.ActiveItem = null;
        }

        public override void MouseMove(EnhancedMouseEventArgs e)
        {
            base.MouseMove(e);
            // Only a left-button drag over a live two-point stroke moves the end point, but the
            // stroke area is invalidated on every move.
            if (e.Button == MouseButtons.Left && this.Control.CurrentStroke != null && this.Control.CurrentStroke.Points.Count == 2)
            {
                this.Control.CurrentStroke.Points[1] = e.Location;

            }
            this.Control.InvalidateStroke();
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            base.MouseUp(e);
            // The feedback stroke is dropped before any checks, so it disappears even when nothing
            // is connected.
            this.Control.CurrentStroke = null;
            if (this.startElement != null)
            {
                // Releasing over empty space or over an item that is not an event parent creates
                // nothing.
                if (e.OverItem is IConcreteEventParent)
                {
                    IConcreteEventParent end = (IConcreteEventParent)e.OverItem;

                    IConcreteEventParent start, bottom;

                    // Smaller Y is higher on the diagram, so the upper element becomes start. For
                    // example, a press at Y=200 and a release at Y=50 gives start = released item
                    // and bottom = pressed item. With equal Y, the released item becomes start.
                    if (end.Bounds.Y > startElement.Bounds.Y)
                    {
                        start = this.startElement;
                        bottom = end;
                    }

                    else
                    {
                        start = end;
                        bottom = this.startElement;
                    }

                    // Only a lower element that is a ConcreteEvent is connected; any other lower
                    // element leaves the diagram unchanged.
                    if (bottom is ConcreteEvent)
                    {
                        #region event to subevents

                        // The upper element's connector to sub-events is reused when present, so
                        // further drags from it attach more events to that one connector.
                        if (start.ConcreteConnectorToSubEvents == null)
                        {
                            Connector connector = new Connector(this.Control.Project, "");
                            // The name is set after construction because GetDefaultName takes the
                            // connector instance.
                            connector.Name = this.Control.Project.GetDefaultName(connector);
                            ConcreteConnector concreteConnector = (ConcreteConnector)connector.GetConcreteItem();
                            // The connector is bound to its parent before the create command runs.
                            concreteConnector.EventParent = start;

                            List<Command> commands = new List<Command>();

                            // Creation comes before the connect because the connect refers to the
                            // new connector; both are executed through the project as one
                            // CombinedCommand.
                            commands.Add(new CreateCommand(concreteConnector, this.Control.Diagram, Settings.Default.DefaultElementProjectVisibility));
                            commands.Add(new ConnectEventCommand(concreteConnector, (ConcreteEvent)bottom));

                            CombinedCommand command = new CombinedCommand("CreateHtaPlan", commands);
                            this.Control.Diagram.Model.Project.Execute(command);
                            this.Control.Selection.Element = concreteConnector;
                        }
                        else
                        {
                            // The cast to ConcreteEvent holds because bottom was checked above.
                            Command command = new ConnectEventCommand(start.ConcreteConnectorToSubEvents, (ConcreteEvent)bottom);
                            this.Control.Diagram.Model.Project.Execute(command);
                            this.Control.Selection.Element = start.ConcreteConnectorToSubEvents;
                        }

                        #endregion
                    }
                }
            }
            // The active item is cleared on every release, as it was on the press.
            this.Control.ActiveItem = null;
        }
    }
}
