/*
 * Hosts an OperationsControl, docked to fill the page, for editing the operations of one
 * compartment of a multi-part element. The compartment passed to the constructor serves only as a
 * key. Loading and saving each look through the element's compartments for the first one with the
 * same runtime type and Type value, then hand that compartment to the nested control. Loads from a
 * diagram element go through its model element.
 */
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;


namespace ElleRen.Dialogs.Properties.Fields
{
    public class OperationsCompartmentControl : PropertiesEditorPage
    {
        private OperationsControl nestedControl;
        /// <summary>
        /// Used only as a pattern to match against, since the compartment to edit is looked up
        /// again in each element that is loaded or saved.
        /// </summary>
        private IOperationsCompartment compartment;
        private System.ComponentModel.IContainer components = null;

        public OperationsCompartmentControl(IPropertiesDialog form, Project project, IOperationsCompartment compartment)
            : base(form, project)
        {
            InitializeComponent();
            this.compartment = compartment;
            nestedControl = new OperationsControl(form,project);
            nestedControl.Dock = System.Windows.Forms.DockStyle.Fill;
            nestedControl.Visible = true;
            this.Controls.Add(nestedControl);
        }


        protected override bool LoadElement(IConcreteDiagramElement item)
        {
           return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement element)
        {
            IAbstractMultiPartElement multiPart = element as IAbstractMultiPartElement;

            // Both checks must hold, so two compartments of the same class that differ in Type are
            // kept apart.
            IOperationsCompartment operationCompartment 
                = multiPart.Compartments.FirstOrDefault(x=>x.GetType()== compartment.GetType()
                && x.Type==compartment.Type) as IOperationsCompartment;
             
            nestedControl.LoadElementWithOperations(operationCompartment);
            // Reports success whatever the lookup found.
            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Saving through a diagram element gives no command from this page, because only the
            // model-element overload builds one.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement element)
        {
            IAbstractMultiPartElement multiPart = element as IAbstractMultiPartElement;
            IOperationsCompartment operationCompartment
                = multiPart.Compartments.FirstOrDefault(x => x.GetType() == compartment.GetType()
                && x.Type == compartment.Type) as IOperationsCompartment;
            // Repeats the lookup used when loading, so the save command targets the matching
            // compartment of this element.
            return nestedControl.GetSaveCommand((IElementWithOperations)operationCompartment);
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
