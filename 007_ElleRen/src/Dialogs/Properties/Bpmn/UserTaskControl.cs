namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Editor of a user task: its implementation (the technology the task is done with).
    /// </summary>
    public class UserTaskControl : BusinessRuleTaskControl
    {
        public UserTaskControl(TaskDefinitionControl parentEditor) : base(parentEditor)
        {
        }
    }
}
