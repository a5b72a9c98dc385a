/*
 * Hosts a ConstraintsControl as a properties page for one constraints compartment of a multi-part
 * element. Loading and saving both find the edited element's compartment that matches the
 * constructor's one by runtime type and Type, and pass it to the nested control.
 */
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Fields
{
	public class ConstraintsCompartmentControl : PropertiesEditorPage
	{
		private ConstraintsControl nestedControl;
		private IConstraintsCompartment compartment;
		private System.ComponentModel.IContainer components;

		public ConstraintsCompartmentControl(ItemPropertiesForm form, Project project, IConstraintsCompartment compartment) : base(form, project)
		{
			InitializeComponent();
			this.compartment = compartment;
			this.nestedControl = new ConstraintsControl(form, project);
			this.nestedControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nestedControl.Visible = true;
			this.Controls.Add(this.nestedControl);
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			// Diagram items are loaded through their model element, so both overloads share one
			// lookup.
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement element)
		{
			// Matching by type instead of by reference finds the corresponding compartment on
			// whichever element is loaded; with no match, null goes to the nested control.
			IConstraintsCompartment section = (element as IAbstractMultiPartElement).Compartments.FirstOrDefault(x => x.GetType() == compartment.GetType() && x.Type == compartment.Type) as IConstraintsCompartment;
			nestedControl.LoadElementWithConstraints(section);

			return true;
		}

		/// <summary>
		/// This page yields a save command only through the model-element overload below.
		/// </summary>
		public override Command GetSaveCommand(ref IConcreteDiagramElement item) { return null; }
		public override Command GetSaveCommand(ref IModelElement element)
		{
			IConstraintsCompartment section = (element as IAbstractMultiPartElement).Compartments.FirstOrDefault(x => x.GetType() == compartment.GetType() && x.Type == compartment.Type) as IConstraintsCompartment;

			return nestedControl.GetSaveCommand(section);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "OperationsCompartmentControl";
			this.Size = new System.Drawing.Size(507, 452);
			this.ResumeLayout(false);
		}
	}
}
