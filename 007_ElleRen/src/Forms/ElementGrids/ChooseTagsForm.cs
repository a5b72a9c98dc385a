using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ElementGrids
{
	/// <summary>
	/// Lets the user choose the tagged value names that the tagged value grid shows as columns,
	/// out of those the project's elements carry.
	/// </summary>
	public class ChooseTagsForm : NameChecklistForm
	{
		public override string LocalizedFormName => "ChooseTagsForm";

		public List<string> SelectedTags
		{
			get { return CheckedNames; }
			set { CheckedNames = value; }
		}

		public ChooseTagsForm(Project project)
			: base(project.GetElements(true, true, true).SelectMany(x => x.TaggedValues).Select(x => x.Name).Distinct())
		{
			Name = "ChooseTagsForm";
			Text = "##ChooseTags";
		}
	}
}
