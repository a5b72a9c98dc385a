namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// Editor of a send task: the message it sends, besides what a service task has.
    /// </summary>
    public class SendTaskControl : ServiceTaskControl
    {
        public SendTaskControl(TaskDefinitionControl parentEditor) : base(parentEditor, true)
        {
        }
    }
}
