/*
 * Provides a properties-editor page that hosts an OperationsControl filling the whole page and
 * hands it one operations compartment of the element being edited. On load and on save, it picks
 * from the element's compartments the first whose runtime class and Type value both equal those of
 * the compartment given to the constructor. The nested control edits the chosen compartment. Only
 * the model-element save path yields a command.
 */
namespace ElleRen.Dialogs.Properties.Fields
{
    using ElleRen.Core;
    using ElleRen.Core.DiagramItems.MultiPartElements;
    using ElleRen.Core.Projecting;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GarreTix.Common.Commands;
    using ElleRen.Core.DiagramItems.ModelElements;
    using ElleRen.Core.DiagramItems.Attributes;
    using ElleRen.Core.Commands;
    //-----------------------------------------------------------------------
    public class OperationsCompartmentControl : PropertiesEditorPage
    {
        private OperationsControl nestedControl;
        /// <summary>
        /// Serves only as a template: its runtime class and Type value select the matching
        /// compartment on each element loaded or saved.
        /// </summary>
        private IOperationsCompartment compartment;
        private IContainer components;
        //-----------------------------------------------------------------------
        public OperationsCompartmentControl(ItemPropertiesForm form, Project project, IOperationsCompartment compartment) : base(form, project)
        {

            this.InitializeComponent();
            this.compartment = compartment;

            // The nested control is added after InitializeComponent, so it fills the page at the
            // size set there.
            this.nestedControl = new OperationsControl(form, project);
            this.nestedControl.Dock = DockStyle.Fill;
            this.nestedControl.Visible = true;
            this.Controls.Add(this.nestedControl);


        }
        //-----------------------------------------------------------------------
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Diagram items defer to their model element, so both load overloads edit the same
            // compartment.
            return this.LoadElement(item.ModelElement);
        }
        //-----------------------------------------------------------------------
        protected override bool LoadElement(IModelElement element)
        {
            // If no compartment matches both runtime class and Type, FirstOrDefault gives null,
            // and that null is what the nested control receives.
            var compartment = ((element as IAbstractMultiPartElement).Compartments.FirstOrDefault(x => x.GetType() == this.compartment.GetType() && x.Type == this.compartment.Type)) as IOperationsCompartment;

            this.nestedControl.LoadElementWithOperations(compartment);
            // Always reports success, whatever the lookup found.
            return true;
        }
        //-----------------------------------------------------------------------
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // A diagram item produces no save command, so saving relies on the model-element
            // overload.
            return null;
        }
        //-----------------------------------------------------------------------
        public override Command GetSaveCommand(ref IModelElement element)
        {
            // Repeats the lookup used in LoadElement, so the save targets the same compartment
            // that was loaded.
            var compartment = ((element as IAbstractMultiPartElement).Compartments.FirstOrDefault(x => x.GetType() == this.compartment.GetType() && x.Type == this.compartment.Type)) as IOperationsCompartment;

            return this.nestedControl.GetSaveCommand(compartment);
        }
        //-----------------------------------------------------------------------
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
        //-----------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base class disposes child controls, which include the nested control.
            base.Dispose(disposing);
        }
    }
}
