using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Controls.TemplateEditor.Elements
{
	/// <summary>
	/// The template's top level while it is read: it holds the top blocks without becoming their
	/// parent, so that they stand at the top of the editor (Parent null).
	/// </summary>
	public class RootTemplateElement : TemplateElement, IContainerTemplateElement
	{
		public List<TemplateElement> Elements { get; set; } = new List<TemplateElement>();

		public void AddElement(TemplateElement element)
		{
			Elements.Add(element);
		}

		public void RemoveElement(TemplateElement element)
		{
			Elements.Remove(element);
		}

		public void ClearElements()
		{
			Elements.Clear();
		}

		public void InsertElement(int index, TemplateElement element)
		{
			Elements.Insert(index, element);
		}

		public override void Draw(Graphics g, GraphicsContext context)
		{
			foreach (TemplateElement element in Elements)
				element.Draw(g, context);
		}

		public override TemplateElement Clone()
		{
			return new RootTemplateElement { Elements = Elements.Select(x => x.Clone()).ToList() };
		}

		public override string GetSourceCode()
		{
			return string.Concat(Elements.Select(x => x.GetSourceCode()));
		}
	}
}
