using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.DiagramItems.Erd
{
	/// <summary>
	/// The forms of in-place editing that IEditableField names beside the attribute's own text,
	/// parse and copy methods.
	/// </summary>
	public partial class ErdEntityAttribute
	{
		StructuredString IEditableField.GetFieldText(IConcreteDiagramElement owner)
		{
			return new StructuredString().Append(GetFieldText(owner));
		}

		/// <summary>Any text is an attribute definition; the parts it lacks stay empty.</summary>
		public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
		{
			return new FieldParsingCheckResult(this, owner, true);
		}

		public IEditableField GetCopy(bool deepCopy)
		{
			return GetCopy();
		}

		public void ClearOwner()
		{
			Owner = null;
		}
	}
}
