/*
 * A properties-editor page that shows and edits the message text of a sequence-diagram action.
 * Load copies the item's MessageText into the text box, and GetSaveCommand for an abstract item
 * wraps the edited text in a SetActionMessageTextCommand; the concrete-item overload returns null
 * instead. LocalizedFormName names the localizer section used to translate the label.
 */
using System.Windows.Forms;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using ElleRen.Localization;

namespace ElleRen.Dialogs.Properties
{
public partial class ActionDefinitionControl : UserControl, IPropertiesEditorPage, ILocalizable
{
    public ActionDefinitionControl()
    {
        // Controls must exist before ApplyLocalization, which writes to messageLabel; swapping
        // these calls would fail on a null label.
        this.InitializeComponent();
        this.ApplyLocalization();
    }

    #region IPropertiesEditorPage Members

    public bool Load(ConcreteDiagramItem item)
    {
        return this.Load(item.DiagramItem);
    }

    public bool Load(AbstractDiagramItem item)
    {       
        // The cast throws InvalidCastException if the item is not a UmlSequenceAction; the
        // concrete-item overload forwards its DiagramItem here.
        this.messageText.Text = ((UmlSequenceAction)item).MessageText;
        return true;
    }
    public ElleRen.Core.Commands.Command GetSaveCommand(ref ConcreteDiagramItem item)
    {
        return null;
    }

    public ElleRen.Core.Commands.Command GetSaveCommand(ref AbstractDiagramItem item)
    {
        // Only builds the command from the current text box contents; nothing here runs it or
        // changes the item.
        return new SetActionMessageTextCommand((UmlSequenceAction)item, this.messageText.Text);
    }

    #endregion

    #region ILocalizable Members

    public void ApplyLocalization()
    {
        SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "Control");
        localizer.Localize("Message", messageLabel);
    }
    #endregion

    #region IPropertiesEditorPage Members

    public string LocalizedFormName
    {
        get
        {
            return "ActionDefinition";
        }
    }

    #endregion

}
}
