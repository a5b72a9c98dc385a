/*
 * Wraps an AttributesControl as a properties-dialog page for one attributes compartment of a
 * multi-part element. The constructor keeps a template compartment and docks the nested control to
 * fill the page. On load and on save, the page picks the element's compartment whose runtime class
 * and Type both match the template, and the nested control does the loading and builds the save
 * command. Loading a diagram item goes through its model element.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Fields
{
	public class AttributesCompartmentControl : PropertiesEditorPage
	{
		private AttributesControl nestedControl;
		private IAttributesCompartment compartment;
		private System.ComponentModel.IContainer components = null;

		public AttributesCompartmentControl(IPropertiesDialog form, Project project, IAttributesCompartment compartment) : base(form, project)
		{
			InitializeComponent();
			this.compartment = compartment;

			this.nestedControl = new AttributesControl(form, project);
			this.nestedControl.Dock = DockStyle.Fill;
			this.nestedControl.Visible = true;

			this.Controls.Add(this.nestedControl);
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement element)
		{
			var aiee = element as IAbstractMultiPartElement;
			// The first match wins; if none matches, c is null and is passed on as is.
			var c = aiee.Compartments.FirstOrDefault(x => x.GetType() == compartment.GetType() && x.Type == compartment.Type) as IAttributesCompartment;
			this.nestedControl.LoadElementWithAttributes(c);
			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// Saving a diagram item produces no command from this page.
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement element)
		{
			var aiee = element as IAbstractMultiPartElement;
			var c = aiee.Compartments.FirstOrDefault(x => x.GetType() == compartment.GetType() && x.Type == compartment.Type) as IAttributesCompartment;
			return this.nestedControl.GetSaveCommand(c);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// OperationsCompartmentControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "OperationsCompartmentControl";
			this.Size = new System.Drawing.Size(507, 452);
			this.ResumeLayout(false);

		}
	}
}
