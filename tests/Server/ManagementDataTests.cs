/*
 * Round-trips task project data through a temporary file. New data numbers its first task 1. After
 * Save and Load, the copy keeps the uid, records the file it was loaded from and holds the single
 * task. That task's assignee is the very Person object in the loaded person list, not a second
 * copy. After loading a task with id 7, the next task number is 8.
 */
using System.IO;
using ElleRen.Core.Projecting.Management;
using Task = ElleRen.Core.Projecting.Management.Task;
using ElleRen.ProjectManagement.Data;
using Xunit;

namespace Tests.Server
{
    public class ManagementDataTests
    {
        [Fact]
        public void TaskProjectSavedAndLoadedKeepsItsTasksAndNumbersTheNextOne()
        {
            var data = new ManagementData { Name = "Default" };
            Assert.Equal(1, data.GetTaskID());
            var person = new Person { Name = "Ann" };
            data.Persons.Add(person);
            data.Tasks.Add(new Task { Id = 7, Name = "Write", Assignee = person, Status = ElleRen.Core.Projecting.Management.TaskStatus.Todo });
            string file = Path.GetTempFileName();
            try
            {
                data.Save(file);
                ManagementData loaded = ManagementData.Load(file);
                Assert.Equal(data.Uid, loaded.Uid);
                Assert.Equal(file, loaded.Filename);
                Task task = Assert.Single(loaded.Tasks);
                Assert.Equal("Write", task.Name);
                Assert.Same(loaded.Persons[0], task.Assignee);
                Assert.Equal(8, loaded.GetTaskID());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
