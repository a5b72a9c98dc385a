/*
 * Links HTA tasks into plans by dragging from one task to another. PenDown starts a two-point
 * rubber-band stroke and remembers the task under the pen, and PenMove drags the stroke's end. If
 * PenUp also lands on a task, it orders the two tasks by vertical position and adds the lower one
 * to the upper one's plan. When the upper task has no plan yet, one is created and filled in a
 * single combined command. startTask carries state from PenDown to PenUp, so PenUp depends on an
 * earlier PenDown.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Hta;
using ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;
using ElleRen.Core.Projecting;
using ElleRen.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Hta {
    public class PlanTool : Tool {
        public PlanTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters) {
            this.AllowTemporaryTools = false;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcretePlan);
        }

        public override Type GetElementType() {
            return typeof(Plan);
        }

        /// <summary>
        /// Reset on every PenDown; it stays null when the pen went down outside a task.
        /// </summary>
        ConcreteTask startTask = null;

        public override void PenDown(PenEventArgs e) {
            base.PenDown(e);

            // Both points start at the pen location; the first stays as the anchor and PenMove
            // moves the second.
            this.Canvas.CurrentStroke = new Stroke();
            this.Canvas.CurrentStroke.Points.Add(e.Location);
            this.Canvas.CurrentStroke.Points.Add(e.Location);
            this.Canvas.Invalidate();

            if(e.OverElement != null) {
                // The as-cast leaves null when the element under the pen is not a task.
                this.startTask = e.OverElement as ConcreteTask;
            } else {
                this.startTask = null;
            }

            this.Canvas.ActiveElement = null;
        }

        public override void PenMove(PenEventArgs e) {
            base.PenMove(e);

            // The end moves only during a primary-mode drag, and only while the stroke still has
            // exactly its two points.
            if(e.Mode == PenMode.Primary && this.Canvas.CurrentStroke != null && this.Canvas.CurrentStroke.Points.Count == 2) {
                this.Canvas.CurrentStroke.Points[1] = e.Location;
            }
        }

        public override void PenUp(PenEventArgs e) {
            base.PenUp(e);

            // The preview stroke is cleared on every pen-up, whether or not a plan is changed.
            this.Canvas.CurrentStroke = null;

            if(this.startTask != null && e.OverElement is ConcreteTask) {
                ConcreteTask lastTask = (ConcreteTask)e.OverElement;
                ConcreteTask firstTask;
                ConcreteTask secondTask;
                // The task with the larger Y, lower on the canvas, becomes secondTask. For
                // example, a start at Y=100 and an end at Y=40 make the end task first. Equal Y,
                // as when both ends are the same task, takes the else branch.
                if(lastTask.Bounds.Y > this.startTask.Bounds.Y) {
                    firstTask = this.startTask;
                    secondTask = lastTask;
                } else {
                    firstTask = lastTask;
                    secondTask = this.startTask;
                }

                if(firstTask.Plan == null) {
                    Plan plan = new Plan(this.Canvas.Project, "");
                    plan.Name = this.Canvas.Project.GetDefaultName(plan);
                    ConcretePlan cPlan = (ConcretePlan)plan.CreateDiagramElement();
                    cPlan.Task = firstTask;
                    List<Command> list = new List<Command>();
                    list.Add(new CreateCommand(cPlan, this.Canvas.Diagram, this.Canvas.CommonToolSettings.DefaultElementProjectVisibility));
                    list.Add(new AddTaskToPlanCommand(cPlan, secondTask));
                    // Creating the plan and adding the task are combined into one command, so the
                    // project executes them together.
                    CombinedCommand com = new CombinedCommand("CreateHtaPlan", list);
                    this.Canvas.Project.Execute(com);
                    this.Canvas.Selection.Element = cPlan;
                } else {
                    // The second task joins the plan that the first task already owns.
                    Command command = new AddTaskToPlanCommand(firstTask.Plan, secondTask);
                    this.Canvas.Project.Execute(command);
                    this.Canvas.Selection.Element = firstTask.Plan;
                }
            }

            this.Canvas.ActiveElement = null;
        }
    }
}
