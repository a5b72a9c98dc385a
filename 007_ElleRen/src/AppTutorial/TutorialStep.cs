/*
 * Holds one tutorial instruction and the parent and target names that TutorialProcessor uses to
 * find the control to click.
 */
namespace ElleRen.AppTutorial
{
    public  class TutorialStep
    {

        public string TargetControl { get; set; }
        public string ParentControl { get; set; }
        public string Instruction { get; set; }
        /// <summary>
        /// Parameters come in parent, target, instruction order, which differs from the property
        /// order.
        /// </summary>
        public TutorialStep(string parentControl, string targetControl, string instruction)
        {
            TargetControl = targetControl;
            ParentControl = parentControl;
            Instruction = instruction;
        }
    }
}
