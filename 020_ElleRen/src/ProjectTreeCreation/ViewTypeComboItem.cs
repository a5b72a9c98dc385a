/*
 * Pairs a ProjectTreeViewType with display text; ToString returns that text, so any control that
 * shows items through ToString displays it.
 */
using System;

namespace ElleRen.ProjectTreeCreation
{
	public class ViewTypeComboItem
	{
		private ProjectTreeViewType type;
		private string text;

		public ProjectTreeViewType Type
		{
			get { return type; }
			set { type = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public ViewTypeComboItem(ProjectTreeViewType type, string text)
		{
			this.type = type;
			this.text = text;
		}

		public override string ToString()
		{
			return this.text;
		}
	}
}
