using ElleRen.ProjectManagement.Data;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.Management;

/// <summary>A task of the project-management data: numbered, assigned to a person and planned into a sprint, product, module and version.</summary>
public class Task : ISynchronizable
{
    public Task()
    {
    }

    /// <summary>A new task of the data, numbered after its highest task number.</summary>
    public Task(ManagementData owner)
    {
        Owner = owner;
        Id = owner?.GetTaskID() ?? 0;
    }

    /// <summary>The management data the task belongs to.</summary>
    public ManagementData Owner { get; set; }
    public string ObjectUniqueID { get; set; } = Guid.NewGuid().ToString();
    public string Uid => ObjectUniqueID;
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string Description { get; set; } = "";
    public DateTime Created { get; set; } = DateTime.Now;
    public Person Assignee { get; set; }
    public Sprint Sprint { get; set; }
    public ProductProject Project { get; set; }
    public ProductModule Module { get; set; }
    public ProductVersion Version { get; set; }
    public TaskStatus Status { get; set; }
    public TaskType TaskType { get; set; }
    public TaskPriority Priority { get; set; } = TaskPriority.Normal;
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    /// <summary>Done part in percent.</summary>
    public int Progress { get; set; }
    public string Phase { get; set; } = "";
    /// <summary>Work times in minutes: the estimate, its optimistic and pessimistic bounds and the time worked.</summary>
    public int EstimatedTime { get; set; }
    public int EstimatedTimeOptimistic { get; set; }
    public int EstimatedTimePesimistic { get; set; }
    public int WorkedTime { get; set; }
    public List<Person> Watchers { get; set; } = new List<Person>();
    /// <summary>The tasks that have to be done before this one.</summary>
    public List<Task> Predecessors { get; set; } = new List<Task>();
    public List<TaskAttachment> Attachments { get; set; } = new List<TaskAttachment>();
    public Task ParentTask { get; set; }
    public List<Task> SubTasks { get; set; } = new List<Task>();

    public void AddSubTask(Task task)
    {
        task.ParentTask = this;
        task.Owner ??= Owner;
        if (!SubTasks.Contains(task)) SubTasks.Add(task);
    }

    /// <summary>Adds a predecessor unless it is the task itself, one already there or one that comes after the task.</summary>
    public void AddPredecessor(Task task)
    {
        if (task != null && task != this && !Predecessors.Contains(task) && !task.DependsOn(this)) Predecessors.Add(task);
    }

    public void AddAttachment(TaskAttachment attachment)
    {
        Attachments.Add(attachment);
    }

    public void ClearAttachments()
    {
        Attachments.Clear();
    }

    /// <summary>Whether the task comes after the other through its predecessors.</summary>
    public bool DependsOn(Task other)
    {
        return Predecessors.Any(x => x == other || x.DependsOn(other));
    }

    /// <summary>The task's place in the order of precedence: 0 without predecessors, else one more than its latest predecessor's.</summary>
    public int GetPrecedenceOrderIndex()
    {
        return Predecessors.Count == 0 ? 0 : Predecessors.Max(x => x.GetPrecedenceOrderIndex()) + 1;
    }

    /// <summary>Takes the other task's values; its sub-tasks, predecessors and attachments only when asked.</summary>
    public void CopyFrom(Task task, bool copySubTasks, bool copyPredecessors, bool copyAttachments)
    {
        Name = task.Name;
        Description = task.Description;
        Assignee = task.Assignee;
        Sprint = task.Sprint;
        Project = task.Project;
        Module = task.Module;
        Version = task.Version;
        Status = task.Status;
        TaskType = task.TaskType;
        Priority = task.Priority;
        StartDate = task.StartDate;
        EndDate = task.EndDate;
        Progress = task.Progress;
        Phase = task.Phase;
        EstimatedTime = task.EstimatedTime;
        EstimatedTimeOptimistic = task.EstimatedTimeOptimistic;
        EstimatedTimePesimistic = task.EstimatedTimePesimistic;
        WorkedTime = task.WorkedTime;
        Watchers = new List<Person>(task.Watchers);
        if (copySubTasks)
        {
            foreach (Task subTask in task.SubTasks)
            {
                var copy = new Task(Owner);
                copy.CopyFrom(subTask, true, copyPredecessors, copyAttachments);
                AddSubTask(copy);
            }
        }
        if (copyPredecessors) Predecessors = new List<Task>(task.Predecessors);
        if (copyAttachments) Attachments = task.Attachments.Select(x => new TaskAttachment(x.Name, x.Description, x.FileName)).ToList();
    }

    public override string ToString()
    {
        return Name;
    }
}
