/*
 * Base for import items: a name fixed at construction plus a settable source-code language.
 */
using ElleRen.Core.Projecting.SourceCodeAnalysis;
namespace ElleRen.Dialogs.Importing.Common
{
	public abstract class IOItem
	{
		private string name;
		public string Name
		{
			get { return name; }
		}
		public SourceCodeLanguage Language { get; set; }
		public IOItem(string name)
		{
			this.name = name;
		}
	}
}
