/*
 * Pairs a FieldSubTextType with an optional System.Type and provides one shared instance for each
 * listed part type, each with a null GroupType. Both properties have private setters, so an
 * instance never changes after it is built. Code that uses these static fields always gets the
 * same shared object.
 */
namespace ElleRen.Core.DiagramItems
{
	public class FieldSubText
	{
		public FieldSubText(FieldSubTextType partType, System.Type groupType)
		{
			this.PartType = partType;
			this.GroupType = groupType;
		}

		public FieldSubTextType PartType { get; private set; }
		public System.Type GroupType { get; private set; }

		public static readonly FieldSubText Multiplicity = new FieldSubText(FieldSubTextType.Multiplicity, null);
		public static readonly FieldSubText Name = new FieldSubText(FieldSubTextType.Name, null);
		public static readonly FieldSubText None = new FieldSubText(FieldSubTextType.None, null);
		public static readonly FieldSubText Stereotype = new FieldSubText(FieldSubTextType.Stereotype, null);
		public static readonly FieldSubText Type = new FieldSubText(FieldSubTextType.Type, null);
		public static readonly FieldSubText Value = new FieldSubText(FieldSubTextType.Value, null);
		public static readonly FieldSubText ParentClassOperation = new FieldSubText(FieldSubTextType.ParentClassOperation, null);
		public static readonly FieldSubText Collaboration = new FieldSubText(FieldSubTextType.Collaboration, null);
	}
}
