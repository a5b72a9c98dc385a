using GarreTix.Common.Cloning;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.HierarchicalTaskAnalysis
{
    /// <summary>
    /// The plan of a task in a hierarchical task analysis: the task it belongs to and the subtasks it
    /// orders; its name is the plan's text. The subtasks' numbers are prefixed with the task's.
    /// </summary>
    [Serializable]
    public class Plan : ModelElement<ConcretePlan>
    {
        [OnlyReferenceCopy]
        private Task task;
        [OnlyReferenceCopy]
        private readonly List<Task> subTasks = new List<Task>();

        /// <summary>Ids read from the project file, resolved by ReplacePlaceholders.</summary>
        private string taskId;
        private List<string> subTaskIds = new List<string>();

        public override string TypeName
        {
            get { return "hta-plan"; }
        }

        protected Plan()
        { }

        public Plan(Project project, string name) : base(project, name)
        { }

        public Plan(Project project, string name, string id) : base(project, name, id)
        { }

        /// <summary>
        /// The task whose plan this is; it points back at the plan.
        /// </summary>
        [Comparable(IsReference = true)]
        public Task Task
        {
            get { return task; }
            set
            {
                if (task != value && !IsLocked())
                {
                    MarkAsChanged();
                    task = value;
                    OnPropertyChanged(value, nameof(Task));
                    if (task != null && task.Plan != this)
                    {
                        task.Plan = this;
                    }
                }
            }
        }

        public IReadOnlyList<Task> SubTasks
        {
            get { return subTasks; }
        }

        /// <summary>
        /// Adds a subtask once; the subtask's parent becomes the plan's task.
        /// </summary>
        public void AddSubTask(Task subTask)
        {
            if (subTask == null || subTasks.Contains(subTask))
                return;
            MarkAsChanged();
            subTasks.Add(subTask);
            subTask.ParentTask = task;
            OnPropertyChanged(subTask, nameof(SubTasks));
        }

        /// <summary>
        /// Removes a subtask; it keeps its parent, so adding it back (undo) restores its place.
        /// </summary>
        public void RemoveSubTask(Task subTask)
        {
            if (subTasks.Remove(subTask))
            {
                MarkAsChanged();
                OnPropertyChanged(subTask, nameof(SubTasks));
            }
        }

        public override ConcretePlan CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcretePlan(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("plan");
            if (task != null)
                xw.WriteAttributeString("task", task.Uid);
            foreach (Task subTask in subTasks)
            {
                xw.WriteStartElement("sub-task");
                xw.WriteAttributeString("id", subTask.Uid);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement planElem = elem.Element("plan");
            if (planElem == null)
                return;
            taskId = SimXmlReader.GetValue(planElem.Attribute("task"));
            subTaskIds = planElem.Elements("sub-task").Select(x => SimXmlReader.GetValue(x.Attribute("id"))).Where(x => !string.IsNullOrEmpty(x)).ToList();
        }

        public override void ReplacePlaceholders()
        {
            base.ReplacePlaceholders();
            if (task == null && !string.IsNullOrEmpty(taskId))
            {
                task = Project.FindModelElementInAllRepositories(taskId) as Task;
                if (task != null && task.Plan != this)
                    task.Plan = this;
            }
            foreach (string id in subTaskIds)
            {
                if (Project.FindModelElementInAllRepositories(id) is Task subTask && !subTasks.Contains(subTask))
                    subTasks.Add(subTask);
            }
            subTaskIds.Clear();
        }
    }
}
