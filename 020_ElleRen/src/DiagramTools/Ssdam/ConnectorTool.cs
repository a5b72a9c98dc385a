/*
 * Lets the user drag a line between two event-parent elements to link them through a connector.
 * PenDown records the element under the pen and starts a two-point stroke, PenMove drags the
 * stroke's end, and PenUp removes it. If both ends are event parents, PenUp orders them by height
 * and attaches the lower one to the upper one's sub-event connector, creating that connector first
 * when the upper one has none.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.Drawing;
using ElleRen.Core.DiagramItems.Ssadm;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.EntityLifeHistory;

namespace ElleRen.Core.Diagramming.Tools.Ssadm
{
    public class ConnectorTool : Tool
    {
        /// <summary>
        /// Element under the pen at the last PenDown, or null when there was none or it is not an
        /// IConcreteEventParent (the as cast yields null); PenUp reads it, and only the next
        /// PenDown replaces it.
        /// </summary>
        private IConcreteEventParent startElement;

        public ConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
            AllowTemporaryTools = false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnector);
        }

        public override Type GetElementType()
        {
            return typeof(Connector);
        }

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);

            // The stroke starts with two identical points: index 0 stays at the press location and
            // index 1 is the end that PenMove drags, which is why PenMove checks for exactly two
            // points.
            Canvas.CurrentStroke = new Stroke();
            Canvas.CurrentStroke.Points.Add(e.Location);
            Canvas.CurrentStroke.Points.Add(e.Location);

            Canvas.Invalidate();

            if (e.OverElement != null)
            {
                startElement = e.OverElement as IConcreteEventParent;
            }
            else
            {
                startElement = null;
            }

            Canvas.ActiveElement = null;
        }

        public override void PenMove(PenEventArgs e)
        {
            base.PenMove(e);

            // The end point moves only during a primary-mode drag while the two-point stroke still
            // exists.
            if (e.Mode == PenMode.Primary && Canvas.CurrentStroke != null && Canvas.CurrentStroke.Points.Count == 2)
            {
                Canvas.CurrentStroke.Points[1] = e.Location;
            }
        }

        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);

            // The stroke is cleared before any check, so the line disappears whether or not a link
            // is made.
            Canvas.CurrentStroke = null;

            if (startElement != null && e.OverElement is IConcreteEventParent)
            {
                IConcreteEventParent endElement = (IConcreteEventParent)e.OverElement;

                IConcreteEventParent parentElement;
                IConcreteEventParent childElement;

                // The higher element becomes the parent: a start at Y 40 and an end at Y 120 make
                // the start the parent. With equal Y values the end element is the parent.
                if (endElement.Bounds.Y > startElement.Bounds.Y)
                {
                    parentElement = startElement;
                    childElement = endElement;
                }
                else
                {
                    parentElement = endElement;
                    childElement = startElement;
                }

                // Only an event can be the child; any other pair leaves the diagram unchanged.
                if (childElement is ConcreteEvent)
                {
                    // The new connector is created and connected through one combined command, so
                    // a single Execute call applies both steps.
                    if (parentElement.ConcreteConnectorToSubEvents == null)
                    {
                        Connector connector = new Connector(this.Canvas.Project, "");
                        connector.Name = Canvas.Project.GetDefaultName(connector);
                        var concreteConnector = (ConcreteConnector)connector.CreateDiagramElement();
                        concreteConnector.EventParent = parentElement;

                        var commands = new List<Command>();

                        commands.Add(new CreateCommand(concreteConnector, Canvas.Diagram, Canvas.CommonToolSettings.DefaultElementProjectVisibility));
                        commands.Add(new ConnectEventCommand(concreteConnector, (ConcreteEvent)childElement));

                        CombinedCommand command = new CombinedCommand("CreateHtaPlan", commands);

                        Canvas.Project.Execute(command);

                        Canvas.Selection.Element = concreteConnector;
                    }
                    else
                    {
                        // Reuses the parent's existing connector, so every child of that parent
                        // hangs off the same one.
                        Command command = new ConnectEventCommand(parentElement.ConcreteConnectorToSubEvents, (ConcreteEvent)childElement);
                        Canvas.Project.Execute(command);
                        Canvas.Selection.Element = parentElement.ConcreteConnectorToSubEvents;
                    }
                }
            }

            Canvas.ActiveElement = null;
        }
    }
}
