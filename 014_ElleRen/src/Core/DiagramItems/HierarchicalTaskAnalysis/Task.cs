/*
 * Models a task in a hierarchical task analysis, holding its index among siblings, an optional
 * plan and a parent task, and builds dotted numbers such as "1.2.3" by walking up the parent
 * chain. Each property setter does nothing when the element is locked or the value is unchanged;
 * otherwise it marks the element changed, stores the value and raises a change notification. The
 * detail XML carries only the index. The plan and parent links are copied by reference, and
 * AddReferences and RemoveReferences register or unregister the task with its parent's plan.
 */
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis
{
    [Serializable]
    public class Task : ModelElement<ConcreteTask>
    {
        private int index = 1;
        [OnlyReferenceCopy]
        private Plan plan;
        [OnlyReferenceCopy]
        private Task parentTask;

        public override string TypeName
        {
            get { return "hta-task"; }
        }

        [Comparable]
        public int Index
        {
            get { return index; }
            set
            {
                if (index != value && !IsLocked())
                {
                    MarkAsChanged();
                    index = value;
                    OnPropertyChanged(value, nameof(Index));
                }
            }
        }

        [Comparable(IsReference = true)]
        public Plan Plan
        {
            get { return plan; }
            set
            {
                if (plan != value && !IsLocked())
                {
                    MarkAsChanged();
                    plan = value;
                    OnPropertyChanged(value, nameof(Plan));

                    // Pointing the plan back at this task keeps the two-way link consistent, and
                    // the check avoids a needless reassignment when the plan already refers here.
                    if (plan != null && plan.Task != this)
                    {
                        plan.Task = this;
                    }
                }
            }
        }

        [Comparable(IsReference = true)]
        public Task ParentTask
        {
            get { return parentTask; }
            set
            {
                if (parentTask != value && !IsLocked())
                {
                    MarkAsChanged();
                    parentTask = value;
                    OnPropertyChanged(value, nameof(ParentTask));
                }
            }
        }

        protected Task()
        { }

        public Task(Projecting.Project project, string name) : base(project, name)
        { }

        public Task(Projecting.Project project, string name, string id) : base(project, name, id)
        { }

        public override ConcreteTask CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteTask(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("task");
            xw.WriteAttributeString("index", index.ToString(SimXmlWriter.InvariantNumberFormat));
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            XElement taskElem = xElem.Element("task");

            if (taskElem != null)
            {
                // Writes the field directly, so loading neither marks the element changed nor
                // raises a notification nor checks the lock. An unparsable attribute falls back to
                // 1, and a missing task element leaves the index as it was.
                index = Parsers.ParseIntInvariant(XmlUtils.GetValue(taskElem.Attribute("index")), 1);
            }
        }

        /// <summary>
        /// Prepends each ancestor's index and a dot, starting at the parent, and stops at the first
        /// ancestor that has no plan with a task. Example: the parent has index 2 and a plan, the
        /// grandparent has index 1 and a plan, and the next ancestor has none, giving "1.2.".
        /// </summary>
        public string GetNumberPrefix()
        {
            StringBuilder num = new StringBuilder();
            Task task = parentTask;

            // Remembers visited ancestors so that a cycle in the parent links ends the loop
            // instead of repeating forever.
            HashSet<Task> processed = new HashSet<Task>();

            while (task != null && !processed.Contains(task))
            {
                if (task.plan != null && task.plan.Task != null)
                {
                    num.Insert(0, ".");
                    num.Insert(0, task.index.ToString());
                    processed.Add(task);
                    task = task.ParentTask;
                }
                else
                {
                    break;
                }
            }

            return num.ToString();
        }

        public override void RemoveReferences()
        {
            base.RemoveReferences();

            // Only a parent that has a plan lists this task as a subtask, so there is nothing to
            // unregister otherwise.
            if (parentTask != null && parentTask.plan != null)
            {
                parentTask.plan.RemoveSubTask(this);
            }
        }

        public override void AddReferences()
        {
            base.AddReferences();

            if (parentTask != null && parentTask.plan != null)
            {
                parentTask.plan.AddSubTask(this);
            }
        }

        /// <summary>
        /// A task with no numbered ancestors gets an empty prefix, so its full number is just its
        /// index, for example "3".
        /// </summary>
        public string GetFullNumber()
        {
            return GetNumberPrefix() + index.ToString();
        }
    }
}
