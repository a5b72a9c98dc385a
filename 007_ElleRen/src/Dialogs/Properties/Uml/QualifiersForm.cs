/*
 * A modal dialog for editing a list of qualifiers, built from a qualifiers editor control plus OK
 * and Cancel buttons. The constructor loads the project and qualifiers into the control. Callers
 * read the Qualifiers property after the dialog closes to get the edited list. Each button's
 * DialogResult closes the dialog with that result.
 */
using GarreTix.Controls.Base;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.Uml;

/// <summary>
/// Form for viewing and setting qualifiers
/// </summary>
public class QualifiersForm : GarreTix.Controls.Base.DialogForm
{
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button okButton;
    private ElleRen.Dialogs.Properties.Fields.QualifiersControl qualifiersControl;

    /// <summary>
    /// Gets the current list of qualifiers
    /// </summary>
    public List<Qualifier> Qualifiers
    {
        get
        {
            // Each read asks the control for its current state, so the form keeps no list of its
            // own.
            return qualifiersControl.GetQualifiers();
        }
    }

    public override string LocalizedFormName 
        => "QualifiersForm";

    public QualifiersForm(ElleRen.Core.Projecting.Project project, List<Qualifier> qualifiers)
    {
        InitializeComponent();
        base.InitializeScalingAndTheme();

        // This has to run after InitializeComponent, because qualifiersControl is still null until
        // that method creates it.
        qualifiersControl.SetQualifiers(project, qualifiers);
    }
       
    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if(disposing)
        {
            if(components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.qualifiersControl = new ElleRen.Dialogs.Properties.Fields.QualifiersControl();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // qualifiersControl
            // 
            this.qualifiersControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.qualifiersControl.BackColor = System.Drawing.Color.Transparent;
            this.qualifiersControl.Location = new System.Drawing.Point(12, 12);
            this.qualifiersControl.Name = "qualifiersControl";
            this.qualifiersControl.Size = new System.Drawing.Size(418, 308);
            this.qualifiersControl.TabIndex = 5;
            this.qualifiersControl.WasChanged = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(355, 340);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(274, 340);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // QualifiersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 375);
            this.Controls.Add(this.qualifiersControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QualifiersForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QualifiersForm";
            this.ResumeLayout(false);

    }
    #endregion
}
