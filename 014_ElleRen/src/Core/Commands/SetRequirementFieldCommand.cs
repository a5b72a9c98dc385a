using ElleRen.Core.DiagramItems.Stereotypes;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets a field of the requirement stereotype of an element by its name ("requirementId" or
    /// "text"); undo puts back the value read when the command ran.
    /// </summary>
    public class SetRequirementFieldCommand : Command
    {
        private readonly RequirementStereotype stereotype;
        private readonly string fieldName;
        private readonly string newValue;
        private string oldValue;

        public SetRequirementFieldCommand(RequirementStereotype stereotype, string fieldName, string value)
            : base(stereotype)
        {
            this.stereotype = stereotype;
            this.fieldName = fieldName;
            newValue = value;
        }

        private string Value
        {
            get { return fieldName == "text" ? stereotype.Text : stereotype.RequirementId; }
            set
            {
                if (fieldName == "text")
                    stereotype.Text = value;
                else
                    stereotype.RequirementId = value;
            }
        }

        public override Command Execute()
        {
            oldValue = Value;
            Value = newValue;
            return this;
        }

        public override void Undo()
        {
            Value = oldValue;
        }

        public override void Redo()
        {
            Value = newValue;
        }
    }
}
