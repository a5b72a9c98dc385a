using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Forms.ElementBrowser;

namespace ElleRen.Forms
{
	/// <summary>
	/// Window that shows a model element with the elements it is related to; the actions move it
	/// to another element with NavigateToElement.
	/// </summary>
	public class ModelNavigatorForm : MainFormChild
	{
		private readonly RelatedElementsControl relatedElementsControl;

		public override string LocalizedFormName => "ModelNavigatorForm";

		public ModelNavigatorForm(MainForm mainForm, Project project, IModelElement element)
			: base(mainForm)
		{
			relatedElementsControl = new RelatedElementsControl
			{
				Dock = DockStyle.Fill,
				Name = "relatedElementsControl",
				MainForm = mainForm
			};
			Controls.Add(relatedElementsControl);
			ClientSize = new Size(642, 517);
			Name = "ModelNavigatorForm";
			NavigateToElement(element);
		}

		/// <summary>
		/// Shows the element and its relations; null leaves the window as it is.
		/// </summary>
		public void NavigateToElement(IModelElement element)
		{
			if (element == null)
				return;
			relatedElementsControl.ContextItem = element;
			Text = element.Name;
		}
	}
}
