namespace ElleRen.Dialogs.Properties.Bpmn;
public partial class MessageEventDefinitionControl
{
  private System.ComponentModel.IContainer components = null;

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Component Designer generated code

  private void InitializeComponent()
  {
    messageReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
    operationReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
    SuspendLayout();
    // 
    // messageReferenceBox
    // 
    messageReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    messageReferenceBox.Label = "##Message";
    messageReferenceBox.Location = new System.Drawing.Point(3, 3);
    messageReferenceBox.Name = "messageReferenceBox";
    messageReferenceBox.ReferenceBoxOffset = 115;
    messageReferenceBox.SelectedReference = null;
    messageReferenceBox.Size = new System.Drawing.Size(353, 23);
    messageReferenceBox.TabIndex = 2;
    // 
    // operationReferenceBox
    // 
    operationReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    operationReferenceBox.Label = "##Operation";
    operationReferenceBox.Location = new System.Drawing.Point(3, 32);
    operationReferenceBox.Name = "operationReferenceBox";
    operationReferenceBox.ReferenceBoxOffset = 115;
    operationReferenceBox.SelectedReference = null;
    operationReferenceBox.Size = new System.Drawing.Size(353, 23);
    operationReferenceBox.TabIndex = 3;
    // 
    // MessageEventDefinitionControl
    // 
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    AutoScroll = true;
    Controls.Add(operationReferenceBox);
    Controls.Add(messageReferenceBox);
    Name = "MessageEventDefinitionControl";
    Size = new System.Drawing.Size(359, 65);
    ResumeLayout(false);
  }

  #endregion

    private ElleRen.Controls.ReferencePicker.ElementReferenceBox messageReferenceBox;
    private ElleRen.Controls.ReferencePicker.ElementReferenceBox operationReferenceBox;
}
