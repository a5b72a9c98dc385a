/*
 * Holds criteria for filtering tasks: optional text and date range plus lists of assignees,
 * sprints, task types, statuses, product projects, modules and versions.
 */
using ElleRen.Core.Projecting.Management;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ElleRen.Forms.ProjectManagement
{
    public class TaskFilter
    {
        public string? Text { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// Every list property starts as an empty list rather than null, while Text and the dates
        /// stay null until set.
        /// </summary>
        public List<Person> Assignees { get; set; } = new List<Person>();
        public List<Sprint> Sprints { get; set; } = new List<Sprint>();
        public List<TaskType> TaskTypes { get; set; } = new List<TaskType>();
        public List<Core.Projecting.Management.TaskStatus> TaskStatuses { get; set; } = new List<Core.Projecting.Management.TaskStatus>();
        public List<ProductProject> ProductProjects { get; set; } = new List<ProductProject>();
        public List<ProductModule> ProductModules { get; set; } = new List<ProductModule>();
        public List<ProductVersion> ProductVersions { get; set; } = new List<ProductVersion>();
    }
}
