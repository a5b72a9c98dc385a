using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives an enumeration literal the values of its edited copy; undo puts back the values it had.
    /// </summary>
    public class ChangeEnumerationItemCommand : ChangeFieldCommand<EnumerationItemField>
    {
        public ChangeEnumerationItemCommand(DiagramItems.UmlObjects.UmlEnumeration owner, EnumerationItemField field, EnumerationItemField editedField)
            : base(owner, field, editedField)
        {
        }

        protected override EnumerationItemField Copy(EnumerationItemField field) => new EnumerationItemField(field);
    }
}
