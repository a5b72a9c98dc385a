/*
 * Edits one attributes compartment of a multi-part element through a nested AttributesControl that
 * fills this page. Loading and saving both find, on the element they are given, the compartment
 * that matches the stored one by runtime class and Type value, then pass it to the nested control.
 * Saving through a concrete diagram item yields no command, so changes are saved only through the
 * model-element overload.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commanding.ModelCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Fields
{
    public class AttributesCompartmentControl : PropertiesEditorPage
    {
        AttributesControl nestedControl;
        /// <summary>
        /// Serves only as a template: its class and Type pick the matching compartment on whichever
        /// element is loaded or saved.
        /// </summary>
        IAttributesCompartment compartment;
        private System.ComponentModel.IContainer components;

        public AttributesCompartmentControl(ItemPropertiesForm form, Project project, IAttributesCompartment compartment)
            : base(form, project)
        {
            InitializeComponent();

            this.compartment = compartment;
            nestedControl = new AttributesControl(form, project);
            nestedControl.Dock = DockStyle.Fill;
            nestedControl.Visible = true;
            this.Controls.Add(nestedControl);
        }

        protected override bool LoadElement(ElleRen.Core.Projecting.IConcreteDiagramElement item)
        {
            // A diagram item is loaded through the model element it shows.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(ElleRen.Core.Projecting.IModelElement element)
        {
            // FirstOrDefault yields null when no compartment matches both class and Type.
            var targetCompartment = ((element as IAbstractMultiPartElement).Compartments.FirstOrDefault(x => x.GetType() == compartment.GetType() && x.Type == compartment.Type)) as IAttributesCompartment;
            nestedControl.LoadElementWithAttributes(targetCompartment);

            return true;
        }

        public override Command GetSaveCommand(ref ElleRen.Core.Projecting.IConcreteDiagramElement item)
        {
            // No command is built here.
            return null;
        }

        public override Command GetSaveCommand(ref ElleRen.Core.Projecting.IModelElement element)
        {
            var targetCompartment = ((element as IAbstractMultiPartElement).Compartments.FirstOrDefault(x => x.GetType() == compartment.GetType() && x.Type == compartment.Type)) as IAttributesCompartment;
            return nestedControl.GetSaveCommand(targetCompartment);
        }

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed after the designer components are released.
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
