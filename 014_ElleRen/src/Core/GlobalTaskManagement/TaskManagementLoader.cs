/*
 * Builds a ManagementData for the task project found at a repository path, and creates the default
 * task project when that path does not resolve to a listed project. Load opens the task repository
 * on the client and makes the new data the client's current project. It then replaces the common
 * data object with a freshly fetched copy. Last, it fills the task list with recent tasks, where
 * the time window and the task cap come from the settable properties.
 */
using ElleRen.Core.Client;
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Core.GlobalTaskManagement
{
    public class TaskManagementLoader
    {
        private GarreTixClient client;

        public GarreTixClient Client
        {
            get { return client; }
        }

        private string taskProjectPath = "Global/Tasks/Default";

        public string TaskProjectPath
        {
            get { return taskProjectPath; }
            set { taskProjectPath = value; }
        }

        private int taskLoadLimit = 200;

        public int TaskLoadLimit
        {
            get { return taskLoadLimit; }
            set { taskLoadLimit = value; }
        }

        private int daysAgo = 14;

        public int DaysAgo
        {
            get { return daysAgo; }
            set { daysAgo = value; }
        }

        public TaskManagementLoader(GarreTixClient client)
        {
            this.client = client;
        }

        public TaskManagementLoader(GarreTixClient client, string taskProjectPath)
            : this(client)
        {
            this.taskProjectPath = taskProjectPath;
        }

        public async Task<ManagementData> Load()
        {
            var data = new ManagementData(true);

            // The lookup result is cast with as, so a missing item or an item that is not a
            // ListedProject both leave projId null.
            string projId = (await client.GetRepositoryItemInfo(taskProjectPath) as ListedProject)?.Id;
            if (projId == null)
            {
                projId = await client.CreateNewTaskProject("Global/Tasks", "Default");
            }

            data.Client = client;
            data.ObjectUniqueID = projId;

            await client.OpenTaskRepository(data.ObjectUniqueID);
            // The client is given this project before the common data and tasks are fetched
            // through it.
            client.Project = data;

            // The id is read before the map entry is deleted, so the same object can be fetched
            // again under that id.
            var commonDataId = data.CommonData.ObjectUniqueID;

            //Delete the current common data object out of the map before we replace it.
            client.Map.Delete(commonDataId);
            data.CommonData = await client.GetObject(commonDataId) as ManagementCommonData;

            // The window runs from daysAgo days before now until now. With the default of 14, that
            // is the last two weeks. taskLoadLimit is passed as the final argument.
            var tasks = await client.LoadTasks(null, DateTime.Now.AddDays(-daysAgo), DateTime.Now, null, null, null, null, null, null, null, 0, taskLoadLimit);
            data.Tasks.SetWithoutNotifying(tasks);


            return data;
        }

    }
}
