/*
 * Lets the user drag a line from one HTA task to another to link them through a plan. MouseDown
 * records the task under the pointer and starts a two-point stroke as feedback. MouseMove drags
 * the stroke's second point. MouseUp clears the stroke and, when both ends are tasks, makes the
 * higher task the parent. The lower task is added to the parent's existing plan, or a new plan is
 * created for the parent and the lower task added in one combined command. startTask is the only
 * state carried from press to release, so MouseUp depends on MouseDown having run first.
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
using ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Hta;

namespace ElleRen.DiagramTools.HtaTools
{
    public class PlanTool : Tool
    {
        /// <summary>
        /// Task under the pointer at the last MouseDown, or null when the press was not on a task;
        /// MouseUp connects nothing while it is null.
        /// </summary>
        private ConcreteTask startTask = null;

        public PlanTool(SimDiagramControl control)
            : base(control)
        {
            // Temporary tools are switched off for every instance of this tool.
            this.AllowTemporaryTools = false;		
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcretePlan);
        }

        public override Type GetElementType()
        {
            return typeof(Plan);
        }
        public override void MouseDown(EnhancedMouseEventArgs e)
        {
            base.MouseDown(e);

            // Both points start at the press location, so the stroke begins with zero length;
            // MouseMove rewrites only index 1 and expects exactly two points.
            this.Control.CurrentStroke = new Stroke();
            this.Control.CurrentStroke.Points.Add(e.Location);
            this.Control.CurrentStroke.Points.Add(e.Location);
            this.Control.Invalidate();

            if (e.OverItem != null)
            {
                // The as-cast leaves startTask null when the pressed item is not a task, so a drag
                // starting on any other item ends without a connection.
                startTask = e.OverItem as ConcreteTask;
            }
            else
            {
                startTask = null;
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

            // The feedback stroke is dropped before any checks, so it disappears even when the
            // release makes no connection.
            this.Control.CurrentStroke = null;

            if (this.startTask != null)
            {
                // Releasing over empty space or over a non-task item creates nothing.
                if (e.OverItem is ConcreteTask)
                {
                    ConcreteTask endTask = (ConcreteTask)e.OverItem;

                    ConcreteTask task1;
                    ConcreteTask task2;

                    // Smaller Y is higher on the diagram, so the upper task becomes task1, the
                    // parent. For example, a start at Y=40 and an end at Y=120 gives task1 = start
                    // and task2 = end. With equal Y, the task under the release becomes the
                    // parent.
                    if (endTask.Bounds.Y > startTask.Bounds.Y)
                    {
                        task1 = this.startTask;
                        task2 = endTask;
                    }

                    else
                    {
                        task1 = endTask;
                        task2 = this.startTask;
                    }


                    // A parent without a plan gets a new one, while a parent that has a plan
                    // reuses it, so repeated drags from one parent add children to the same plan.
                    if (task1.Plan == null)
                    {
                        Plan plan = new Plan(this.Control.Project, "");
                        // The name is set after construction because GetDefaultName takes the plan
                        // instance.
                        plan.Name = this.Control.Project.GetDefaultName(plan);
                        ConcretePlan concretePlan = (ConcretePlan)plan.GetConcreteItem();
                        // The plan is bound to its parent task before the create command runs.
                        concretePlan.Task = task1;

                        List<Command> commands = new List<Command>();
                        
                        // Creation comes before the add because the add refers to the new plan;
                        // both are executed through the project as one CombinedCommand.
                        commands.Add(new CreateCommand(concretePlan, this.Control.Diagram, Settings.Default.DefaultElementProjectVisibility));
                        commands.Add(new AddTaskToPlanCommand(concretePlan, task2));
                        
                        CombinedCommand command = new CombinedCommand("CreateHtaPlan", commands);
                        this.Control.Diagram.Model.Project.Execute(command);
                        // The plan that received the child becomes the selection.
                        this.Control.Selection.Element = concretePlan;
                    }
                    else
                    {
                        Command command = new AddTaskToPlanCommand(task1.Plan, task2);
                        this.Control.Diagram.Model.Project.Execute(command);
                        this.Control.Selection.Element = task1.Plan;
                    }
                }
            }

            this.Control.ActiveItem = null;
        }

    }
}
